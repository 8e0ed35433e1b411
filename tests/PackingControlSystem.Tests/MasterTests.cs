/*
 * Covers the master tables on a fresh database for each test: parts with their photo files, label
 * layout, PLC settings, users and customers. Each test writes through the insert and update calls
 * and reads back through the matching selects. InsertPart fills every part field with fixed values
 * so reads can be checked column by column. The photo test and the failure test depend on TM_PARTS
 * and TM_PARTS_FILES changing together.
 */
using System.Data;
using PackingControlSystem.lib;

namespace PackingControlSystem.Tests
{
    public class MasterTests
    {
        readonly string db = Db.Create();
        DataTable dt = new DataTable();

        void InsertPart(string partNo, string model)
        {
            // These land as QPACK 50, REMARK1 "A-01", REMARK2 "Box", REMARK3 and REMARK4 as the
            // strings "1" and "3", NUMBER1 4, NUMBER2 8, WET_TYPE "Dry" and REMARK5 "note".
            clsUtil_MSSQL.insertPart(db, "P01", model, "M5", "Bracket", "Front bracket", partNo, "C" + partNo, "admin", Db.Today, Db.Now, "admin", Db.Today, Db.Now,
                50, 30, 48, 24, 20, "C001", "A-01", 1, 3, 4, 8, "Box", "L", "Metal", "Dry", "note");
        }

        [Fact]
        public void PartsKeepTheirPhotosThroughUpdateAndDelete()
        {
            InsertPart("PN-2", "ZX");
            InsertPart("PN-1", "MX5");
            // PN-1 was inserted last, so the highest id belongs to its row.
            clsUtil_MSSQL.GetDataFromTBSelectMaxID(db, "TM_PARTS", ref dt);
            string rowId = dt.Rows[0][0].ToString();
            // Photos are stored in TM_PARTS_FILES under the part's row id and part number, and the
            // part selects return them as FILE1 and FILE2.
            clsUtil_MSSQL.insertPartFile(db, rowId, "PN-1", new byte[] { 1, 2 }, new byte[] { 3 });

            clsUtil_MSSQL.GetDataFromTBSelect(db, "TM_PARTS", ref dt, rowId, "PN-1");
            Assert.Equal(new object[] { "MX5", 50L, "A-01", "Box", "1", "3", "note", 4L, 8L, "Dry" },
                new[] { "MODEL", "QPACK", "REMARK1", "REMARK2", "REMARK3", "REMARK4", "REMARK5", "NUMBER1", "NUMBER2", "WET_TYPE" }.Select(c => dt.Rows[0][c]));
            Assert.Equal(new byte[] { 1, 2 }, dt.Rows[0]["FILE1"]);

            // A null photo argument keeps the stored photo, so FILE1 becomes {9} while FILE2 stays
            // {3}.
            clsUtil_MSSQL.updatePart(db, int.Parse(rowId), "P01", "MX6", "M6", "Bracket II", "Front bracket", "PN-1", "CPN-1", 60, 30, 48, 24, 20, "C001",
                "admin", Db.Today, Db.Now, "B-02", 1, 3, 4, 8, "Tray", new byte[] { 9 }, null, "R", "Metal", "Wet", "note");
            clsUtil_MSSQL.GetDataFromTBPartNoSelect(db, "TM_PARTS", ref dt, "PN-1");
            Assert.Equal(new object[] { "MX6", 60L, "B-02", "Tray" }, new[] { "MODEL", "QPACK", "REMARK1", "REMARK2" }.Select(c => dt.Rows[0][c]));
            Assert.Equal(new byte[] { 9 }, dt.Rows[0]["FILE1"]);
            Assert.Equal(new byte[] { 3 }, dt.Rows[0]["FILE2"]);

            // PN-1's row comes back before PN-2's, which is not insertion order.
            clsUtil_MSSQL.GetDataFromTB(db, "TM_PARTS", ref dt);
            Assert.Equal(new object[] { "MX6", "ZX" }, dt.Rows.Cast<DataRow>().Select(r => r["MODEL"]));

            // Deleting a part also removes its photo rows, leaving TM_PARTS_FILES empty.
            clsUtil_MSSQL.deletePart(db, int.Parse(rowId), "PN-1");
            clsUtil_MSSQL.GetDataFromTBPartNoSelect(db, "TM_PARTS", ref dt, "PN-1");
            Assert.Empty(dt.Rows);
            Assert.Empty(Db.Column(db, "SELECT PART_NUM FROM TM_PARTS_FILES"));
        }

        [Fact]
        public void AFailingStatementRollsItsTransactionBack()
        {
            InsertPart("PN-1", "MX5");
            // Without the photo table, both calls below throw. The part row must still read MX5
            // afterwards, so no part-table change from either call survives the failure.
            Db.Execute(db, "DROP TABLE TM_PARTS_FILES");

            Assert.ThrowsAny<Exception>(() => clsUtil_MSSQL.deletePart(db, 1, "PN-1"));
            Assert.ThrowsAny<Exception>(() => clsUtil_MSSQL.updatePart(db, 1, "P01", "MX6", "M6", "Bracket", "Front bracket", "PN-1", "CPN-1", 60, 30, 48, 24, 20,
                "C001", "admin", Db.Today, Db.Now, "B-02", 1, 3, 4, 8, "Tray", null, new byte[] { 9 }, "R", "Metal", "Wet", ""));

            clsUtil_MSSQL.GetDataFromTB(db, "TM_PARTS", ref dt);
            Assert.Equal("MX5", dt.Rows[0]["MODEL"]);
        }

        [Fact]
        public void LabelLayoutIsWrittenAndUpdatedFieldByField()
        {
            // Each of the 42 numbers goes to its own column in argument order and reads back as a
            // long after the first column.
            clsUtil_MSSQL.insertSetting(db, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21,
                22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34, 35, 36, 37, 38, 39, 40, 41, 42, "admin", Db.Today, Db.Now);
            clsUtil_MSSQL.GetDataFromTBsetting(db, "TM_SETTING", ref dt);
            Assert.Equal(Enumerable.Range(1, 42).Select(i => (object)(long)i), dt.Rows[0].ItemArray.Skip(1));

            clsUtil_MSSQL.updateSetting(db, 101, 102, 103, 104, 105, 106, 107, 108, 109, 110, 111, 112, 113, 114, 115, 116, 117, 118, 119, 120, 121,
                122, 123, 124, 125, 126, 127, 128, 129, 130, 131, 132, 133, 134, 135, 136, 137, 138, 139, 140, 141, 142, "admin", Db.Today, Db.Now);
            clsUtil_MSSQL.GetDataFromTBsetting(db, "TM_SETTING", ref dt);
            Assert.Equal(Enumerable.Range(101, 42).Select(i => (object)(long)i), dt.Rows[0].ItemArray.Skip(1));
        }

        [Fact]
        public void PlcSettingsAreWrittenAndUpdated()
        {
            clsUtil_MSSQL.insertSettingPLC(db, "127.0.0.1", "5000", true, false, true, "admin", Db.Today, Db.Now, "P1", false);
            clsUtil_MSSQL.GetDataFromTBsettingPLC(db, "TM_SETTING_PLC", ref dt);
            // The three flags and the last one are stored as 1 and 0, and the row holds exactly
            // these seven columns.
            Assert.Equal(new object[] { "127.0.0.1", "5000", 1L, 0L, 1L, "P1", 0L }, dt.Rows[0].ItemArray);

            clsUtil_MSSQL.updateSettingPLC(db, "127.0.0.2", "5001", false, true, false, "admin", Db.Today, Db.Now, "P2", true);
            clsUtil_MSSQL.GetDataFromTBsettingPLC(db, "TM_SETTING_PLC", ref dt);
            Assert.Equal(new object[] { "127.0.0.2", "5001", 0L, 1L, 0L, "P2", 1L }, dt.Rows[0].ItemArray);
        }

        [Fact]
        public void UsersAreAddedEditedAndDeleted()
        {
            clsUtil_MSSQL.insertUser(db, "U02", "Malee", "pw2", "User", true, Db.Today, Db.Now, Db.Today, Db.Now);
            clsUtil_MSSQL.insertUser(db, "U01", "Somchai", "pw1", "Admin", true, Db.Today, Db.Now, Db.Today, Db.Now);
            clsUtil_MSSQL.GetDataFromTBUser(db, "TM_USER", ref dt);
            // U01 comes back before U02 even though it was added second.
            Assert.Equal(new object[] { "U01", "U02" }, dt.Rows.Cast<DataRow>().Select(r => r["USERID"]));

            clsUtil_MSSQL.updateUser(db, "U01", "Somchai K.", "pw9", "User", true, Db.Today, Db.Now);
            clsUtil_MSSQL.GetDataFromTBUserSelect(db, "TM_USER", ref dt, "U01");
            // updateUser replaces name, password and role, and the row after its first column
            // reads back as shown.
            Assert.Equal(new object[] { "U01", "Somchai K.", "pw9", "User", "1" }, dt.Rows[0].ItemArray.Skip(1));

            clsUtil_MSSQL.deleteUser(db, "U01");
            clsUtil_MSSQL.GetDataFromTBSelectUser(db, "TM_USER", ref dt, "U01");
            Assert.Empty(dt.Rows);
            clsUtil_MSSQL.GetDataFromTBSelectUser(db, "TM_USER", ref dt, "U02");
            Assert.Single(dt.Rows);
        }

        [Fact]
        public void LogInSelectSkipsADisabledUser()
        {
            clsUtil_MSSQL.insertUser(db, "U01", "Somchai", "pw1", "Admin", false, Db.Today, Db.Now, Db.Today, Db.Now);
            clsUtil_MSSQL.GetDataFromTBUserSelect(db, "TM_USER", ref dt, "U01");
            // This select returns nothing for a disabled user, while SelectAll still returns the
            // row with ENABLE "N".
            Assert.Empty(dt.Rows);
            clsUtil_MSSQL.GetDataFromTBUserSelectAll(db, "TM_USER", ref dt, "U01");
            Assert.Equal("N", dt.Rows[0]["ENABLE"]);

            // Enabling the user makes it selectable again, and disabling hides it again.
            clsUtil_MSSQL.updateUser(db, "U01", "Somchai", "pw1", "Admin", true, Db.Today, Db.Now);
            clsUtil_MSSQL.GetDataFromTBUserSelect(db, "TM_USER", ref dt, "U01");
            Assert.Single(dt.Rows);

            clsUtil_MSSQL.updateUser(db, "U01", "Somchai", "pw1", "Admin", false, Db.Today, Db.Now);
            clsUtil_MSSQL.GetDataFromTBUserSelect(db, "TM_USER", ref dt, "U01");
            Assert.Empty(dt.Rows);
        }

        [Fact]
        public void CustomersAreAddedEditedAndDeleted()
        {
            clsUtil_MSSQL.insertCustomer(db, "C002", "Eastern Auto", "Y", "admin", Db.Today, Db.Now, "admin", Db.Today, Db.Now);
            clsUtil_MSSQL.insertCustomer(db, "C001", "Siam Motors", "Y", "admin", Db.Today, Db.Now, "admin", Db.Today, Db.Now);
            clsUtil_MSSQL.GetDataFromTBCustomerMaster(db, "TM_CUSTOMER", ref dt);
            // C001 comes back before C002 even though it was added second.
            Assert.Equal(new object[] { "C001", "C002" }, dt.Rows.Cast<DataRow>().Select(r => r["CUSTOMERID"]));

            clsUtil_MSSQL.updateCustomer(db, "C001", "Siam Motors Co.", "admin", Db.Today, Db.Now);
            clsUtil_MSSQL.GetDataFromTBCustomerSelect(db, "TM_CUSTOMER", ref dt, "C001");
            Assert.Equal("Siam Motors Co.", dt.Rows[0]["CUSTOMER"]);

            clsUtil_MSSQL.deleteCustomer(db, "C002");
            clsUtil_MSSQL.GetDataFromTBCustomer(db, "TM_CUSTOMER", ref dt);
            Assert.Equal(new object[] { "C001" }, dt.Rows.Cast<DataRow>().Select(r => r["CUSTOMERID"]));
        }
    }
}

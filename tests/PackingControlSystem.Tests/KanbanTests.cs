/*
 * Walks kanban headers (TT_KANBAN_H) and their part lines (TT_KANBAN_L) through issuing, serial
 * numbering and status changes, on a fresh database for each test. REMARK3 holds the status at
 * both levels. Rows are added through the Db helpers, changed with the update calls, and read back
 * through the select calls into the shared dt, which each select refills. Some selects also filter
 * by date and by half of the day, so the last header test places rows on both sides of noon.
 */
using System.Data;
using PackingControlSystem.lib;

namespace PackingControlSystem.Tests
{
    public class KanbanTests
    {
        readonly string db = Db.Create();
        DataTable dt = new DataTable();

        List<object> Column(string name) => dt.Rows.Cast<DataRow>().Select(r => r[name]).ToList();

        [Fact]
        public void KanbanIsIssuedWithItsNextSerialAndPartLines()
        {
            clsUtil_MSSQL.GetDataFromTBserial(db, "TT_KANBAN_H", ref dt, "01");
            // Even on an empty table the result has one row, and its MaxSerial is DBNull.
            Assert.Equal(DBNull.Value, dt.Rows[0]["MaxSerial"]);

            int id = Db.AddKanban(db, "PKG01" + Db.Today + "0001", "KB-1", "Printed");
            Db.AddPart(db, id, "QR-A", "Printed");
            Db.AddPart(db, id, "QR-B", "Printed");
            clsUtil_MSSQL.GetDataFromTBserial(db, "TT_KANBAN_H", ref dt, "01");
            // The returned maximum drops the first three characters of the stored serial: "PKG01"
            // + today + "0001" comes back as "01" + today + "0001".
            Assert.Equal("01" + Db.Today + "0001", dt.Rows[0]["MaxSerial"]);
            clsUtil_MSSQL.GetDataFromTBserialKanban(db, "TT_KANBAN_H", ref dt, "01", "KB-1");
            Assert.Equal("01" + Db.Today + "0001", dt.Rows[0]["MaxSerial"]);

            clsUtil_MSSQL.GetDataFromTBKanbanHSelect(db, "TT_KANBAN_H", ref dt, "PKG01" + Db.Today + "0001");
            // QPACK reads back as a long, holding the 10 that AddKanban passes.
            Assert.Equal(new object[] { "PN-1", "KB-1", 10L, "QR-PKG01" + Db.Today + "0001" }, new[] { "PART_NUM", "FRMQRKANBAN", "QPACK", "QRKANBAN" }.Select(c => dt.Rows[0][c]));
            clsUtil_MSSQL.GetDataFromTBTT_KANBAN_L_ID(db, "TT_KANBAN_L", ref dt, id.ToString());
            Assert.Equal(new object[] { "QR-A", "QR-B" }, Column("QRSERIAL"));
            clsUtil_MSSQL.GetDataFromTBKanbanLSelect(db, "TT_KANBAN_L", ref dt, "QR-B");
            Assert.Equal("KB" + id, dt.Rows[0]["SERIAL"]);
            clsUtil_MSSQL.GetDataFromTBTT_KANBAN_LSelect(db, "TT_KANBAN_L", ref dt, "QR-A");
            Assert.Single(dt.Rows);

            // This overload of insertTT_KANBAN_L takes the header's argument list, and the check
            // below shows that it adds a second TT_KANBAN_H row.
            clsUtil_MSSQL.insertTT_KANBAN_L(db, "PN-1", "Bracket", "MX5", "M5", "P01", "C01", "CPN-1", "CP01", "Front bracket", "", "A-01", "A-01", "B-01",
                "S1", 10, "PCS", "PKG01" + Db.Today + "0002", "QR-2", "", "KB-1", "1WAY", "admin", Db.Today, Db.Now, "Y", "admin", Db.Today, Db.Now,
                "admin", Db.Today, Db.Now, "Box", "L", "Printed", "", "", 0, 0);
            clsUtil_MSSQL.GetDataFromTBSelectTT_KANBAN_HMaxID(db, "TT_KANBAN_H", ref dt);
            Assert.Equal(2L, dt.Rows[0][0]);
        }

        [Fact]
        public void SerialMaximumIsPerDayAndMachineAndSkipsCancel()
        {
            Db.AddKanban(db, "PKG01" + Db.Today + "0003", "KB-1", "Printed");
            Db.AddKanban(db, "PKG01" + Db.Today + "0007", "KB-1", "Cancel");
            Db.AddKanban(db, "PKG01" + Db.Today + "0005", "KB-2", "Printed");
            Db.AddKanban(db, "PKG02" + Db.Today + "0009", "KB-1", "Printed");
            Db.AddKanban(db, "PKG01" + "20200101" + "0009", "KB-1", "Printed");

            // The plain maximum for "01" is 0007 even though that kanban is cancelled. The PKG02
            // serial and the 20200101 serial fall outside "01" and today.
            clsUtil_MSSQL.GetDataFromTBserial(db, "TT_KANBAN_H", ref dt, "01");
            Assert.Equal("01" + Db.Today + "0007", dt.Rows[0]["MaxSerial"]);
            // With a kanban given, cancelled rows and other kanbans drop out: 0007 is cancelled
            // and 0005 belongs to KB-2, so KB-1 leaves only 0003.
            clsUtil_MSSQL.GetDataFromTBserialKanban(db, "TT_KANBAN_H", ref dt, "01", "KB-1");
            Assert.Equal("01" + Db.Today + "0003", dt.Rows[0]["MaxSerial"]);
            clsUtil_MSSQL.GetDataFromTBserialKanban(db, "TT_KANBAN_H", ref dt, "03", "KB-1");
            Assert.Equal(DBNull.Value, dt.Rows[0]["MaxSerial"]);
        }

        [Fact]
        public void KanbanStatusMovesThroughPrintHoldPackingFinishAndCancel()
        {
            int first = Db.AddKanban(db, "S1", "KB-1", "Printing");
            int second = Db.AddKanban(db, "S2", "KB-1", "Printing");

            // With the last argument empty, the row is picked by serial; later the same call gets
            // an empty serial and a kanban instead, and then updates the whole kanban.
            clsUtil_MSSQL.updateFinishKanban(db, "Printed", "S1", "admin", Db.Today, "100000", "");
            clsUtil_MSSQL.updateFinishKanban(db, "Printed", "S2", "admin", Db.Today, "100001", "");
            clsUtil_MSSQL.GetDataFromTBTT_KANBAN_HSelect_StatusTop1(db, "TT_KANBAN_H", ref dt);
            // The top row is S2 rather than S1, read here as kanban, status and id.
            Assert.Equal(new object[] { "KB-1", "Printed", (long)second }, dt.Rows[0].ItemArray.Take(3));

            // Every KB-1 row in the old status moves, so both headers become HoldPrinted, yet
            // Select_Hold lists the kanban only once.
            clsUtil_MSSQL.updatePackingHoldKanban(db, "HoldPrinted", "admin", Db.Today, "100002", "Printed", "KB-1");
            clsUtil_MSSQL.GetDataFromTBTT_KANBAN_HSelect_Hold(db, "TT_KANBAN_H", ref dt);
            Assert.Equal(new object[] { "KB-1" }, Column("FRMQRKANBAN"));
            clsUtil_MSSQL.GetDataFromTBTT_KANBAN_HSelectHold(db, "TT_KANBAN_H", ref dt, "KB-1");
            Assert.Equal(new object[] { "HoldPrinted", "HoldPrinted" }, Column("REMARK3"));

            clsUtil_MSSQL.updatePackingHoldKanban(db, "Packing", "admin", Db.Today, "100003", "HoldPrinted", "KB-1");
            clsUtil_MSSQL.GetDataFromTBTT_KANBAN_HSelect_Hold(db, "TT_KANBAN_H", ref dt);
            Assert.Empty(dt.Rows);

            // After cancelling by id, S2 is the only KB-1 row for today that the cancel select
            // still lists.
            clsUtil_MSSQL.updateCancelKanban(db, "Cancel", first, "admin", Db.Today, "100004");
            clsUtil_MSSQL.GetDataFromTBTT_KANBAN_HSelect_Cancel(db, "TT_KANBAN_H", ref dt, "KB-1", Db.Today);
            Assert.Equal(new object[] { (long)second }, Column("KBHROWID"));

            // The kanban-wide finish leaves the cancelled header as it is, as the REMARK3 check
            // below shows.
            clsUtil_MSSQL.updateFinishKanban(db, "Finish", "", "admin", Db.Today, "100005", "KB-1");
            clsUtil_MSSQL.GetDataFromTBTT_KANBAN_HSelect_Finish(db, "TT_KANBAN_H", ref dt, "KB-1");
            Assert.Equal(new object[] { "KB-1", "Finish", (long)second }, dt.Rows[0].ItemArray.Take(3));
            Assert.Equal(new[] { "Cancel", "Finish" }, Db.Column(db, "SELECT REMARK3 FROM TT_KANBAN_H ORDER BY KBHROWID"));

            clsUtil_MSSQL.updateCancelKanbanPacking(db, "Cancel", "S2", "admin", Db.Today, "100006");
            clsUtil_MSSQL.GetDataFromTBTT_KANBAN_HSelect_Packing(db, "TT_KANBAN_H", ref dt, "KB-1");
            // The packing select returns exactly these three columns, which shows S2's cancel by
            // serial.
            Assert.Equal(new object[] { "KB-1", (long)second, "Cancel" }, dt.Rows[0].ItemArray);
        }

        [Fact]
        public void StatusSelectsFollowRemark3DateAndHalfDay()
        {
            // Picks a time in the other half of the day from now: at 101500, Now is at or below
            // 120000, so this row gets 130000.
            string otherHalf = int.Parse(Db.Now) <= 120000 ? "130000" : "090000";
            int printed = Db.AddKanban(db, "S1", "KB-1", "Printed", time: "080000");
            int packing = Db.AddKanban(db, "S2", "KB-1", "Packing", time: "090000");
            int finish = Db.AddKanban(db, "S3", "KB-1", "Finish");
            int finishOtherHalf = Db.AddKanban(db, "S4", "KB-1", "Finish", time: otherHalf);
            int printedH = Db.AddKanban(db, "S5", "KB-1", "PrintedH");
            // PackingH is given an old date to show which selects ignore the date.
            int packingH = Db.AddKanban(db, "S6", "KB-1", "PackingH", date: "20240101");
            Db.AddKanban(db, "S7", "KB-1", "Cancel");
            Db.AddKanban(db, "S8", "KB-2", "Printed", date: "20230101");

            // The general select keeps the Finish row from the current half of the day and drops
            // the one from the other half.
            clsUtil_MSSQL.GetDataFromTBTT_KANBAN_HSelect(db, "TT_KANBAN_H", ref dt, "KB-1");
            Assert.DoesNotContain((long)finishOtherHalf, Column("KBHROWID"));
            Assert.Contains((long)finish, Column("KBHROWID"));
            clsUtil_MSSQL.GetDataFromTBTT_KANBAN_HSelect_Finish_Half(db, "TT_KANBAN_H", ref dt, "KB-1");
            Assert.Equal(new object[] { (long)finish }, Column("KBHROWID"));
            // TempH returns only the PrintedH row. Temp returns Printed, Packing, PrintedH and
            // PackingH in that order, whatever their dates, and leaves out Finish and Cancel.
            clsUtil_MSSQL.GetDataFromTBTT_KANBAN_HSelect_TempH(db, "TT_KANBAN_H", ref dt, "KB-1");
            Assert.Equal(new object[] { (long)printedH }, Column("KBHROWID"));
            clsUtil_MSSQL.GetDataFromTBTT_KANBAN_HSelect_Temp(db, "TT_KANBAN_H", ref dt, "KB-1");
            Assert.Equal(new object[] { (long)printed, (long)packing, (long)printedH, (long)packingH }, Column("KBHROWID"));

            clsUtil_MSSQL.GetDataFromTBTT_KANBAN_HSelect_Status(db, "TT_KANBAN_H", ref dt);
            Assert.Equal((long)packing, dt.Rows[0]["KBHROWID"]);
            // With KB-1 passed, the first row of the top finish select comes from KB-2.
            clsUtil_MSSQL.GetDataFromTBTT_KANBAN_HSelect_Finish_Top(db, "TT_KANBAN_H", ref dt, "KB-1");
            Assert.Equal("KB-2", dt.Rows[0]["FRMQRKANBAN"]);
            // KB-2's only row is not dated today, so the cancel select for today finds nothing.
            clsUtil_MSSQL.GetDataFromTBTT_KANBAN_HSelect_Cancel(db, "TT_KANBAN_H", ref dt, "KB-2", Db.Today);
            Assert.Empty(dt.Rows);
        }

        [Fact]
        public void PartQrScanStatusMovesOnCancelHoldAndPacking()
        {
            int id = Db.AddKanban(db, "S1", "KB-1", "Printed");
            Db.AddPart(db, id, "QR-A", "Printed");
            Db.AddPart(db, id, "QR-B", "Printed");
            Db.AddPart(db, id, "QR-C", "NG");
            List<string> Remark3() => Db.Column(db, "SELECT REMARK3 FROM TT_KANBAN_L ORDER BY KBLROWID");

            // Each update changes only matching lines. The NG line keeps its status through every
            // step, including a cancel aimed at it by serial.
            clsUtil_MSSQL.updateHoldQRScan(db, "HoldPrinted", "QR-A", "admin", Db.Today, Db.Now);
            Assert.Equal(new[] { "HoldPrinted", "Printed", "NG" }, Remark3());
            // Moves the lines of header id from HoldPrinted to Packing and leaves the Printed line
            // alone.
            clsUtil_MSSQL.updatePackingHoldQRScan(db, "Packing", "admin", Db.Today, Db.Now, "HoldPrinted", id);
            Assert.Equal(new[] { "Packing", "Printed", "NG" }, Remark3());
            clsUtil_MSSQL.updateCancelQRScanSerial(db, "Cancel", "QR-C", "admin", Db.Today, Db.Now);
            clsUtil_MSSQL.updateCancelQRScanSerial(db, "Cancel", "QR-B", "admin", Db.Today, Db.Now);
            Assert.Equal(new[] { "Packing", "Cancel", "NG" }, Remark3());
            // A cancelled line is no longer found by its serial.
            clsUtil_MSSQL.GetDataFromTBTT_KANBAN_LSelect(db, "TT_KANBAN_L", ref dt, "QR-B");
            Assert.Empty(dt.Rows);

            // The header-wide delete turns both the Packing and the Cancel lines into Delete but
            // leaves NG alone. The select by id then lists only the NG line.
            clsUtil_MSSQL.updateCancelQRScan(db, "Delete", id, "admin", Db.Today, Db.Now);
            Assert.Equal(new[] { "Delete", "Delete", "NG" }, Remark3());
            clsUtil_MSSQL.GetDataFromTBTT_KANBAN_L_ID(db, "TT_KANBAN_L", ref dt, id.ToString());
            Assert.Equal(new object[] { "QR-C" }, Column("QRSERIAL"));
        }
    }
}

/*
 * Checks the four history reports against a fresh database for each test. Log writes history rows
 * directly, while Kanbans builds a fixed set of headers and part lines whose statuses and dates
 * decide what each report must list. Every report call refills the shared dt, and Column reads one
 * named column in row order, so each list assertion also fixes the row order.
 */
using System.Data;
using PackingControlSystem.lib;

namespace PackingControlSystem.Tests
{
    public class HistoryTests
    {
        readonly string db = Db.Create();
        DataTable dt = new DataTable();

        List<object> Column(string name) => dt.Rows.Cast<DataRow>().Select(r => r[name]).ToList();

        void Log(string status, string partSerial, string date, string time)
        {
            // The status also becomes the message text, so "NG-QR" shows up as "NG-QR message" in
            // the report.
            clsUtil_MSSQL.insertHistoryLog(db, "QR TEXT", "PN-1", "P01", "CPN-1", "Bracket", 10, 250, "PCS", date + " " + time, date + " " + time, 1.5,
                "U01", date, time, status, status + " message", "SCAN", "PC-01", "", partSerial);
        }

        [Fact]
        public void NgReportListsNgLogsInTheDateRange()
        {
            Log("NG-QR", "QR-2", "20261202", "090000");
            Log("NG-LEN", "QR-1", "20261201", "100000");
            Log("OK", "QR-3", "20261201", "110000");
            Log("NG-QR", "QR-4", "20261130", "120000");

            // Only NG rows dated 20261201 to 20261231 come back: the OK row and the 20261130 row
            // are left out. QR-1 comes first even though it was logged later.
            clsUtil_MSSQL.GetDataFromTBHistoryNGSelect(db, "TB_HISTORY_LOG", ref dt, 20261201, 20261231, "", "", "", "");
            Assert.Equal(new object[] { "QR-1", "QR-2" }, Column("PART SERIAL"));
            Assert.Equal(new object[] { "NG-LEN message", "NG-QR message" }, Column("NG MESSEGE"));
            // Widening the range to 20261101 lets QR-4 in, and the four filters, which match the
            // values Log passes, narrow the result to that row alone.
            clsUtil_MSSQL.GetDataFromTBHistoryNGSelect(db, "TB_HISTORY_LOG", ref dt, 20261101, 20261231, "P01", "PN-1", "CPN-1", "QR-4");
            Assert.Equal(new object[] { "QR-4" }, Column("PART SERIAL"));
        }

        void Kanbans()
        {
            // The fixture has S1 with a finished part and an NG part, S2 for PN-2, S3 cancelled,
            // and S4 whose only part line is deleted. Part dry values run from 20261120 to
            // 20261125 and header dates from 20261201 to 20261203.
            int first = Db.AddKanban(db, "S1", "KB-1", "Finish", date: "20261201", time: "080000");
            Db.AddPart(db, first, "QR-A", "Finish", 20261120);
            Db.AddPart(db, first, "QR-B", "NG", 20261120);
            int second = Db.AddKanban(db, "S2", "KB-2", "Finish", date: "20261203", time: "070000", partNum: "PN-2");
            Db.AddPart(db, second, "QR-C", "Finish", 20261125);
            int cancelled = Db.AddKanban(db, "S3", "KB-1", "Cancel", date: "20261202", time: "080000");
            Db.AddPart(db, cancelled, "QR-D", "Cancel", 20261125);
            int deleted = Db.AddKanban(db, "S4", "KB-1", "Finish", date: "20261202", time: "090000");
            Db.AddPart(db, deleted, "QR-E", "Delete", 20261125);
        }

        [Fact]
        public void OkReportListsPrintedPartsByProductionAndPrintDate()
        {
            Kanbans();
            // The first date pair is checked against the part's dry value and the second against
            // the header date. QR-B (NG), QR-D (cancelled) and QR-E (deleted) are dropped.
            clsUtil_MSSQL.GetDataFromTBHistoryOKSelect(db, "TT_KANBAN_H", ref dt, 20261101, 20261130, 20261201, 20261231, "", "", "", "", "", "");
            Assert.Equal(new object[] { "QR-A", "QR-C" }, Column("PART SERIAL"));
            Assert.Equal(new object[] { "S1", "S2" }, Column("1 WAY SERIAL"));

            // Starting at 20261121 drops QR-A, whose dry value is 20261120. The next call ends at
            // 20261202, which drops QR-C because its header is dated 20261203.
            clsUtil_MSSQL.GetDataFromTBHistoryOKSelect(db, "TT_KANBAN_H", ref dt, 20261121, 20261130, 20261201, 20261231, "", "", "", "", "", "");
            Assert.Equal(new object[] { "QR-C" }, Column("PART SERIAL"));
            clsUtil_MSSQL.GetDataFromTBHistoryOKSelect(db, "TT_KANBAN_H", ref dt, 20261101, 20261130, 20261201, 20261202, "", "", "", "", "", "");
            Assert.Equal(new object[] { "QR-A" }, Column("PART SERIAL"));
            clsUtil_MSSQL.GetDataFromTBHistoryOKSelect(db, "TT_KANBAN_H", ref dt, 20261101, 20261130, 20261201, 20261231, "P01", "PN-2", "C01", "CPN-2", "S2", "QR-C");
            Assert.Equal(new object[] { "QR-C" }, Column("PART SERIAL"));
            // The filters are combined, so part PN-1 together with serial S2 matches nothing.
            clsUtil_MSSQL.GetDataFromTBHistoryOKSelect(db, "TT_KANBAN_H", ref dt, 20261101, 20261130, 20261201, 20261231, "", "PN-1", "", "", "S2", "");
            Assert.Empty(dt.Rows);
        }

        [Fact]
        public void ReturnReportListsPackedPartsByPackingDate()
        {
            Kanbans();
            // Packing records are keyed by the header's QRKANBAN, which is "QR-" followed by its
            // serial.
            Db.Execute(db, @"INSERT INTO TT_CHECK_PROCESS (QRKANBAN, PKL_NO, CUST_SERIAL, CUST_PART, PART_ID, PACKING_DATE, PACKING_TIME) VALUES
                ('QR-S2', 'PKL-2', 'CS-2', 'CPN-2', 'CP02', '20261205', '080000'), ('QR-S1', 'PKL-1', 'CS-1', 'CPN-1', 'CP01', '20261204', '090000'),
                ('QR-S4', 'PKL-1', 'CS-4', 'CPN-1', 'CP01', '20261204', '100000')");

            clsUtil_MSSQL.GetDataFromTBHistoryReturnSelect(db, "TT_KANBAN_H", ref dt, 20261101, 20261130, 20261201, 20261231, "", "", "", "", "", "", "");
            Assert.Equal(new object[] { "QR-A", "QR-C" }, Column("PART SERIAL"));
            Assert.Equal(new object[] { "PKL-1", "PKL-2" }, Column("PKLNUM"));
            Assert.Equal(new object[] { "20261204", "20261205" }, Column("PACKING DATE"));

            // Here the second date pair filters the packing date, so starting at 20261205 leaves
            // only QR-C. The last argument filters by packing list number.
            clsUtil_MSSQL.GetDataFromTBHistoryReturnSelect(db, "TT_KANBAN_H", ref dt, 20261101, 20261130, 20261205, 20261231, "", "", "", "", "", "", "");
            Assert.Equal(new object[] { "QR-C" }, Column("PART SERIAL"));
            clsUtil_MSSQL.GetDataFromTBHistoryReturnSelect(db, "TT_KANBAN_H", ref dt, 20261101, 20261130, 20261201, 20261231, "", "", "", "", "", "", "PKL-1");
            Assert.Equal(new object[] { "QR-A" }, Column("PART SERIAL"));
        }

        [Fact]
        public void DeleteReportListsKanbansThatCanStillBeDeleted()
        {
            Kanbans();
            // S3 is cancelled and S4's only line is deleted, so only S1 and S2 are listed. The
            // last argument narrows the list by serial.
            clsUtil_MSSQL.GetDataFromTBHistoryDeleteSelect(db, "TT_KANBAN_H", ref dt, 20261101, 20261130, 20261201, 20261231, "");
            Assert.Equal(new object[] { "QR-S1", "QR-S2" }, Column("QRKANBAN"));
            clsUtil_MSSQL.GetDataFromTBHistoryDeleteSelect(db, "TT_KANBAN_H", ref dt, 20261101, 20261130, 20261201, 20261231, "S2");
            Assert.Equal(new object[] { "QR-S2" }, Column("QRKANBAN"));
        }
    }
}

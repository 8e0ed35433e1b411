/*
 * Create gives each caller its own database file, named by a GUID in the temp folder, and runs the
 * schema script on it. AddKanban and AddPart then write a kanban header and its part lines through
 * the same insert calls the application uses. AddKanban returns the new header id so that part
 * lines can point at it. Today and Now are computed once, when Db is first used, so every row
 * written with the default values shares one stamp.
 */
using System.Data;
using System.Data.SqlClient;
using PackingControlSystem.lib;

namespace PackingControlSystem.Tests
{
    // A fresh database file with the shipped schema, and rows written through clsUtil_MSSQL as the packing line writes them.
    static class Db
    {
        public static readonly string Today = DateTime.Now.ToString("yyyyMMdd");
        public static readonly string Now = DateTime.Now.ToString("HHmmss");

        public static string Create()
        {
            string dbcon = "Data Source=" + Path.Combine(Path.GetTempPath(), "pcs-" + Guid.NewGuid().ToString("N") + ".db");
            Execute(dbcon, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "db", "PackingControlSystem.sql")));
            return dbcon;
        }

        public static void Execute(string dbcon, string sql)
        {
            using (SqlConnection connection = new SqlConnection(dbcon))
            {
                connection.Open();
                using (SqlCommand command = new SqlCommand() { Connection = connection, CommandText = sql })
                {
                    command.ExecuteNonQuery();
                }
            }
        }

        public static List<string> Column(string dbcon, string sql)
        {
            DataTable dt = new DataTable();
            using (SqlDataAdapter adapter = new SqlDataAdapter() { SelectCommand = new SqlCommand() { Connection = new SqlConnection(dbcon), CommandText = sql } })
            {
                adapter.Fill(dt);
            }
            // Only the first column is kept, with each value turned into a string, so callers pass
            // a single-column SELECT.
            return dt.Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToList();
        }

        public static int AddKanban(string dbcon, string serial, string kanban, string status, string date = null, string time = null, string partNum = "PN-1")
        {
            date ??= Today;
            time ??= Now;
            // The serial becomes the header's serial and "QR-" + serial becomes its QRKANBAN;
            // kanban goes to FRMQRKANBAN and status to REMARK3, which is where the kanban tests
            // read them back.
            clsUtil_MSSQL.insertTT_KANBAN_H(dbcon, partNum, "Bracket", "MX5", "M5", "P01", "C01", "C" + partNum, "CP01", "Front bracket", "", "A-01", "A-01", "B-01",
                "S1", 10, "PCS", serial, "QR-" + serial, "", kanban, "1WAY", "admin", date, time, "Y", "admin", date, time, "admin", date, time,
                "Box", "L", status, "QR2", "", 0, 0);
            DataTable dt = new DataTable();
            // The new header id is taken as the table's highest id, which holds only while rows
            // are added one at a time.
            clsUtil_MSSQL.GetDataFromTBSelectTT_KANBAN_HMaxID(dbcon, "TT_KANBAN_H", ref dt);
            return Convert.ToInt32(dt.Rows[0][0]);
        }

        public static void AddPart(string dbcon, int kbhRowId, string qrSerial, string status, long dryTime = 20261201)
        {
            // "KB" + the header id goes to the line's SERIAL, status goes to REMARK3, and dryTime
            // becomes the value that the history reports' first date range is checked against.
            clsUtil_MSSQL.insertTT_KANBAN_L(dbcon, kbhRowId, "PN-1", "Bracket", "MX5", "M5", "P01", "", "KB" + kbhRowId, qrSerial, dryTime, "20271201",
                "Y", "admin", Today, Now, "admin", Today, Now, "", "", status, "", "", 0, 0);
        }
    }
}

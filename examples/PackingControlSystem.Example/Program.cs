// Makes a database file, applies the schema through SqlCommand, and calls clsUtil_MSSQL as the packing line does.
using System.Data;
using System.Data.SqlClient;
using PackingControlSystem.lib;

string file = Path.Combine(Path.GetTempPath(), "PackingControlSystem.Example.db");
// Each run starts from an empty database file; File.Delete does nothing when the file is not
// there.
File.Delete(file);
string dbcon = "Data Source=" + file;
using (SqlConnection connection = new SqlConnection(dbcon))
{
    connection.Open();
    using (SqlCommand command = new SqlCommand() { Connection = connection })
    {
        // The whole schema script, read from the db folder next to the program, goes to the
        // database as one command text.
        command.CommandText = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "db", "PackingControlSystem.sql"));
        command.ExecuteNonQuery();
    }
}

// Date as yyyyMMdd and time as HHmmss are passed to every insert as both the created and the
// updated stamps.
string date = DateTime.Now.ToString("yyyyMMdd");
string time = DateTime.Now.ToString("HHmmss");
// One table is refilled through ref by every Get call below, and each print reads its row 0.
DataTable dt = new DataTable();

clsUtil_MSSQL.insertCustomer(dbcon, "C001", "Siam Motors", "Y", "admin", date, time, "admin", date, time);
clsUtil_MSSQL.GetDataFromTBCustomer(dbcon, "TM_CUSTOMER", ref dt);
Console.WriteLine("Customer: {0} {1}", dt.Rows[0]["CUSTOMERID"], dt.Rows[0]["CUSTOMER"]);

clsUtil_MSSQL.insertPart(dbcon, "P01", "MX5", "M5", "Bracket", "Front bracket", "PN-1001", "CPN-1001", "admin", date, time, "admin", date, time,
    50, 30, 48, 24, 20, "C001", "A-01", 1, 3, 4, 8, "Box", "L", "Metal", "Dry", "");
// The first cell of the first returned row is passed to insertPartFile as the row id that the
// photo bytes are stored against.
clsUtil_MSSQL.GetDataFromTBSelectMaxID(dbcon, "TM_PARTS", ref dt);
string rowId = dt.Rows[0][0].ToString();
clsUtil_MSSQL.insertPartFile(dbcon, rowId, "PN-1001", new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, null);
clsUtil_MSSQL.GetDataFromTBPartNoSelect(dbcon, "TM_PARTS", ref dt, "PN-1001");
// FILE1 comes back as a byte array, so its length is the 8 bytes stored on the line above.
Console.WriteLine("Part: ROWID {0}, {1} {2}, {3} a pack, photo of {4} bytes", dt.Rows[0]["ROWID"], dt.Rows[0]["PART_NUM"], dt.Rows[0]["PART_NAME"],
    dt.Rows[0]["QPACK"], ((byte[])dt.Rows[0]["FILE1"]).Length);

clsUtil_MSSQL.insertUser(dbcon, "U01", "Somchai", "secret", "Admin", true, date, time, date, time);
clsUtil_MSSQL.GetDataFromTBUserSelect(dbcon, "TM_USER", ref dt, "U01");
Console.WriteLine("Log-in: {0} ({1}), enabled {2}", dt.Rows[0]["NAME"], dt.Rows[0]["PERMISSION"], dt.Rows[0]["ENABLE"]);

// Two passes, so the second serial is worked out from the row the first pass stored.
for (int i = 0; i < 2; i++)
{
    // SERIAL: a 3-letter prefix, the machine number, the date and a 4-digit running number.
    clsUtil_MSSQL.GetDataFromTBserial(dbcon, "TT_KANBAN_H", ref dt, "01");
    string maxSerial = dt.Rows[0]["MaxSerial"].ToString();
    // An empty MaxSerial means no kanban yet, so the first pass gives 1 and the serial "PKG01" +
    // date + "0001"; otherwise the characters from index 10 on are parsed and one is added.
    int next = maxSerial == "" ? 1 : Convert.ToInt32(maxSerial.Substring(10)) + 1;
    string serial = "PKG01" + date + next.ToString("0000");
    clsUtil_MSSQL.insertTT_KANBAN_H(dbcon, "PN-1001", "Bracket", "MX5", "M5", "P01", "C001", "CPN-1001", "P01", "Front bracket", "", "A-01", "A-01", "B-01",
        "S1", 50, "PCS", serial, "QR-" + serial, "", "KB-PN-1001", "1WAY", "admin", date, time, "Y", "admin", date, time, "admin", date, time,
        "Box", "L", "Printed", "", "", 0, 0);
    clsUtil_MSSQL.GetDataFromTBKanbanHSelect(dbcon, "TT_KANBAN_H", ref dt, serial);
    Console.WriteLine("Kanban: {0} for {1}, {2} {3}", dt.Rows[0]["SERIAL"], dt.Rows[0]["PART_NUM"], dt.Rows[0]["QPACK"], dt.Rows[0]["UNIT"]);
}

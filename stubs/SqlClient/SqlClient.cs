// Stands in for SQL Server and its System.Data.SqlClient client together, with only the members that
// PackingControlSystem's clsUtil_MSSQL calls. The work is handed to SQLite (Microsoft.Data.Sqlite,
// connection string "Data Source=<file>"), and the T-SQL is turned into SQLite's in TSql below.
// Against a real server, PackingControlSystem references the System.Data.SqlClient package instead.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace System.Data.SqlClient
{
    public sealed class SqlConnection : IDisposable
    {
        internal readonly SqliteConnection Sqlite = new SqliteConnection();

        public SqlConnection() { }

        public SqlConnection(string connectionString) { ConnectionString = connectionString; }

        public string ConnectionString { get => Sqlite.ConnectionString; set => Sqlite.ConnectionString = value; }

        public void Open() => Sqlite.Open();

        public void Close() => Sqlite.Close();

        public SqlTransaction BeginTransaction() => new SqlTransaction(Sqlite.BeginTransaction());

        public void Dispose() => Sqlite.Dispose();
    }

    public sealed class SqlTransaction : IDisposable
    {
        internal readonly SqliteTransaction Sqlite;

        internal SqlTransaction(SqliteTransaction sqlite) { Sqlite = sqlite; }

        public void Commit() => Sqlite.Commit();

        public void Rollback() => Sqlite.Rollback();

        public void Dispose() => Sqlite.Dispose();
    }

    public sealed class SqlParameter
    {
        public SqlParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            Value = value;
        }

        public string ParameterName { get; }

        public object Value { get; }
    }

    public sealed class SqlCommand : IDisposable
    {
        public SqlConnection Connection { get; set; }

        public SqlTransaction Transaction { get; set; }

        public string CommandText { get; set; }

        public List<SqlParameter> Parameters { get; } = new List<SqlParameter>();

        public int ExecuteNonQuery()
        {
            using (SqliteCommand command = ToSqlite())
            {
                return command.ExecuteNonQuery();
            }
        }

        internal SqliteCommand ToSqlite()
        {
            SqliteCommand command = Connection.Sqlite.CreateCommand();
            command.Transaction = Transaction?.Sqlite;
            command.CommandText = TSql.ToSqlite(CommandText);
            foreach (SqlParameter parameter in Parameters)
            {
                command.Parameters.AddWithValue(parameter.ParameterName, parameter.Value);
            }
            return command;
        }

        public void Dispose() { }
    }

    public sealed class SqlDataAdapter : IDisposable
    {
        public SqlCommand SelectCommand { get; set; }

        // Opens the connection when it is closed, and closes it again afterwards, as the real one does.
        public int Fill(DataTable dataTable)
        {
            SqlConnection connection = SelectCommand.Connection;
            bool opened = connection.Sqlite.State != ConnectionState.Open;
            if (opened)
            {
                connection.Open();
            }
            try
            {
                using (SqliteCommand command = SelectCommand.ToSqlite())
                using (SqliteDataReader reader = command.ExecuteReader())
                {
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        // Every column is typed object here, while the real SqlDataAdapter gives
                        // each column its field type, such as string, int or byte[]. A column name
                        // already in the table is added again here, which throws
                        // DuplicateNameException, while the real Fill reuses the existing column.
                        dataTable.Columns.Add(reader.GetName(i), typeof(object));
                    }
                    int count = 0;
                    while (reader.Read())
                    {
                        object[] values = new object[reader.FieldCount];
                        reader.GetValues(values);
                        dataTable.Rows.Add(values);
                        count++;
                    }
                    return count;
                }
            }
            finally
            {
                if (opened)
                {
                    connection.Close();
                }
            }
        }

        public void Dispose() { }
    }

    // Turns the T-SQL that clsUtil_MSSQL and its schema write into SQLite's.
    internal static class TSql
    {
        public static string ToSqlite(string sql)
        {
            Match top = Regex.Match(sql, @"\bTOP\s*\((\d+)\)", RegexOptions.IgnoreCase);
            if (top.Success)
            {
                sql = sql.Remove(top.Index, top.Length).TrimEnd().TrimEnd(';') + " LIMIT " + top.Groups[1].Value + ";";
            }
            sql = Regex.Replace(sql, @"\bconvert\s*\(\s*int\s*,\s*([^)]+)\)", "CAST($1 AS INTEGER)", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\s*COLLATE\s+DATABASE_DEFAULT", "", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"(?<![\w'])N'", "'");
            sql = Regex.Replace(sql, @"\bINT\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)", "INTEGER", RegexOptions.IgnoreCase);
            return Regex.Replace(sql, @"\(\s*MAX\s*\)", "", RegexOptions.IgnoreCase);
        }
    }
}

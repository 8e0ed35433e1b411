/*
 * Static helpers that read and write the packing system's SQL Server tables: parts and part
 * photos, users, customers, the TM_SETTING and TM_SETTING_PLC values, kanban header and line rows,
 * and a history log. Every insert, update and delete method opens its own connection from the
 * passed connection string, runs up to two parameterized statements inside one local transaction,
 * and commits. On any failure it rolls back, prints the message to the console and rethrows. Every
 * read method puts a fresh DataTable into its ref argument through a SqlDataAdapter. It retries up
 * to ten times with a 600 ms pause and returns true only when a fill succeeds. No state is kept
 * between calls; each call gets the connection string, and each read also gets the table name.
 */
using System.Data;
using System.Threading;
using System;
using System.Data.SqlClient;

namespace PackingControlSystem.lib
{
    /// <summary>
    /// The class has no fields and its public members are all static, so calls share nothing except
    /// the database. They can be used from several places without creating an instance.
    /// </summary>
    class clsUtil_MSSQL
    {
        /// <summary>
        /// Returns false on every call without touching any connection; each public method below
        /// opens and closes its own connection instead.
        /// </summary>
        private bool dbConnect()
        {
            bool completed = false;

            // * No Use * //

            return completed;
        }
        /// <summary>
        /// Like dbConnect, returns false on every call and touches no connection.
        /// </summary>
        private bool dbDisConnect()
        {
            bool Dcompleted = false;

            // * No Use * //

            return Dcompleted;
        }
        /// <summary>
        /// Rewrites one part master row and, when photos are given, that part's row in
        /// TM_PARTS_FILES, both in one transaction, so a failure in the photo update also undoes
        /// the part update. The row is found by ROWID and PART_NUM together. PART_NUM appears only
        /// in the WHERE clause, so this method cannot change a part number, and a ROWID/PartNO pair
        /// that does not match any row updates nothing.
        /// </summary>
        public static void updatePart(string dbconLocal, int ROWID, string PartID, string Model, string ModelCode, string PartName, string CustomerPartName,
            string PartNO, string CustomerPartNO, int QTY, int CircleTime, int DryLifeTime, int WetLifeTime, int QRLength, string CUSTOMERID, string editUserName, string editSystemDate, string editSystemTime, string Location,
            int ModelStart, int ModelLength, int DateStart, int DateLength, string Packaging, byte[] PhotoSpec1, byte[] PhotoSpec2, string SIDE, string Type, string Wet, string Detail)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            DataTable modt = new DataTable("MoniData");
            // The using disposes the connection created here when the method leaves, whether it
            // returns normally or throws; the finally block's Close runs first, inside the using.
            using (dbconM = new SqlConnection(dbconLocal))
            {
                try
                {
                    // If Open throws (bad connection string, unreachable server, login failure),
                    // control goes straight to the outer catch, which logs and rethrows, and no
                    // transaction is ever begun.
                    dbconM.Open();
                    // One local transaction covers both statements below. If control leaves this
                    // using without Commit having run, disposing the transaction also rolls it
                    // back, on top of the explicit Rollback in the catch.
                    using (SqlTransaction TransactionM = dbconM.BeginTransaction())
                    {
                        try
                        {
                            // SqlClient requires a command on a connection with a pending local
                            // transaction to carry that transaction; with Transaction left unset,
                            // ExecuteNonQuery would throw instead of running.
                            using (SqlCommand command = new SqlCommand() { Connection = dbconM, Transaction = TransactionM })
                            {
                                sqlcmdM = command;

                                // Column mapping to keep in mind when reading parts back: Location
                                // goes to REMARK1, Packaging to REMARK2, ModelStart and
                                // ModelLength to REMARK3 and REMARK4, Detail to REMARK5, and
                                // DateStart and DateLength to NUMBER1 and NUMBER2. insertPart
                                // writes the same mapping, and GetDataFromTBSelect returns these
                                // columns under their table names, not under the parameter names
                                // used here.
                                sqlcmdM.CommandText = @"UPDATE TM_PARTS set PARTID=@PartID, MODEL=@Model, MODEL_CODE=@ModelCode, PART_NAME=@PartName,
                                                        CUST_PART_NAME=@CustomerPartName, CUST_PART_NUM=@CustomerPartNo,QPACK=@QTY, CTIME=@CircleTime, DRYTIME=@DryLifeTime,
                                                        WETTIME=@WetLifeTime, QRLEN=@QRLength, CUSTOMERID=@CUSTOMERID, EDITBY=@editUserName, EDITDATE=@editSystemDate, 
                                                        EDITTIME=@editSystemTime, REMARK1=@Location, REMARK2=@Packaging,
                                                        REMARK3=@ModelStart, REMARK4=@ModelLength, REMARK5=@Detail, NUMBER1=@DateStart, NUMBER2=@DateLength, SIDE=@SIDE,  TYPE=@Type, WET_TYPE=@Wet
                                                        WHERE ROWID=@ROWID and PART_NUM=@PartNO;";
                                // SqlClient binds these by name, so the order of the Add calls
                                // need not follow the SQL text. Every name used in the text must
                                // be added, though; a missing one makes the statement fail, which
                                // rolls back the whole call.
                                sqlcmdM.Parameters.Add(new SqlParameter("@ROWID", ROWID));
                                sqlcmdM.Parameters.Add(new SqlParameter("@PartNO", PartNO));
                                sqlcmdM.Parameters.Add(new SqlParameter("@PartID", PartID));
                                sqlcmdM.Parameters.Add(new SqlParameter("@Model", Model));
                                sqlcmdM.Parameters.Add(new SqlParameter("@ModelCode", ModelCode));
                                sqlcmdM.Parameters.Add(new SqlParameter("@PartName", PartName));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CustomerPartName", CustomerPartName));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CustomerPartNo", CustomerPartNO));
                                sqlcmdM.Parameters.Add(new SqlParameter("@QTY", QTY));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CircleTime", CircleTime));
                                sqlcmdM.Parameters.Add(new SqlParameter("@DryLifeTime", DryLifeTime));
                                sqlcmdM.Parameters.Add(new SqlParameter("@WetLifeTime", WetLifeTime));
                                sqlcmdM.Parameters.Add(new SqlParameter("@QRLength", QRLength));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CUSTOMERID", CUSTOMERID));
                                sqlcmdM.Parameters.Add(new SqlParameter("@editUserName", editUserName));
                                sqlcmdM.Parameters.Add(new SqlParameter("@editSystemDate", editSystemDate));
                                sqlcmdM.Parameters.Add(new SqlParameter("@editSystemTime", editSystemTime));
                                sqlcmdM.Parameters.Add(new SqlParameter("@Location", Location));
                                sqlcmdM.Parameters.Add(new SqlParameter("@Packaging", Packaging));
                                sqlcmdM.Parameters.Add(new SqlParameter("@ModelStart", ModelStart));
                                sqlcmdM.Parameters.Add(new SqlParameter("@ModelLength", ModelLength));
                                sqlcmdM.Parameters.Add(new SqlParameter("@DateStart", DateStart));
                                sqlcmdM.Parameters.Add(new SqlParameter("@DateLength", DateLength));
                                sqlcmdM.Parameters.Add(new SqlParameter("@SIDE", SIDE));
                                sqlcmdM.Parameters.Add(new SqlParameter("@Type", Type));
                                sqlcmdM.Parameters.Add(new SqlParameter("@Wet", Wet));
                                sqlcmdM.Parameters.Add(new SqlParameter("@Detail", Detail));

                                // The affected-row count is discarded. A key that matches nothing
                                // changes no row, raises no error, and the transaction goes on to
                                // the photo step and commits.
                                sqlcmdM.ExecuteNonQuery();
                            }

                            // A fresh command on the same connection and transaction starts with
                            // an empty parameter list, so @ROWID and @PartNO can be added again
                            // without clashing with the first statement's parameters.
                            using (SqlCommand command = new SqlCommand() { Connection = dbconM, Transaction = TransactionM })
                            {
                                sqlcmdM = command;

                                // Only non-null photos are written, so passing null keeps the
                                // stored image rather than clearing it. For example, PhotoSpec1
                                // set and PhotoSpec2 null takes the second branch and changes
                                // FILE1 only. With both null no statement runs here at all. The
                                // files row has to exist already (insertPartFile creates it),
                                // because an UPDATE that matches nothing does not add a row.
                                if (PhotoSpec1 != null && PhotoSpec2 != null)
                                {
                                    sqlcmdM.CommandText = @"UPDATE TM_PARTS_FILES set FILE1=@PhotoSpec1, FILE2=@PhotoSpec2 WHERE MPROWID=@ROWID and PART_NUM=@PartNO;";
                                    sqlcmdM.Parameters.Add(new SqlParameter("@ROWID", ROWID));
                                    sqlcmdM.Parameters.Add(new SqlParameter("@PartNO", PartNO));
                                    sqlcmdM.Parameters.Add(new SqlParameter("@PhotoSpec1", PhotoSpec1));
                                    sqlcmdM.Parameters.Add(new SqlParameter("@PhotoSpec2", PhotoSpec2));
                                    sqlcmdM.ExecuteNonQuery();
                                }
                                else if (PhotoSpec1 != null && PhotoSpec2 == null)
                                {
                                    sqlcmdM.CommandText = @"UPDATE TM_PARTS_FILES set FILE1=@PhotoSpec1 WHERE MPROWID=@ROWID and PART_NUM=@PartNO;";
                                    sqlcmdM.Parameters.Add(new SqlParameter("@ROWID", ROWID));
                                    sqlcmdM.Parameters.Add(new SqlParameter("@PartNO", PartNO));
                                    sqlcmdM.Parameters.Add(new SqlParameter("@PhotoSpec1", PhotoSpec1));
                                    sqlcmdM.ExecuteNonQuery();
                                }
                                else if (PhotoSpec1 == null && PhotoSpec2 != null)
                                {
                                    sqlcmdM.CommandText = @"UPDATE TM_PARTS_FILES set FILE2=@PhotoSpec2 WHERE MPROWID=@ROWID and PART_NUM=@PartNO;";
                                    sqlcmdM.Parameters.Add(new SqlParameter("@ROWID", ROWID));
                                    sqlcmdM.Parameters.Add(new SqlParameter("@PartNO", PartNO));
                                    sqlcmdM.Parameters.Add(new SqlParameter("@PhotoSpec2", PhotoSpec2));
                                    sqlcmdM.ExecuteNonQuery();
                                }
                            }
                            // Commit is reached only after the part update and any photo update
                            // both ran without throwing, so the two tables change together or not
                            // at all.
                            TransactionM.Commit();
                        }
                        catch
                        {
                            // Rollback undoes whatever ran before the failure. The bare throw then
                            // rethrows the original exception with its stack trace intact, so the
                            // outer catch sees the real cause.
                            TransactionM.Rollback();
                            throw;
                        }
                    }
                }
                catch (Exception e)
                {
                    // The message goes only to the console. The method returns nothing, so the
                    // rethrow is the caller's only sign that the part was not saved.
                    Console.WriteLine(e.Message);
                    throw;
                }
                finally
                {
                    // Close runs on success and on failure; calling it on a connection that never
                    // opened, or was already closed, does not throw.
                    dbconM.Close();
                }
            }
        }

        /// <summary>
        /// Writes the X, Y and FS values for each of fourteen named items (model name, customer
        /// name, customer code, quantity, user name, serial, part number, customer part number,
        /// location, SIDE, date, time, QR and detail) into TM_SETTING, with the editor name and
        /// edit date and time. It follows the same open, transaction, commit or
        /// rollback-and-rethrow flow as updatePart, with a single statement.
        /// </summary>
        public static void updateSetting(string dbconLocal, int ModelNameX, int ModelNameY, int ModelNameFS,
            int CustomerNameX, int CustomerNameY, int CustomerNameFS, int CustomerCodeX, int CustomerCodeY, int CustomerCodeFS,
            int QtyX, int QtyY, int QtyFS, int UserNameX, int UserNameY, int UserNameFS, int SerialNoX, int SerialNoY, int SerialNoFS,
            int PartNoX, int PartNoY, int PartNoFS, int CustomerPartNoX, int CustomerPartNoY, int CustomerPartNoFS, int LocationX, int LocationY, int LocationFS,
            int SIDEX, int SIDEY, int SIDEFS, int DateX, int DateY, int DateFS, int TimeX, int TimeY, int TimeFS, int QRX, int QRY, int QRFS, int DetailX, int DetailY, int DetailFS,
            string Username, string editSystemDate, string editSystemTime)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            DataTable modt = new DataTable("MoniData");
            using (dbconM = new SqlConnection(dbconLocal))
            {
                try
                {
                    dbconM.Open();
                    using (SqlTransaction TransactionM = dbconM.BeginTransaction())
                    {
                        try
                        {
                            using (SqlCommand command = new SqlCommand() { Connection = dbconM, Transaction = TransactionM })
                            {
                                sqlcmdM = command;

                                // The statement has no WHERE clause, so every row in TM_SETTING
                                // receives these values. With one row that row is rewritten; with
                                // none the call changes nothing and still succeeds. insertSetting
                                // is the method here that adds rows.
                                sqlcmdM.CommandText = @"UPDATE TM_SETTING set ModelNameX=@ModelNameX, ModelNameY=@ModelNameY, ModelNameFS=@ModelNameFS 
                                                        , CustomerNameX=@CustomerNameX, CustomerNameY=@CustomerNameY, CustomerNameFS=@CustomerNameFS
                                                        , CustomerCodeX=@CustomerCodeX, CustomerCodeY=@CustomerCodeY, CustomerCodeFS=@CustomerCodeFS
                                                        , QtyX=@QtyX, QtyY=@QtyY, QtyFS=@QtyFS
                                                        , UserNameX=@UserNameX, UserNameY=@UserNameY, UserNameFS=@UserNameFS
                                                        , SerialNoX=@SerialNoX, SerialNoY=@SerialNoY, SerialNoFS=@SerialNoFS
                                                        , PartNoX=@PartNoX, PartNoY=@PartNoY, PartNoFS=@PartNoFS
                                                        , CustomerPartNoX=@CustomerPartNoX, CustomerPartNoY=@CustomerPartNoY, CustomerPartNoFS=@CustomerPartNoFS
                                                        , LocationX=@LocationX, LocationY=@LocationY, LocationFS=@LocationFS
                                                        , SIDEX=@SIDEX, SIDEY=@SIDEY, SIDEFS=@SIDEFS
                                                        , DateX=@DateX, DateY=@DateY, DateFS=@DateFS
                                                        , TimeX=@TimeX, TimeY=@TimeY, TimeFS=@TimeFS
                                                        , QRX=@QRX, QRY=@QRY, QRFS=@QRFS
                                                        , DetailX=@DetailX, DetailY=@DetailY, DetailFS=@DetailFS
                                                        , EDITBY=@Username 
                                                        , EDITDATE=@editSystemDate, EDITTIME=@editSystemTime 
                                                         ;";
                                // Forty-two integer parameters follow, three per item in the same
                                // item order as the SET list, then the editor name and the date
                                // and time strings.
                                sqlcmdM.Parameters.Add(new SqlParameter("@ModelNameX", ModelNameX));
                                sqlcmdM.Parameters.Add(new SqlParameter("@ModelNameY", ModelNameY));
                                sqlcmdM.Parameters.Add(new SqlParameter("@ModelNameFS", ModelNameFS));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CustomerNameX", CustomerNameX));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CustomerNameY", CustomerNameY));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CustomerNameFS", CustomerNameFS));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CustomerCodeX", CustomerCodeX));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CustomerCodeY", CustomerCodeY));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CustomerCodeFS", CustomerCodeFS));
                                sqlcmdM.Parameters.Add(new SqlParameter("@QtyX", QtyX));
                                sqlcmdM.Parameters.Add(new SqlParameter("@QtyY", QtyY));
                                sqlcmdM.Parameters.Add(new SqlParameter("@QtyFS", QtyFS));
                                sqlcmdM.Parameters.Add(new SqlParameter("@UserNameX", UserNameX));
                                sqlcmdM.Parameters.Add(new SqlParameter("@UserNameY", UserNameY));
                                sqlcmdM.Parameters.Add(new SqlParameter("@UserNameFS", UserNameFS));
                                sqlcmdM.Parameters.Add(new SqlParameter("@SerialNoX", SerialNoX));
                                sqlcmdM.Parameters.Add(new SqlParameter("@SerialNoY", SerialNoY));
                                sqlcmdM.Parameters.Add(new SqlParameter("@SerialNoFS", SerialNoFS));
                                sqlcmdM.Parameters.Add(new SqlParameter("@PartNoX", PartNoX));
                                sqlcmdM.Parameters.Add(new SqlParameter("@PartNoY", PartNoY));
                                sqlcmdM.Parameters.Add(new SqlParameter("@PartNoFS", PartNoFS));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CustomerPartNoX", CustomerPartNoX));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CustomerPartNoY", CustomerPartNoY));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CustomerPartNoFS", CustomerPartNoFS));
                                sqlcmdM.Parameters.Add(new SqlParameter("@LocationX", LocationX));
                                sqlcmdM.Parameters.Add(new SqlParameter("@LocationY", LocationY));
                                sqlcmdM.Parameters.Add(new SqlParameter("@LocationFS", LocationFS));
                                sqlcmdM.Parameters.Add(new SqlParameter("@SIDEX", SIDEX));
                                sqlcmdM.Parameters.Add(new SqlParameter("@SIDEY", SIDEY));
                                sqlcmdM.Parameters.Add(new SqlParameter("@SIDEFS", SIDEFS));
                                sqlcmdM.Parameters.Add(new SqlParameter("@DateX", DateX));
                                sqlcmdM.Parameters.Add(new SqlParameter("@DateY", DateY));
                                sqlcmdM.Parameters.Add(new SqlParameter("@DateFS", DateFS));
                                sqlcmdM.Parameters.Add(new SqlParameter("@TimeX", TimeX));
                                sqlcmdM.Parameters.Add(new SqlParameter("@TimeY", TimeY));
                                sqlcmdM.Parameters.Add(new SqlParameter("@TimeFS", TimeFS));
                                sqlcmdM.Parameters.Add(new SqlParameter("@QRX", QRX));
                                sqlcmdM.Parameters.Add(new SqlParameter("@QRY", QRY));
                                sqlcmdM.Parameters.Add(new SqlParameter("@QRFS", QRFS));
                                sqlcmdM.Parameters.Add(new SqlParameter("@DetailX", DetailX));
                                sqlcmdM.Parameters.Add(new SqlParameter("@DetailY", DetailY));
                                sqlcmdM.Parameters.Add(new SqlParameter("@DetailFS", DetailFS));
                                sqlcmdM.Parameters.Add(new SqlParameter("@Username", Username));
                                sqlcmdM.Parameters.Add(new SqlParameter("@editSystemDate", editSystemDate));
                                sqlcmdM.Parameters.Add(new SqlParameter("@editSystemTime", editSystemTime));

                                sqlcmdM.ExecuteNonQuery();
                            }
                            TransactionM.Commit();
                        }
                        catch
                        {
                            TransactionM.Rollback();
                            throw;
                        }
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    throw;
                }
                finally
                {
                    dbconM.Close();
                }
            }
        }

        /// <summary>
        /// Stores IP and Port as strings, the TUse, CSPUse and CDUse flags, ProcessNo and
        /// ReInputUse in TM_SETTING_PLC, stamping EDITBY, EDITDATE and EDITTIME. The flow is the
        /// same single-statement transaction used by updateSetting.
        /// </summary>
        public static void updateSettingPLC(string dbconLocal, string IP, string Port, bool TUse,
            bool CSPUse, bool CDUse, string Username, string editSystemDate, string editSystemTime, string ProcessNo, bool ReInputUse)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            DataTable modt = new DataTable("MoniData");
            using (dbconM = new SqlConnection(dbconLocal))
            {
                try
                {
                    dbconM.Open();
                    using (SqlTransaction TransactionM = dbconM.BeginTransaction())
                    {
                        try
                        {
                            using (SqlCommand command = new SqlCommand() { Connection = dbconM, Transaction = TransactionM })
                            {
                                sqlcmdM = command;

                                // As in updateSetting there is no WHERE clause: every row of
                                // TM_SETTING_PLC gets these values, and an empty table means
                                // nothing is stored.
                                sqlcmdM.CommandText = @"UPDATE TM_SETTING_PLC set IP=@IP, Port=@Port, TUse=@TUse 
                                                        , CSPUse=@CSPUse , CDUse=@CDUse

                                                        , EDITBY=@Username 
                                                        , EDITDATE=@editSystemDate, EDITTIME=@editSystemTime, ProcessNo=@ProcessNo 
                                                        , ReInputUse=@ReInputUse
                                                         ;";
                                sqlcmdM.Parameters.Add(new SqlParameter("@IP", IP));
                                sqlcmdM.Parameters.Add(new SqlParameter("@Port", Port));
                                // A bool value makes SqlClient infer a bit parameter, so true and
                                // false go to the server as 1 and 0; CSPUse, CDUse and ReInputUse
                                // are sent the same way.
                                sqlcmdM.Parameters.Add(new SqlParameter("@TUse", TUse));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CSPUse", CSPUse));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CDUse", CDUse));
                                sqlcmdM.Parameters.Add(new SqlParameter("@Username", Username));
                                sqlcmdM.Parameters.Add(new SqlParameter("@editSystemDate", editSystemDate));
                                sqlcmdM.Parameters.Add(new SqlParameter("@editSystemTime", editSystemTime));
                                sqlcmdM.Parameters.Add(new SqlParameter("@ProcessNo", ProcessNo));
                                sqlcmdM.Parameters.Add(new SqlParameter("@ReInputUse", ReInputUse));

                                sqlcmdM.ExecuteNonQuery();
                            }
                            TransactionM.Commit();
                        }
                        catch
                        {
                            TransactionM.Rollback();
                            throw;
                        }
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    throw;
                }
                finally
                {
                    dbconM.Close();
                }
            }
        }

        /// <summary>
        /// Rewrites the name, password, permission and enabled flag of the TM_USER row with the
        /// given USERID; USERID is only matched, never changed. Status is passed as a bool, so the
        /// parameter is a bit. insertUser instead writes ENABLE as "Y" or "N", and
        /// GetDataFromTBUserSelect accepts ENABLE values of '1' or 'Y'.
        /// </summary>
        public static void updateUser(string dbconLocal, string userID, string Username, string Password, string Permission, bool Status, string editSystemDate, string editSystemTime)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            DataTable modt = new DataTable("MoniData");
            using (dbconM = new SqlConnection(dbconLocal))
            {
                try
                {
                    dbconM.Open();
                    using (SqlTransaction TransactionM = dbconM.BeginTransaction())
                    {
                        try
                        {
                            using (SqlCommand command = new SqlCommand() { Connection = dbconM, Transaction = TransactionM })
                            {
                                sqlcmdM = command;

                                // Unlike the part and customer updates, no EDITBY is written here;
                                // only EDITDATE and EDITTIME record the change.
                                sqlcmdM.CommandText = @"UPDATE TM_USER set NAME=@Username, PASSWORD=@Password, PERMISSION=@Permission, ENABLE=@Status 
                                                        , EDITDATE=@editSystemDate, EDITTIME=@editSystemTime 
                                                        WHERE USERID=@userID ;";
                                sqlcmdM.Parameters.Add(new SqlParameter("@userID", userID));
                                sqlcmdM.Parameters.Add(new SqlParameter("@Username", Username));
                                // The password is stored exactly as the caller passes it, and
                                // GetDataFromTBUserSelect later returns that same value.
                                sqlcmdM.Parameters.Add(new SqlParameter("@Password", Password));
                                sqlcmdM.Parameters.Add(new SqlParameter("@Permission", Permission));
                                sqlcmdM.Parameters.Add(new SqlParameter("@Status", Status));
                                sqlcmdM.Parameters.Add(new SqlParameter("@editSystemDate", editSystemDate));
                                sqlcmdM.Parameters.Add(new SqlParameter("@editSystemTime", editSystemTime));

                                sqlcmdM.ExecuteNonQuery();
                            }
                            TransactionM.Commit();
                        }
                        catch
                        {
                            TransactionM.Rollback();
                            throw;
                        }
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    throw;
                }
                finally
                {
                    dbconM.Close();
                }
            }
        }

        /// <summary>
        /// Renames the TM_CUSTOMER row for customerID and stamps EDITBY, EDITDATE and EDITTIME. An
        /// unknown customerID updates no row and the call still commits without error.
        /// </summary>
        public static void updateCustomer(string dbconLocal, string customerID, string CustomerName, string userName, string editSystemDate, string editSystemTime)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            DataTable modt = new DataTable("MoniData");
            using (dbconM = new SqlConnection(dbconLocal))
            {
                try
                {
                    dbconM.Open();
                    using (SqlTransaction TransactionM = dbconM.BeginTransaction())
                    {
                        try
                        {
                            using (SqlCommand command = new SqlCommand() { Connection = dbconM, Transaction = TransactionM })
                            {
                                sqlcmdM = command;

                                sqlcmdM.CommandText = @"UPDATE TM_CUSTOMER set CUSTOMER=@CustomerName, EDITBY=@userName 
                                                        , EDITDATE=@editSystemDate, EDITTIME=@editSystemTime 
                                                        WHERE CUSTOMERID=@customerID ;";
                                sqlcmdM.Parameters.Add(new SqlParameter("@customerID", customerID));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CustomerName", CustomerName));
                                sqlcmdM.Parameters.Add(new SqlParameter("@userName", userName));
                                sqlcmdM.Parameters.Add(new SqlParameter("@editSystemDate", editSystemDate));
                                sqlcmdM.Parameters.Add(new SqlParameter("@editSystemTime", editSystemTime));

                                sqlcmdM.ExecuteNonQuery();
                            }
                            TransactionM.Commit();
                        }
                        catch
                        {
                            TransactionM.Rollback();
                            throw;
                        }
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    throw;
                }
                finally
                {
                    dbconM.Close();
                }
            }
        }

        /// <summary>
        /// Sets the status column REMARK3 of kanban header rows in TT_KANBAN_H. The status chooses
        /// which rows: "Printed" targets the header with the given SERIAL, and "Finish" targets
        /// every header whose FRMQRKANBAN equals kanban. In both cases rows marked 'Cancel' are
        /// left alone, and so are rows whose REMARK3 is NULL, because NULL &lt;&gt; 'Cancel' is not
        /// true in SQL.
        /// </summary>
        public static void updateFinishKanban(string dbconLocal, string status, string SERIAL, string userName, string editSystemDate, string editSystemTime, string kanban)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            DataTable modt = new DataTable("MoniData");
            using (dbconM = new SqlConnection(dbconLocal))
            {
                try
                {
                    dbconM.Open();
                    using (SqlTransaction TransactionM = dbconM.BeginTransaction())
                    {
                        try
                        {
                            using (SqlCommand command = new SqlCommand() { Connection = dbconM, Transaction = TransactionM })
                            {
                                sqlcmdM = command;

                                // The comparison is exact and case-sensitive, so "printed" matches
                                // neither branch. Any other status leaves CommandText empty.
                                // ExecuteNonQuery then throws InvalidOperationException, which
                                // rolls back and reaches the caller through the outer rethrow.
                                if (status == "Printed")
                                {
                                    // Only the header with this SERIAL is touched, and the kanban
                                    // argument plays no part in this branch.
                                    sqlcmdM.CommandText = @"UPDATE  TT_KANBAN_H set REMARK3=@status, EDITBY=@userName 
                                                        , EDITDATE=@editSystemDate, EDITTIME=@editSystemTime 
                                                        WHERE SERIAL=@SERIAL and REMARK3 <> 'Cancel';";
                                    sqlcmdM.Parameters.Add(new SqlParameter("@status", status));
                                    sqlcmdM.Parameters.Add(new SqlParameter("@SERIAL", SERIAL));
                                    sqlcmdM.Parameters.Add(new SqlParameter("@userName", userName));
                                    sqlcmdM.Parameters.Add(new SqlParameter("@editSystemDate", editSystemDate));
                                    sqlcmdM.Parameters.Add(new SqlParameter("@editSystemTime", editSystemTime));
                                }
                                else if (status == "Finish")
                                {
                                    // Every header of the kanban whose REMARK3 is non-null and not
                                    // 'Cancel' becomes 'Finish' at once, whatever status it had
                                    // before, hold statuses included. SERIAL is ignored in this
                                    // branch.
                                    sqlcmdM.CommandText = @"UPDATE  TT_KANBAN_H set REMARK3=@status, EDITBY=@userName 
                                                        , EDITDATE=@editSystemDate, EDITTIME=@editSystemTime 
                                                        WHERE FRMQRKANBAN=@kanban and REMARK3 <> 'Cancel';";
                                    sqlcmdM.Parameters.Add(new SqlParameter("@status", status));
                                    sqlcmdM.Parameters.Add(new SqlParameter("@kanban", kanban));
                                    sqlcmdM.Parameters.Add(new SqlParameter("@userName", userName));
                                    sqlcmdM.Parameters.Add(new SqlParameter("@editSystemDate", editSystemDate));
                                    sqlcmdM.Parameters.Add(new SqlParameter("@editSystemTime", editSystemTime));
                                }

                                sqlcmdM.ExecuteNonQuery();
                            }
                            TransactionM.Commit();
                        }
                        catch
                        {
                            TransactionM.Rollback();
                            throw;
                        }
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    throw;
                }
                finally
                {
                    dbconM.Close();
                }
            }
        }

        /// <summary>
        /// Sets REMARK3 and the edit stamp on the headers whose KBHROWID equals rowID. There is no
        /// status guard, so a row in any state, 'Cancel' included, is overwritten with the given
        /// status.
        /// </summary>
        public static void updateCancelKanban(string dbconLocal, string status, int rowID, string userName, string editSystemDate, string editSystemTime)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            DataTable modt = new DataTable("MoniData");
            using (dbconM = new SqlConnection(dbconLocal))
            {
                try
                {
                    dbconM.Open();
                    using (SqlTransaction TransactionM = dbconM.BeginTransaction())
                    {
                        try
                        {
                            using (SqlCommand command = new SqlCommand() { Connection = dbconM, Transaction = TransactionM })
                            {
                                sqlcmdM = command;

                                sqlcmdM.CommandText = @"UPDATE  TT_KANBAN_H set REMARK3=@status, EDITBY=@userName 
                                                        , EDITDATE=@editSystemDate, EDITTIME=@editSystemTime 
                                                        WHERE KBHROWID=@rowID ;";
                                sqlcmdM.Parameters.Add(new SqlParameter("@status", status));
                                sqlcmdM.Parameters.Add(new SqlParameter("@rowID", rowID));
                                sqlcmdM.Parameters.Add(new SqlParameter("@userName", userName));
                                sqlcmdM.Parameters.Add(new SqlParameter("@editSystemDate", editSystemDate));
                                sqlcmdM.Parameters.Add(new SqlParameter("@editSystemTime", editSystemTime));

                                sqlcmdM.ExecuteNonQuery();
                            }
                            TransactionM.Commit();
                        }
                        catch
                        {
                            TransactionM.Rollback();
                            throw;
                        }
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    throw;
                }
                finally
                {
                    dbconM.Close();
                }
            }
        }

        /// <summary>
        /// Same update as updateCancelKanban but keyed on SERIAL. strMaxSerial must equal the whole
        /// stored SERIAL. The MaxSerial column from GetDataFromTBserial holds only characters 4 to
        /// 17 of a serial, not the full value.
        /// </summary>
        public static void updateCancelKanbanPacking(string dbconLocal, string status, string strMaxSerial, string userName, string editSystemDate, string editSystemTime)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            DataTable modt = new DataTable("MoniData");
            using (dbconM = new SqlConnection(dbconLocal))
            {
                try
                {
                    dbconM.Open();
                    using (SqlTransaction TransactionM = dbconM.BeginTransaction())
                    {
                        try
                        {
                            using (SqlCommand command = new SqlCommand() { Connection = dbconM, Transaction = TransactionM })
                            {
                                sqlcmdM = command;

                                sqlcmdM.CommandText = @"UPDATE  TT_KANBAN_H set REMARK3=@status, EDITBY=@userName 
                                                        , EDITDATE=@editSystemDate, EDITTIME=@editSystemTime 
                                                        WHERE SERIAL=@strMaxSerial ;";
                                sqlcmdM.Parameters.Add(new SqlParameter("@status", status));
                                sqlcmdM.Parameters.Add(new SqlParameter("@strMaxSerial", strMaxSerial));
                                sqlcmdM.Parameters.Add(new SqlParameter("@userName", userName));
                                sqlcmdM.Parameters.Add(new SqlParameter("@editSystemDate", editSystemDate));
                                sqlcmdM.Parameters.Add(new SqlParameter("@editSystemTime", editSystemTime));

                                sqlcmdM.ExecuteNonQuery();
                            }
                            TransactionM.Commit();
                        }
                        catch
                        {
                            TransactionM.Rollback();
                            throw;
                        }
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    throw;
                }
                finally
                {
                    dbconM.Close();
                }
            }
        }

        /// <summary>
        /// Moves one kanban's headers from statusFirst to status as a conditional transition: only
        /// rows currently in statusFirst change, and rows in any other state stay as they are. For
        /// example, statusFirst 'Packing' with status 'HoldPacking' changes only that kanban's rows
        /// now in 'Packing'. Running it a second time finds no rows left in statusFirst and changes
        /// nothing.
        /// </summary>
        public static void updatePackingHoldKanban(string dbconLocal, string status, string userName, string editSystemDate, string editSystemTime, string statusFirst, string kanban)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            DataTable modt = new DataTable("MoniData");
            using (dbconM = new SqlConnection(dbconLocal))
            {
                try
                {
                    dbconM.Open();
                    using (SqlTransaction TransactionM = dbconM.BeginTransaction())
                    {
                        try
                        {
                            using (SqlCommand command = new SqlCommand() { Connection = dbconM, Transaction = TransactionM })
                            {
                                sqlcmdM = command;


                                sqlcmdM.CommandText = @"UPDATE  TT_KANBAN_H set REMARK3=@status, EDITBY=@userName 
                                                        , EDITDATE=@editSystemDate, EDITTIME=@editSystemTime 
                                                        WHERE REMARK3=@statusFirst and FRMQRKANBAN = @kanban ;";
                                sqlcmdM.Parameters.Add(new SqlParameter("@status", status));
                                sqlcmdM.Parameters.Add(new SqlParameter("@userName", userName));
                                sqlcmdM.Parameters.Add(new SqlParameter("@editSystemDate", editSystemDate));
                                sqlcmdM.Parameters.Add(new SqlParameter("@editSystemTime", editSystemTime));
                                sqlcmdM.Parameters.Add(new SqlParameter("@statusFirst", statusFirst));
                                // A null kanban becomes an empty string, so it matches headers
                                // whose FRMQRKANBAN is empty. A parameter whose value is null
                                // would count as not supplied, and SqlClient would reject the
                                // command. The other string parameters here have no such
                                // substitution.
                                sqlcmdM.Parameters.Add(new SqlParameter("@kanban", kanban ?? string.Empty));

                                sqlcmdM.ExecuteNonQuery();
                            }
                            TransactionM.Commit();
                        }
                        catch
                        {
                            TransactionM.Rollback();
                            throw;
                        }
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    throw;
                }
                finally
                {
                    dbconM.Close();
                }
            }
        }

        /// <summary>
        /// Updates the line rows in TT_KANBAN_L belonging to header rowID. Lines marked 'NG' and
        /// lines with a NULL REMARK3 are skipped, so those keep their status when the rest of the
        /// header's lines are changed.
        /// </summary>
        public static void updateCancelQRScan(string dbconLocal, string status, int rowID, string userName, string editSystemDate, string editSystemTime)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            DataTable modt = new DataTable("MoniData");
            using (dbconM = new SqlConnection(dbconLocal))
            {
                try
                {
                    dbconM.Open();
                    using (SqlTransaction TransactionM = dbconM.BeginTransaction())
                    {
                        try
                        {
                            using (SqlCommand command = new SqlCommand() { Connection = dbconM, Transaction = TransactionM })
                            {
                                sqlcmdM = command;

                                sqlcmdM.CommandText = @"UPDATE  TT_KANBAN_L set REMARK3=@status, EDITBY=@userName 
                                                        , EDITDATE=@editSystemDate, EDITTIME=@editSystemTime 
                                                        WHERE KBHROWID=@rowID and REMARK3 <> 'NG';";
                                sqlcmdM.Parameters.Add(new SqlParameter("@status", status));
                                sqlcmdM.Parameters.Add(new SqlParameter("@rowID", rowID));
                                sqlcmdM.Parameters.Add(new SqlParameter("@userName", userName));
                                sqlcmdM.Parameters.Add(new SqlParameter("@editSystemDate", editSystemDate));
                                sqlcmdM.Parameters.Add(new SqlParameter("@editSystemTime", editSystemTime));

                                sqlcmdM.ExecuteNonQuery();
                            }
                            TransactionM.Commit();
                        }
                        catch
                        {
                            TransactionM.Rollback();
                            throw;
                        }
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    throw;
                }
                finally
                {
                    dbconM.Close();
                }
            }
        }

        /// <summary>
        /// Per-serial form of updateCancelQRScan: it targets lines whose QRSERIAL equals
        /// QRScanSerial and again leaves 'NG' lines and NULL-status lines unchanged.
        /// </summary>
        public static void updateCancelQRScanSerial(string dbconLocal, string status, string QRScanSerial, string userName, string editSystemDate, string editSystemTime)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            DataTable modt = new DataTable("MoniData");
            using (dbconM = new SqlConnection(dbconLocal))
            {
                try
                {
                    dbconM.Open();
                    using (SqlTransaction TransactionM = dbconM.BeginTransaction())
                    {
                        try
                        {
                            using (SqlCommand command = new SqlCommand() { Connection = dbconM, Transaction = TransactionM })
                            {
                                sqlcmdM = command;

                                sqlcmdM.CommandText = @"UPDATE  TT_KANBAN_L set REMARK3=@status, EDITBY=@userName 
                                                        , EDITDATE=@editSystemDate, EDITTIME=@editSystemTime 
                                                        WHERE QRSERIAL=@QRScanSerial and REMARK3 <> 'NG';";
                                sqlcmdM.Parameters.Add(new SqlParameter("@status", status));
                                sqlcmdM.Parameters.Add(new SqlParameter("@QRScanSerial", QRScanSerial));
                                sqlcmdM.Parameters.Add(new SqlParameter("@userName", userName));
                                sqlcmdM.Parameters.Add(new SqlParameter("@editSystemDate", editSystemDate));
                                sqlcmdM.Parameters.Add(new SqlParameter("@editSystemTime", editSystemTime));

                                sqlcmdM.ExecuteNonQuery();
                            }
                            TransactionM.Commit();
                        }
                        catch
                        {
                            TransactionM.Rollback();
                            throw;
                        }
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    throw;
                }
                finally
                {
                    dbconM.Close();
                }
            }
        }

        /// <summary>
        /// Sets the status on every line with the given QRSERIAL without any status guard. Unlike
        /// the two methods above, 'NG' and 'Cancel' lines are overwritten too.
        /// </summary>
        public static void updateHoldQRScan(string dbconLocal, string status, string serialSelect, string userName, string editSystemDate, string editSystemTime)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            DataTable modt = new DataTable("MoniData");
            using (dbconM = new SqlConnection(dbconLocal))
            {
                try
                {
                    dbconM.Open();
                    using (SqlTransaction TransactionM = dbconM.BeginTransaction())
                    {
                        try
                        {
                            using (SqlCommand command = new SqlCommand() { Connection = dbconM, Transaction = TransactionM })
                            {
                                sqlcmdM = command;

                                sqlcmdM.CommandText = @"UPDATE  TT_KANBAN_L set REMARK3=@status, EDITBY=@userName 
                                                        , EDITDATE=@editSystemDate, EDITTIME=@editSystemTime 
                                                        WHERE QRSERIAL=@serialSelect ;";
                                sqlcmdM.Parameters.Add(new SqlParameter("@status", status));
                                sqlcmdM.Parameters.Add(new SqlParameter("@serialSelect", serialSelect));
                                sqlcmdM.Parameters.Add(new SqlParameter("@userName", userName));
                                sqlcmdM.Parameters.Add(new SqlParameter("@editSystemDate", editSystemDate));
                                sqlcmdM.Parameters.Add(new SqlParameter("@editSystemTime", editSystemTime));

                                sqlcmdM.ExecuteNonQuery();
                            }
                            TransactionM.Commit();
                        }
                        catch
                        {
                            TransactionM.Rollback();
                            throw;
                        }
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    throw;
                }
                finally
                {
                    dbconM.Close();
                }
            }
        }


        /// <summary>
        /// Moves the lines of header id from statusFirst to status; lines in any other state,
        /// including NULL, stay as they are. It is the line-level counterpart of
        /// updatePackingHoldKanban.
        /// </summary>
        public static void updatePackingHoldQRScan(string dbconLocal, string status, string userName, string editSystemDate, string editSystemTime, string statusFirst, int id)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            DataTable modt = new DataTable("MoniData");
            using (dbconM = new SqlConnection(dbconLocal))
            {
                try
                {
                    dbconM.Open();
                    using (SqlTransaction TransactionM = dbconM.BeginTransaction())
                    {
                        try
                        {
                            using (SqlCommand command = new SqlCommand() { Connection = dbconM, Transaction = TransactionM })
                            {
                                sqlcmdM = command;

                                // The int id is turned into text and placed in the SQL, so for id
                                // 42 the clause ends KBHROWID = 42. The status, user and date
                                // values are still bound as parameters.
                                sqlcmdM.CommandText = @"UPDATE  TT_KANBAN_L set REMARK3=@status, EDITBY=@userName 
                                                        , EDITDATE=@editSystemDate, EDITTIME=@editSystemTime 
                                                        WHERE REMARK3=@statusFirst and KBHROWID = " + id.ToString() + " ;";
                                sqlcmdM.Parameters.Add(new SqlParameter("@status", status));
                                sqlcmdM.Parameters.Add(new SqlParameter("@userName", userName));
                                sqlcmdM.Parameters.Add(new SqlParameter("@editSystemDate", editSystemDate));
                                sqlcmdM.Parameters.Add(new SqlParameter("@editSystemTime", editSystemTime));
                                sqlcmdM.Parameters.Add(new SqlParameter("@statusFirst", statusFirst));

                                sqlcmdM.ExecuteNonQuery();
                            }
                            TransactionM.Commit();
                        }
                        catch
                        {
                            TransactionM.Rollback();
                            throw;
                        }
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    throw;
                }
                finally
                {
                    dbconM.Close();
                }
            }
        }



        /// <summary>
        /// Deletes the part master row and its files row in one transaction, so either both go or,
        /// on any failure, neither does. Both statements use the same ROWID/PART_NUM pair, which
        /// links TM_PARTS.ROWID to TM_PARTS_FILES.MPROWID.
        /// </summary>
        public static void deletePart(string dbconLocal, int ROWID, string PartNO)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            DataTable modt = new DataTable("MoniData");
            using (dbconM = new SqlConnection(dbconLocal))
            {
                try
                {
                    dbconM.Open();
                    using (SqlTransaction TransactionM = dbconM.BeginTransaction())
                    {
                        try
                        {
                            using (SqlCommand command = new SqlCommand() { Connection = dbconM, Transaction = TransactionM })
                            {
                                sqlcmdM = command;

                                sqlcmdM.CommandText = @"delete from TM_PARTS WHERE ROWID=@ROWID and PART_NUM=@PartNO;";
                                sqlcmdM.Parameters.Add(new SqlParameter("@ROWID", ROWID));
                                sqlcmdM.Parameters.Add(new SqlParameter("@PartNO", PartNO));

                                // The delete runs before the files delete, but because both share
                                // the transaction their order does not change the committed
                                // result.
                                sqlcmdM.ExecuteNonQuery();
                            }

                            using (SqlCommand command = new SqlCommand() { Connection = dbconM, Transaction = TransactionM })
                            {
                                sqlcmdM = command;

                                // A part without a files row is not an error: a DELETE that
                                // matches nothing affects zero rows, and the transaction still
                                // commits the first delete.
                                sqlcmdM.CommandText = @"delete from TM_PARTS_FILES WHERE MPROWID=@ROWID and PART_NUM=@PartNO;";
                                sqlcmdM.Parameters.Add(new SqlParameter("@ROWID", ROWID));
                                sqlcmdM.Parameters.Add(new SqlParameter("@PartNO", PartNO));

                                sqlcmdM.ExecuteNonQuery();
                            }

                            TransactionM.Commit();
                        }
                        catch
                        {
                            TransactionM.Rollback();
                            throw;
                        }
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    throw;
                }
                finally
                {
                    dbconM.Close();
                }
            }
        }

        /// <summary>
        /// Removes TM_USER rows whose USERID equals userID. A null userID leaves the parameter
        /// without a value, so SqlClient rejects the command; that rolls back and rethrows to the
        /// caller.
        /// </summary>
        public static void deleteUser(string dbconLocal, string userID)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            DataTable modt = new DataTable("MoniData");
            using (dbconM = new SqlConnection(dbconLocal))
            {
                try
                {
                    dbconM.Open();
                    using (SqlTransaction TransactionM = dbconM.BeginTransaction())
                    {
                        try
                        {
                            using (SqlCommand command = new SqlCommand() { Connection = dbconM, Transaction = TransactionM })
                            {
                                sqlcmdM = command;

                                sqlcmdM.CommandText = @"delete from TM_USER WHERE USERID=@userID ;";
                                sqlcmdM.Parameters.Add(new SqlParameter("@userID", userID));

                                sqlcmdM.ExecuteNonQuery();
                            }
                            TransactionM.Commit();
                        }
                        catch
                        {
                            TransactionM.Rollback();
                            throw;
                        }
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    throw;
                }
                finally
                {
                    dbconM.Close();
                }
            }
        }

        /// <summary>
        /// Removes the customer by CUSTOMERID only. Parts in TM_PARTS that carry this CUSTOMERID
        /// stay in place, because this method touches no other table.
        /// </summary>
        public static void deleteCustomer(string dbconLocal, string customerID)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            DataTable modt = new DataTable("MoniData");
            using (dbconM = new SqlConnection(dbconLocal))
            {
                try
                {
                    dbconM.Open();
                    using (SqlTransaction TransactionM = dbconM.BeginTransaction())
                    {
                        try
                        {
                            using (SqlCommand command = new SqlCommand() { Connection = dbconM, Transaction = TransactionM })
                            {
                                sqlcmdM = command;

                                sqlcmdM.CommandText = @"delete from TM_CUSTOMER WHERE CUSTOMERID=@customerID ;";
                                sqlcmdM.Parameters.Add(new SqlParameter("@customerID", customerID));

                                sqlcmdM.ExecuteNonQuery();
                            }
                            TransactionM.Commit();
                        }
                        catch
                        {
                            TransactionM.Rollback();
                            throw;
                        }
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    throw;
                }
                finally
                {
                    dbconM.Close();
                }
            }
        }

        /// <summary>
        /// Adds one TM_PARTS row with ENABLE fixed to "Y" and both the creation and edit stamps
        /// taken from the caller. The photo row in TM_PARTS_FILES is separate: insertPartFile adds
        /// it keyed by the part's ROWID, which this method neither sets nor returns.
        /// GetDataFromTBSelectMaxID reads the highest ROWID in a table.
        /// </summary>
        public static void insertPart(string dbconLocal, string PartID, string Model, string ModelCode, string PartName, string CustomerPartName, string PartNO, string CustomerPartNO, 
            string addUserName, string addSystemDate, string addSystemTime, string editUserName, string editSystemDate, string editSystemTime, int QTY, int CircleTime, int DryLifeTime, int WetLifeTime, 
            int QRLength, string CUSTOMERID, string Location, int ModelStart, int ModelLength, int DateStart, int DateLength, string Packaging, string SIDE, string Type, string Wet, string Detail)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            DataTable modt = new DataTable("MoniData");
            using (dbconM = new SqlConnection(dbconLocal))
            {
                try
                {
                    dbconM.Open();
                    using (SqlTransaction TransactionM = dbconM.BeginTransaction())
                    {
                        try
                        {
                            using (SqlCommand command = new SqlCommand() { Connection = dbconM, Transaction = TransactionM })
                            {
                                sqlcmdM = command;

                                // The column list and VALUES list pair up by position. REMARK1
                                // takes @Location, REMARK2 @Packaging, REMARK3 @ModelStart,
                                // REMARK4 @ModelLength, NUMBER1 @DateStart, NUMBER2 @DateLength,
                                // and REMARK5 (last in the list) @Detail, the same mapping as
                                // updatePart. A new column must go in the same position in both
                                // lists.
                                sqlcmdM.CommandText = @"INSERT INTO TM_PARTS (PARTID, MODEL, MODEL_CODE, PART_NAME, CUST_PART_NAME, PART_NUM, CUST_PART_NUM, QPACK,
                                                        CTIME, DRYTIME, WETTIME, QRLEN, CUSTOMERID, ENABLE, CREATEBY, CREATEDATE, CREATETIME, EDITBY, EDITDATE, EDITTIME
                                                        , REMARK1,REMARK2,REMARK3, REMARK4, NUMBER1, NUMBER2, SIDE, TYPE, WET_TYPE, REMARK5) 
                                                        VALUES (@PartID,@Model,@ModelCode,@PartName,@CustomerPartName,@PartNO,@CustomerPartNO,@QTY,@CircleTime
                                                        ,@DryLifeTime,@WetLifeTime,@QRLength,@CUSTOMERID, @ENABLE, @addUserName, @addSystemDate, @addSystemTime
                                                        ,@editUserName,@editSystemDate,@editSystemTime
                                                        ,@Location,@Packaging,@ModelStart,@ModelLength,@DateStart,@DateLength, @SIDE, @Type, @Wet, @Detail)";
                                sqlcmdM.Parameters.Add(new SqlParameter("@PartNO", PartNO));
                                sqlcmdM.Parameters.Add(new SqlParameter("@PartID", PartID));
                                sqlcmdM.Parameters.Add(new SqlParameter("@Model", Model));
                                sqlcmdM.Parameters.Add(new SqlParameter("@ModelCode", ModelCode));
                                sqlcmdM.Parameters.Add(new SqlParameter("@PartName", PartName));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CustomerPartName", CustomerPartName));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CustomerPartNO", CustomerPartNO));
                                sqlcmdM.Parameters.Add(new SqlParameter("@QTY", QTY));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CircleTime", CircleTime));
                                sqlcmdM.Parameters.Add(new SqlParameter("@DryLifeTime", DryLifeTime));
                                sqlcmdM.Parameters.Add(new SqlParameter("@WetLifeTime", WetLifeTime));
                                sqlcmdM.Parameters.Add(new SqlParameter("@QRLength", QRLength));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CUSTOMERID", CUSTOMERID));
                                // ENABLE is always "Y" for a new part, so callers cannot create a
                                // disabled part through this method.
                                sqlcmdM.Parameters.Add(new SqlParameter("@ENABLE", "Y"));
                                sqlcmdM.Parameters.Add(new SqlParameter("@addUserName", addUserName));
                                sqlcmdM.Parameters.Add(new SqlParameter("@addSystemDate", addSystemDate));
                                sqlcmdM.Parameters.Add(new SqlParameter("@addSystemTime", addSystemTime));
                                sqlcmdM.Parameters.Add(new SqlParameter("@editUserName", editUserName));
                                sqlcmdM.Parameters.Add(new SqlParameter("@editSystemDate", editSystemDate));
                                sqlcmdM.Parameters.Add(new SqlParameter("@editSystemTime", editSystemTime));
                                sqlcmdM.Parameters.Add(new SqlParameter("@Location", Location));
                                sqlcmdM.Parameters.Add(new SqlParameter("@Packaging", Packaging));
                                sqlcmdM.Parameters.Add(new SqlParameter("@ModelStart", ModelStart));
                                sqlcmdM.Parameters.Add(new SqlParameter("@ModelLength", ModelLength));
                                sqlcmdM.Parameters.Add(new SqlParameter("@DateStart", DateStart));
                                sqlcmdM.Parameters.Add(new SqlParameter("@DateLength", DateLength));
                                sqlcmdM.Parameters.Add(new SqlParameter("@SIDE", SIDE));
                                sqlcmdM.Parameters.Add(new SqlParameter("@Type", Type));
                                sqlcmdM.Parameters.Add(new SqlParameter("@Wet", Wet));
                                sqlcmdM.Parameters.Add(new SqlParameter("@Detail", Detail));

                                sqlcmdM.ExecuteNonQuery();
                            }
                            TransactionM.Commit();
                        }
                        catch
                        {
                            TransactionM.Rollback();
                            throw;
                        }
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    throw;
                }
                finally
                {
                    dbconM.Close();
                }
            }
        }

        /// <summary>
        /// Appends one TB_HISTORY_LOG row holding part identifiers, QPACK, WEIGHT, UNIT, the
        /// STARTDATE and ENDDATE strings, DIFF, the create stamp, STATUS, LOGMSG, LOGSTAGE,
        /// COMNAME, REMARK and PART_SERIAL. GetDataFromTBHistoryNGSelect reads rows whose STATUS
        /// starts with 'NG' from the table it is given.
        /// </summary>
        public static void insertHistoryLog(string dbconLocal, string MASTERTEXT, string PART_NUM, string PART_ID, string CUST_PART_NUM, string PART_NAME, int QPACK, int WEIGHT, string UNIT,
            string STARTDATE, string ENDDATE, double DIFF, string CREATEBY, string CREATEDATE, string CREATETIME, string STATUS, string LOGMSG, string LOGSTAGE, string COMNAME, string REMARK, string PART_SERIAL)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            DataTable modt = new DataTable("MoniData");
            using (dbconM = new SqlConnection(dbconLocal))
            {
                try
                {
                    dbconM.Open();
                    using (SqlTransaction TransactionM = dbconM.BeginTransaction())
                    {
                        try
                        {
                            using (SqlCommand command = new SqlCommand() { Connection = dbconM, Transaction = TransactionM })
                            {
                                sqlcmdM = command;

                                sqlcmdM.CommandText = @"INSERT INTO TB_HISTORY_LOG (MASTERTEXT, PART_NUM, PART_ID, 
                                                        CUST_PART_NUM, PART_NAME, QPACK, WEIGHT, UNIT, STARTDATE, 
                                                        ENDDATE, DIFF, CREATEBY, CREATEDATE, CREATETIME, STATUS, 
                                                        LOGMSG, LOGSTAGE, COMNAME, REMARK, PART_SERIAL) 
                                                        VALUES (@MASTERTEXT,@PART_NUM,@PART_ID,@CUST_PART_NUM,@PART_NAME
                                                        ,@QPACK,@WEIGHT,@UNIT,@STARTDATE
                                                        ,@ENDDATE,@DIFF,@CREATEBY,@CREATEDATE, @CREATETIME, @STATUS
                                                        , @LOGMSG, @LOGSTAGE,@COMNAME,@REMARK,@PART_SERIAL)";
                                sqlcmdM.Parameters.Add(new SqlParameter("@MASTERTEXT", MASTERTEXT));
                                sqlcmdM.Parameters.Add(new SqlParameter("@PART_NUM", PART_NUM));
                                sqlcmdM.Parameters.Add(new SqlParameter("@PART_ID", PART_ID));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CUST_PART_NUM", CUST_PART_NUM));
                                sqlcmdM.Parameters.Add(new SqlParameter("@PART_NAME", PART_NAME));
                                sqlcmdM.Parameters.Add(new SqlParameter("@QPACK", QPACK));
                                sqlcmdM.Parameters.Add(new SqlParameter("@WEIGHT", WEIGHT));
                                sqlcmdM.Parameters.Add(new SqlParameter("@UNIT", UNIT));
                                sqlcmdM.Parameters.Add(new SqlParameter("@STARTDATE", STARTDATE));
                                sqlcmdM.Parameters.Add(new SqlParameter("@ENDDATE", ENDDATE));
                                // DIFF is a double, so SqlClient infers a float parameter; QPACK
                                // and WEIGHT are ints and go as int parameters.
                                sqlcmdM.Parameters.Add(new SqlParameter("@DIFF", DIFF));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CREATEBY", CREATEBY));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CREATEDATE", CREATEDATE));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CREATETIME", CREATETIME));
                                sqlcmdM.Parameters.Add(new SqlParameter("@STATUS", STATUS));
                                sqlcmdM.Parameters.Add(new SqlParameter("@LOGMSG", LOGMSG));
                                sqlcmdM.Parameters.Add(new SqlParameter("@LOGSTAGE", LOGSTAGE));
                                sqlcmdM.Parameters.Add(new SqlParameter("@COMNAME", COMNAME));
                                sqlcmdM.Parameters.Add(new SqlParameter("@REMARK", REMARK));
                                sqlcmdM.Parameters.Add(new SqlParameter("@PART_SERIAL", PART_SERIAL));

                                sqlcmdM.ExecuteNonQuery();
                            }
                            TransactionM.Commit();
                        }
                        catch
                        {
                            TransactionM.Rollback();
                            throw;
                        }
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    throw;
                }
                finally
                {
                    dbconM.Close();
                }
            }
        }

        /// <summary>
        /// Inserts one kanban header into TT_KANBAN_H with all 38 listed columns supplied by the
        /// caller. Nothing is defaulted here, so REMARK3, the status the update and select methods
        /// here read and write, starts as whatever the caller passes.
        /// </summary>
        public static void insertTT_KANBAN_H(string dbconLocal, string PART_NUM, string PART_NAME,
            string MODEL, string MODEL_CODE, string PART_ID, string CUST_ID, string CUST_PART_NUM, string CUST_PART_ID,
            string CUST_PART_NAME, string DESCRIPTION, string FRMLOCCODE, string CURLOCCODE, string NXTLOCCODE, 
            string SHELF_NUM, int QPACK, string UNIT, string SERIAL, string QRKANBAN, string FRMSERIAL,
            string FRMQRKANBAN, string KANBANTYPE, string PRINTBY, string PRINTDATE, string PRINTTIME,
            string ENABLE, string CREATEBY, string CREATEDATE, string CREATETIME, string EDITBY, string EDITDATE,
            string EDITTIME, string REMARK1, string REMARK2, string REMARK3, string REMARK4, string REMARK5, int NUMBER1, int NUMBER2)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            DataTable modt = new DataTable("MoniData");
            using (dbconM = new SqlConnection(dbconLocal))
            {
                try
                {
                    dbconM.Open();
                    using (SqlTransaction TransactionM = dbconM.BeginTransaction())
                    {
                        try
                        {
                            using (SqlCommand command = new SqlCommand() { Connection = dbconM, Transaction = TransactionM })
                            {
                                sqlcmdM = command;

                                // KBHROWID is not in the column list, so its value is left to the
                                // table. insertTT_KANBAN_L needs that value to link its lines, and
                                // GetDataFromTBSelectTT_KANBAN_HMaxID reads the highest KBHROWID.
                                sqlcmdM.CommandText = @"INSERT INTO TT_KANBAN_H ([PART_NUM]
                                                      ,[PART_NAME]
                                                      ,[MODEL]
                                                      ,[MODEL_CODE]
                                                      ,[PART_ID]
                                                      ,[CUST_ID]
                                                      ,[CUST_PART_NUM]
                                                      ,[CUST_PART_ID]
                                                      ,[CUST_PART_NAME]
                                                      ,[DESCRIPTION]
                                                      ,[FRMLOCCODE]
                                                      ,[CURLOCCODE]
                                                      ,[NXTLOCCODE]
                                                      ,[SHELF_NUM]
                                                      ,[QPACK]
                                                      ,[UNIT]
                                                      ,[SERIAL]
                                                      ,[QRKANBAN]
                                                      ,[FRMSERIAL]
                                                      ,[FRMQRKANBAN]
                                                      ,[KANBANTYPE]
                                                      ,[PRINTBY]
                                                      ,[PRINTDATE]
                                                      ,[PRINTTIME]
                                                      ,[ENABLE]
                                                      ,[CREATEBY]
                                                      ,[CREATEDATE]
                                                      ,[CREATETIME]
                                                      ,[EDITBY]
                                                      ,[EDITDATE]
                                                      ,[EDITTIME]
                                                      ,[REMARK1]
                                                      ,[REMARK2]
                                                      ,[REMARK3]
                                                      ,[REMARK4]
                                                      ,[REMARK5]
                                                      ,[NUMBER1]
                                                      ,[NUMBER2]) 
                                                        VALUES (@PART_NUM,@PART_NAME,@MODEL,@MODEL_CODE,@PART_ID
                                                        ,@CUST_ID,@CUST_PART_NUM,@CUST_PART_ID,@CUST_PART_NAME
                                                        ,@DESCRIPTION,@FRMLOCCODE,@CURLOCCODE,@NXTLOCCODE
                                                        ,@SHELF_NUM,@QPACK,@UNIT,@SERIAL,@QRKANBAN
                                                        ,@FRMSERIAL,@FRMQRKANBAN,@KANBANTYPE
                                                        ,@PRINTBY,@PRINTDATE,@PRINTTIME,@ENABLE
                                                        ,@CREATEBY,@CREATEDATE, @CREATETIME
                                                        ,@EDITBY,@EDITDATE,@EDITTIME
                                                        ,@REMARK1,@REMARK2,@REMARK3,@REMARK4,@REMARK5
                                                        ,@NUMBER1,@NUMBER2)";
                                sqlcmdM.Parameters.Add(new SqlParameter("@PART_NUM", PART_NUM));
                                sqlcmdM.Parameters.Add(new SqlParameter("@PART_NAME", PART_NAME));
                                sqlcmdM.Parameters.Add(new SqlParameter("@MODEL", MODEL));
                                sqlcmdM.Parameters.Add(new SqlParameter("@MODEL_CODE", MODEL_CODE));
                                sqlcmdM.Parameters.Add(new SqlParameter("@PART_ID", PART_ID));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CUST_ID", CUST_ID));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CUST_PART_NUM", CUST_PART_NUM));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CUST_PART_ID", CUST_PART_ID));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CUST_PART_NAME", CUST_PART_NAME));
                                sqlcmdM.Parameters.Add(new SqlParameter("@DESCRIPTION", DESCRIPTION));
                                sqlcmdM.Parameters.Add(new SqlParameter("@FRMLOCCODE", FRMLOCCODE));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CURLOCCODE", CURLOCCODE));
                                sqlcmdM.Parameters.Add(new SqlParameter("@NXTLOCCODE", NXTLOCCODE));
                                sqlcmdM.Parameters.Add(new SqlParameter("@SHELF_NUM", SHELF_NUM));
                                sqlcmdM.Parameters.Add(new SqlParameter("@QPACK", QPACK));
                                sqlcmdM.Parameters.Add(new SqlParameter("@UNIT", UNIT));
                                sqlcmdM.Parameters.Add(new SqlParameter("@SERIAL", SERIAL));
                                sqlcmdM.Parameters.Add(new SqlParameter("@QRKANBAN", QRKANBAN));
                                sqlcmdM.Parameters.Add(new SqlParameter("@FRMSERIAL", FRMSERIAL));
                                sqlcmdM.Parameters.Add(new SqlParameter("@FRMQRKANBAN", FRMQRKANBAN));
                                sqlcmdM.Parameters.Add(new SqlParameter("@KANBANTYPE", KANBANTYPE));
                                sqlcmdM.Parameters.Add(new SqlParameter("@PRINTBY", PRINTBY));
                                sqlcmdM.Parameters.Add(new SqlParameter("@PRINTDATE", PRINTDATE));
                                sqlcmdM.Parameters.Add(new SqlParameter("@PRINTTIME", PRINTTIME));
                                sqlcmdM.Parameters.Add(new SqlParameter("@ENABLE", ENABLE));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CREATEBY", CREATEBY));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CREATEDATE", CREATEDATE));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CREATETIME", CREATETIME));
                                sqlcmdM.Parameters.Add(new SqlParameter("@EDITBY", EDITBY));
                                sqlcmdM.Parameters.Add(new SqlParameter("@EDITDATE", EDITDATE));
                                sqlcmdM.Parameters.Add(new SqlParameter("@EDITTIME", EDITTIME));
                                sqlcmdM.Parameters.Add(new SqlParameter("@REMARK1", REMARK1));
                                sqlcmdM.Parameters.Add(new SqlParameter("@REMARK2", REMARK2));
                                sqlcmdM.Parameters.Add(new SqlParameter("@REMARK3", REMARK3));
                                sqlcmdM.Parameters.Add(new SqlParameter("@REMARK4", REMARK4));
                                sqlcmdM.Parameters.Add(new SqlParameter("@REMARK5", REMARK5));
                                sqlcmdM.Parameters.Add(new SqlParameter("@NUMBER1", NUMBER1));
                                sqlcmdM.Parameters.Add(new SqlParameter("@NUMBER2", NUMBER2));

                                sqlcmdM.ExecuteNonQuery();
                            }
                            // Each call commits only this header. Lines added afterwards through
                            // insertTT_KANBAN_L run in their own transactions, so the header stays
                            // even if a later line insert fails.
                            TransactionM.Commit();
                        }
                        catch
                        {
                            TransactionM.Rollback();
                            throw;
                        }
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    throw;
                }
                finally
                {
                    dbconM.Close();
                }
            }
        }

        /// <summary>
        /// Inserts one line into TT_KANBAN_L, linked to its header through KBHROWID. It has its own
        /// transaction, separate from the header insert, so a failure here leaves the already
        /// committed header without this line.
        /// </summary>
        public static void insertTT_KANBAN_L(string dbconLocal, int KBHROWID, string PART_NUM, string PART_NAME,
            string MODEL, string MODEL_CODE, string PART_ID, string DESCRIPTION, 
            string SERIAL, string QRSERIAL, long DRYTIME, string EXPIREDATE,
            string ENABLE, string CREATEBY, string CREATEDATE, string CREATETIME, string EDITBY, string EDITDATE,
            string EDITTIME, string REMARK1, string REMARK2, string REMARK3, string REMARK4, string REMARK5, int NUMBER1, int NUMBER2)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            DataTable modt = new DataTable("MoniData");
            using (dbconM = new SqlConnection(dbconLocal))
            {
                try
                {
                    dbconM.Open();
                    using (SqlTransaction TransactionM = dbconM.BeginTransaction())
                    {
                        try
                        {
                            using (SqlCommand command = new SqlCommand() { Connection = dbconM, Transaction = TransactionM })
                            {
                                sqlcmdM = command;

                                // The VALUES list follows the column list position by position,
                                // from @KBHROWID through @NUMBER2. A column added to one list has
                                // to be added to the other at the same place.
                                sqlcmdM.CommandText = @"INSERT INTO TT_KANBAN_L ([KBHROWID]
                                                      ,[PART_NUM]
                                                      ,[PART_NAME]
                                                      ,[MODEL]
                                                      ,[MODEL_CODE]
                                                      ,[PART_ID]
                                                      ,[DESCRIPTION]
                                                      ,[SERIAL]
                                                      ,[QRSERIAL]
                                                      ,[DRYTIME]
                                                      ,[EXPIREDATE]
                                                      ,[ENABLE]
                                                      ,[CREATEBY]
                                                      ,[CREATEDATE]
                                                      ,[CREATETIME]
                                                      ,[EDITBY]
                                                      ,[EDITDATE]
                                                      ,[EDITTIME]
                                                      ,[REMARK1]
                                                      ,[REMARK2]
                                                      ,[REMARK3]
                                                      ,[REMARK4]
                                                      ,[REMARK5]
                                                      ,[NUMBER1]
                                                      ,[NUMBER2]) 
                                                        VALUES (@KBHROWID,@PART_NUM,@PART_NAME,@MODEL,@MODEL_CODE,@PART_ID
                                                        ,@DESCRIPTION,@SERIAL,@QRSERIAL
                                                        ,@DRYTIME,@EXPIREDATE,@ENABLE                                                        
                                                        ,@CREATEBY,@CREATEDATE, @CREATETIME
                                                        ,@EDITBY,@EDITDATE,@EDITTIME
                                                        ,@REMARK1,@REMARK2,@REMARK3,@REMARK4,@REMARK5
                                                        ,@NUMBER1,@NUMBER2)";
                                sqlcmdM.Parameters.Add(new SqlParameter("@KBHROWID", KBHROWID));
                                sqlcmdM.Parameters.Add(new SqlParameter("@PART_NUM", PART_NUM));
                                sqlcmdM.Parameters.Add(new SqlParameter("@PART_NAME", PART_NAME));
                                sqlcmdM.Parameters.Add(new SqlParameter("@MODEL", MODEL));
                                sqlcmdM.Parameters.Add(new SqlParameter("@MODEL_CODE", MODEL_CODE));
                                sqlcmdM.Parameters.Add(new SqlParameter("@PART_ID", PART_ID));
                                sqlcmdM.Parameters.Add(new SqlParameter("@DESCRIPTION", DESCRIPTION));
                                sqlcmdM.Parameters.Add(new SqlParameter("@SERIAL", SERIAL));
                                sqlcmdM.Parameters.Add(new SqlParameter("@QRSERIAL", QRSERIAL));
                                // DRYTIME is a long here. The history report methods compare
                                // L.DRYTIME numerically against their int ProductStart and
                                // ProductTo bounds and show it as MFG DATE.
                                sqlcmdM.Parameters.Add(new SqlParameter("@DRYTIME", DRYTIME));
                                sqlcmdM.Parameters.Add(new SqlParameter("@EXPIREDATE", EXPIREDATE));
                                sqlcmdM.Parameters.Add(new SqlParameter("@ENABLE", ENABLE));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CREATEBY", CREATEBY));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CREATEDATE", CREATEDATE));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CREATETIME", CREATETIME));
                                sqlcmdM.Parameters.Add(new SqlParameter("@EDITBY", EDITBY));
                                sqlcmdM.Parameters.Add(new SqlParameter("@EDITDATE", EDITDATE));
                                sqlcmdM.Parameters.Add(new SqlParameter("@EDITTIME", EDITTIME));
                                sqlcmdM.Parameters.Add(new SqlParameter("@REMARK1", REMARK1));
                                sqlcmdM.Parameters.Add(new SqlParameter("@REMARK2", REMARK2));
                                sqlcmdM.Parameters.Add(new SqlParameter("@REMARK3", REMARK3));
                                sqlcmdM.Parameters.Add(new SqlParameter("@REMARK4", REMARK4));
                                sqlcmdM.Parameters.Add(new SqlParameter("@REMARK5", REMARK5));
                                sqlcmdM.Parameters.Add(new SqlParameter("@NUMBER1", NUMBER1));
                                sqlcmdM.Parameters.Add(new SqlParameter("@NUMBER2", NUMBER2));

                                sqlcmdM.ExecuteNonQuery();
                            }
                            TransactionM.Commit();
                        }
                        catch
                        {
                            TransactionM.Rollback();
                            throw;
                        }
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    throw;
                }
                finally
                {
                    dbconM.Close();
                }
            }
        }

        /// <summary>
        /// This overload takes the header parameter list, without KBHROWID, and its statement
        /// inserts into TT_KANBAN_H with exactly the columns of insertTT_KANBAN_H. Overload
        /// resolution chooses it by argument list, so any call shaped like a header insert ends up
        /// writing a header row.
        /// </summary>
        public static void insertTT_KANBAN_L(string dbconLocal, string PART_NUM, string PART_NAME,
            string MODEL, string MODEL_CODE, string PART_ID, string CUST_ID, string CUST_PART_NUM, string CUST_PART_ID,
            string CUST_PART_NAME, string DESCRIPTION, string FRMLOCCODE, string CURLOCCODE, string NXTLOCCODE,
            string SHELF_NUM, int QPACK, string UNIT, string SERIAL, string QRKANBAN, string FRMSERIAL,
            string FRMQRKANBAN, string KANBANTYPE, string PRINTBY, string PRINTDATE, string PRINTTIME,
            string ENABLE, string CREATEBY, string CREATEDATE, string CREATETIME, string EDITBY, string EDITDATE,
            string EDITTIME, string REMARK1, string REMARK2, string REMARK3, string REMARK4, string REMARK5, int NUMBER1, int NUMBER2)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            DataTable modt = new DataTable("MoniData");
            using (dbconM = new SqlConnection(dbconLocal))
            {
                try
                {
                    dbconM.Open();
                    using (SqlTransaction TransactionM = dbconM.BeginTransaction())
                    {
                        try
                        {
                            using (SqlCommand command = new SqlCommand() { Connection = dbconM, Transaction = TransactionM })
                            {
                                sqlcmdM = command;

                                sqlcmdM.CommandText = @"INSERT INTO TT_KANBAN_H ([PART_NUM]
                                                      ,[PART_NAME]
                                                      ,[MODEL]
                                                      ,[MODEL_CODE]
                                                      ,[PART_ID]
                                                      ,[CUST_ID]
                                                      ,[CUST_PART_NUM]
                                                      ,[CUST_PART_ID]
                                                      ,[CUST_PART_NAME]
                                                      ,[DESCRIPTION]
                                                      ,[FRMLOCCODE]
                                                      ,[CURLOCCODE]
                                                      ,[NXTLOCCODE]
                                                      ,[SHELF_NUM]
                                                      ,[QPACK]
                                                      ,[UNIT]
                                                      ,[SERIAL]
                                                      ,[QRKANBAN]
                                                      ,[FRMSERIAL]
                                                      ,[FRMQRKANBAN]
                                                      ,[KANBANTYPE]
                                                      ,[PRINTBY]
                                                      ,[PRINTDATE]
                                                      ,[PRINTTIME]
                                                      ,[ENABLE]
                                                      ,[CREATEBY]
                                                      ,[CREATEDATE]
                                                      ,[CREATETIME]
                                                      ,[EDITBY]
                                                      ,[EDITDATE]
                                                      ,[EDITTIME]
                                                      ,[REMARK1]
                                                      ,[REMARK2]
                                                      ,[REMARK3]
                                                      ,[REMARK4]
                                                      ,[REMARK5]
                                                      ,[NUMBER1]
                                                      ,[NUMBER2]) 
                                                        VALUES (@PART_NUM,@PART_NAME,@MODEL,@MODEL_CODE,@PART_ID
                                                        ,@CUST_ID,@CUST_PART_NUM,@CUST_PART_ID,@CUST_PART_NAME
                                                        ,@DESCRIPTION,@FRMLOCCODE,@CURLOCCODE,@NXTLOCCODE
                                                        ,@SHELF_NUM,@QPACK,@UNIT,@SERIAL,@QRKANBAN
                                                        ,@FRMSERIAL,@FRMQRKANBAN,@KANBANTYPE
                                                        ,@PRINTBY,@PRINTDATE,@PRINTTIME,@ENABLE
                                                        ,@CREATEBY,@CREATEDATE, @CREATETIME
                                                        ,@EDITBY,@EDITDATE,@EDITTIME
                                                        ,@REMARK1,@REMARK2,@REMARK3,@REMARK4,@REMARK5
                                                        ,@NUMBER1,@NUMBER2)";
                                sqlcmdM.Parameters.Add(new SqlParameter("@PART_NUM", PART_NUM));
                                sqlcmdM.Parameters.Add(new SqlParameter("@PART_NAME", PART_NAME));
                                sqlcmdM.Parameters.Add(new SqlParameter("@MODEL", MODEL));
                                sqlcmdM.Parameters.Add(new SqlParameter("@MODEL_CODE", MODEL_CODE));
                                sqlcmdM.Parameters.Add(new SqlParameter("@PART_ID", PART_ID));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CUST_ID", CUST_ID));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CUST_PART_NUM", CUST_PART_NUM));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CUST_PART_ID", CUST_PART_ID));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CUST_PART_NAME", CUST_PART_NAME));
                                sqlcmdM.Parameters.Add(new SqlParameter("@DESCRIPTION", DESCRIPTION));
                                sqlcmdM.Parameters.Add(new SqlParameter("@FRMLOCCODE", FRMLOCCODE));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CURLOCCODE", CURLOCCODE));
                                sqlcmdM.Parameters.Add(new SqlParameter("@NXTLOCCODE", NXTLOCCODE));
                                sqlcmdM.Parameters.Add(new SqlParameter("@SHELF_NUM", SHELF_NUM));
                                sqlcmdM.Parameters.Add(new SqlParameter("@QPACK", QPACK));
                                sqlcmdM.Parameters.Add(new SqlParameter("@UNIT", UNIT));
                                sqlcmdM.Parameters.Add(new SqlParameter("@SERIAL", SERIAL));
                                sqlcmdM.Parameters.Add(new SqlParameter("@QRKANBAN", QRKANBAN));
                                sqlcmdM.Parameters.Add(new SqlParameter("@FRMSERIAL", FRMSERIAL));
                                sqlcmdM.Parameters.Add(new SqlParameter("@FRMQRKANBAN", FRMQRKANBAN));
                                sqlcmdM.Parameters.Add(new SqlParameter("@KANBANTYPE", KANBANTYPE));
                                sqlcmdM.Parameters.Add(new SqlParameter("@PRINTBY", PRINTBY));
                                sqlcmdM.Parameters.Add(new SqlParameter("@PRINTDATE", PRINTDATE));
                                sqlcmdM.Parameters.Add(new SqlParameter("@PRINTTIME", PRINTTIME));
                                sqlcmdM.Parameters.Add(new SqlParameter("@ENABLE", ENABLE));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CREATEBY", CREATEBY));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CREATEDATE", CREATEDATE));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CREATETIME", CREATETIME));
                                sqlcmdM.Parameters.Add(new SqlParameter("@EDITBY", EDITBY));
                                sqlcmdM.Parameters.Add(new SqlParameter("@EDITDATE", EDITDATE));
                                sqlcmdM.Parameters.Add(new SqlParameter("@EDITTIME", EDITTIME));
                                sqlcmdM.Parameters.Add(new SqlParameter("@REMARK1", REMARK1));
                                sqlcmdM.Parameters.Add(new SqlParameter("@REMARK2", REMARK2));
                                sqlcmdM.Parameters.Add(new SqlParameter("@REMARK3", REMARK3));
                                sqlcmdM.Parameters.Add(new SqlParameter("@REMARK4", REMARK4));
                                sqlcmdM.Parameters.Add(new SqlParameter("@REMARK5", REMARK5));
                                sqlcmdM.Parameters.Add(new SqlParameter("@NUMBER1", NUMBER1));
                                sqlcmdM.Parameters.Add(new SqlParameter("@NUMBER2", NUMBER2));

                                sqlcmdM.ExecuteNonQuery();
                            }
                            TransactionM.Commit();
                        }
                        catch
                        {
                            TransactionM.Rollback();
                            throw;
                        }
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    throw;
                }
                finally
                {
                    dbconM.Close();
                }
            }
        }

        /// <summary>
        /// Adds a TM_USER row with ENABLE stored as "Y" or "N". CREATEBY and EDITBY are not
        /// written, unlike the customer and part inserts. GetDataFromTBSelectUser returns the
        /// USERID when it already exists, which lets a caller check before inserting.
        /// </summary>
        public static void insertUser(string dbconLocal, string userID, string Username, string Password, string Permission, bool Status, string addSystemDate, string addSystemTime, string editSystemDate, string editSystemTime)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            DataTable modt = new DataTable("MoniData");
            string sqlQc = string.Empty;
            using (dbconM = new SqlConnection(dbconLocal))
            {
                try
                {
                    dbconM.Open();
                    using (SqlTransaction TransactionM = dbconM.BeginTransaction())
                    {
                        try
                        {
                            using (SqlCommand command = new SqlCommand() { Connection = dbconM, Transaction = TransactionM })
                            {
                                sqlcmdM = command;

                                // Maps true to "Y" and false to "N". For example, Status false
                                // stores "N", which GetDataFromTBUserSelect then does not accept
                                // as enabled, since it matches only '1' or 'Y'.
                                if(Status)
                                {
                                    sqlQc = "Y";
                                }
                                else
                                {
                                    sqlQc = "N";
                                }

                                sqlcmdM.CommandText = @"INSERT INTO TM_USER (USERID, NAME, PASSWORD, PERMISSION, ENABLE, CREATEDATE, CREATETIME, EDITDATE, EDITTIME) 
                                                        VALUES (@userID,@Username,@Password,@Permission,@Status,@addSystemDate,@addSystemTime,@editSystemDate,@editSystemTime)";
                                sqlcmdM.Parameters.Add(new SqlParameter("@userID", userID));
                                sqlcmdM.Parameters.Add(new SqlParameter("@Username", Username));
                                sqlcmdM.Parameters.Add(new SqlParameter("@Password", Password));
                                sqlcmdM.Parameters.Add(new SqlParameter("@Permission", Permission));
                                // @Status is bound to the "Y"/"N" string, not to the bool, so this
                                // insert sends text while updateUser sends a bit for the same
                                // column.
                                sqlcmdM.Parameters.Add(new SqlParameter("@Status", sqlQc));
                                sqlcmdM.Parameters.Add(new SqlParameter("@addSystemDate", addSystemDate));
                                sqlcmdM.Parameters.Add(new SqlParameter("@addSystemTime", addSystemTime));
                                sqlcmdM.Parameters.Add(new SqlParameter("@editSystemDate", editSystemDate));
                                sqlcmdM.Parameters.Add(new SqlParameter("@editSystemTime", editSystemTime));

                                sqlcmdM.ExecuteNonQuery();
                            }
                            TransactionM.Commit();
                        }
                        catch
                        {
                            TransactionM.Rollback();
                            throw;
                        }
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    throw;
                }
                finally
                {
                    dbconM.Close();
                }
            }
        }

        /// <summary>
        /// Adds a TM_SETTING row with the same 42 values and edit stamp that updateSetting writes.
        /// Each call adds another row; updateSetting later overwrites all rows alike, and
        /// GetDataFromTBsetting returns them all.
        /// </summary>
        public static void insertSetting(string dbconLocal, int ModelNameX, int ModelNameY, int ModelNameFS, 
            int CustomerNameX, int CustomerNameY, int CustomerNameFS, int CustomerCodeX, int CustomerCodeY, int CustomerCodeFS, 
            int QtyX, int QtyY, int QtyFS, int UserNameX, int UserNameY, int UserNameFS, int SerialNoX, int SerialNoY, int SerialNoFS,
            int PartNoX, int PartNoY, int PartNoFS, int CustomerPartNoX, int CustomerPartNoY, int CustomerPartNoFS, int LocationX, int LocationY, int LocationFS,
            int SIDEX, int SIDEY, int SIDEFS, int DateX, int DateY, int DateFS, int TimeX, int TimeY, int TimeFS, int QRX, int QRY, int QRFS, int DetailX, int DetailY, int DetailFS,
            string Username, string editSystemDate, string editSystemTime)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            DataTable modt = new DataTable("MoniData");
            using (dbconM = new SqlConnection(dbconLocal))
            {
                try
                {
                    dbconM.Open();
                    using (SqlTransaction TransactionM = dbconM.BeginTransaction())
                    {
                        try
                        {
                            using (SqlCommand command = new SqlCommand() { Connection = dbconM, Transaction = TransactionM })
                            {
                                sqlcmdM = command;

                                // The column list sits on one line and the VALUES list is grouped
                                // three per item. Both follow the same item order, and values bind
                                // to columns by position, so the two lists must stay aligned.
                                sqlcmdM.CommandText = @"INSERT INTO TM_SETTING ([ModelNameX] ,[ModelNameY] ,[ModelNameFS] ,[CustomerNameX] ,[CustomerNameY] ,[CustomerNameFS] ,[CustomerCodeX] ,[CustomerCodeY] ,[CustomerCodeFS] ,[QtyX] ,[QtyY] ,[QtyFS] ,[UserNameX] ,[UserNameY] ,[UserNameFS] ,[SerialNoX] ,[SerialNoY] ,[SerialNoFS] ,[PartNoX] ,[PartNoY] ,[PartNoFS] ,[CustomerPartNoX] ,[CustomerPartNoY] ,[CustomerPartNoFS] ,[LocationX] ,[LocationY] ,[LocationFS] ,[SIDEX] ,[SIDEY] ,[SIDEFS] ,[DateX] ,[DateY] ,[DateFS] ,[TimeX] ,[TimeY] ,[TimeFS] ,[QRX] ,[QRY] ,[QRFS], [DetailX], [DetailY], [DetailFS], EDITBY, EDITDATE, EDITTIME) 
                                                        VALUES (@ModelNameX,@ModelNameY,@ModelNameFS,
                                                                @CustomerNameX,@CustomerNameY,@CustomerNameFS,
                                                                @CustomerCodeX,@CustomerCodeY,@CustomerCodeFS,
                                                                @QtyX,@QtyY,@QtyFS,
                                                                @UserNameX,@UserNameY,@UserNameFS,
                                                                @SerialNoX,@SerialNoY,@SerialNoFS,
                                                                @PartNoX,@PartNoY,@PartNoFS,
                                                                @CustomerPartNoX,@CustomerPartNoY,@CustomerPartNoFS,
                                                                @LocationX,@LocationY,@LocationFS,
                                                                @SIDEX,@SIDEY,@SIDEFS,
                                                                @DateX,@DateY,@DateFS,
                                                                @TimeX,@TimeY,@TimeFS,
                                                                @QRX,@QRY,@QRFS,
                                                                @DetailX,@DetailY,@DetailFS,
                                                                @Username,@editSystemDate,@editSystemTime)";
                                sqlcmdM.Parameters.Add(new SqlParameter("@ModelNameX", ModelNameX));
                                sqlcmdM.Parameters.Add(new SqlParameter("@ModelNameY", ModelNameY));
                                sqlcmdM.Parameters.Add(new SqlParameter("@ModelNameFS", ModelNameFS));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CustomerNameX", CustomerNameX));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CustomerNameY", CustomerNameY));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CustomerNameFS", CustomerNameFS));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CustomerCodeX", CustomerCodeX));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CustomerCodeY", CustomerCodeY));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CustomerCodeFS", CustomerCodeFS));
                                sqlcmdM.Parameters.Add(new SqlParameter("@QtyX", QtyX));
                                sqlcmdM.Parameters.Add(new SqlParameter("@QtyY", QtyY));
                                sqlcmdM.Parameters.Add(new SqlParameter("@QtyFS", QtyFS));
                                sqlcmdM.Parameters.Add(new SqlParameter("@UserNameX", UserNameX));
                                sqlcmdM.Parameters.Add(new SqlParameter("@UserNameY", UserNameY));
                                sqlcmdM.Parameters.Add(new SqlParameter("@UserNameFS", UserNameFS));
                                sqlcmdM.Parameters.Add(new SqlParameter("@SerialNoX", SerialNoX));
                                sqlcmdM.Parameters.Add(new SqlParameter("@SerialNoY", SerialNoY));
                                sqlcmdM.Parameters.Add(new SqlParameter("@SerialNoFS", SerialNoFS));
                                sqlcmdM.Parameters.Add(new SqlParameter("@PartNoX", PartNoX));
                                sqlcmdM.Parameters.Add(new SqlParameter("@PartNoY", PartNoY));
                                sqlcmdM.Parameters.Add(new SqlParameter("@PartNoFS", PartNoFS));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CustomerPartNoX", CustomerPartNoX));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CustomerPartNoY", CustomerPartNoY));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CustomerPartNoFS", CustomerPartNoFS));
                                sqlcmdM.Parameters.Add(new SqlParameter("@LocationX", LocationX));
                                sqlcmdM.Parameters.Add(new SqlParameter("@LocationY", LocationY));
                                sqlcmdM.Parameters.Add(new SqlParameter("@LocationFS", LocationFS));
                                sqlcmdM.Parameters.Add(new SqlParameter("@SIDEX", SIDEX));
                                sqlcmdM.Parameters.Add(new SqlParameter("@SIDEY", SIDEY));
                                sqlcmdM.Parameters.Add(new SqlParameter("@SIDEFS", SIDEFS));
                                sqlcmdM.Parameters.Add(new SqlParameter("@DateX", DateX));
                                sqlcmdM.Parameters.Add(new SqlParameter("@DateY", DateY));
                                sqlcmdM.Parameters.Add(new SqlParameter("@DateFS", DateFS));
                                sqlcmdM.Parameters.Add(new SqlParameter("@TimeX", TimeX));
                                sqlcmdM.Parameters.Add(new SqlParameter("@TimeY", TimeY));
                                sqlcmdM.Parameters.Add(new SqlParameter("@TimeFS", TimeFS));
                                sqlcmdM.Parameters.Add(new SqlParameter("@QRX", QRX));
                                sqlcmdM.Parameters.Add(new SqlParameter("@QRY", QRY));
                                sqlcmdM.Parameters.Add(new SqlParameter("@QRFS", QRFS));
                                sqlcmdM.Parameters.Add(new SqlParameter("@DetailX", DetailX));
                                sqlcmdM.Parameters.Add(new SqlParameter("@DetailY", DetailY));
                                sqlcmdM.Parameters.Add(new SqlParameter("@DetailFS", DetailFS));
                                sqlcmdM.Parameters.Add(new SqlParameter("@Username", Username));
                                sqlcmdM.Parameters.Add(new SqlParameter("@editSystemDate", editSystemDate));
                                sqlcmdM.Parameters.Add(new SqlParameter("@editSystemTime", editSystemTime));

                                sqlcmdM.ExecuteNonQuery();
                            }
                            TransactionM.Commit();
                        }
                        catch
                        {
                            TransactionM.Rollback();
                            throw;
                        }
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    throw;
                }
                finally
                {
                    dbconM.Close();
                }
            }
        }

        /// <summary>
        /// Adds a TM_SETTING_PLC row; the bools become bit parameters as in updateSettingPLC.
        /// Repeated calls add more rows, and updateSettingPLC later rewrites all of them.
        /// </summary>
        public static void insertSettingPLC(string dbconLocal, string IP, string Port, bool TUse,
            bool CSPUse, bool CDUse, string Username, string editSystemDate, string editSystemTime, string ProcessNo, bool ReInputUse)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            DataTable modt = new DataTable("MoniData");
            using (dbconM = new SqlConnection(dbconLocal))
            {
                try
                {
                    dbconM.Open();
                    using (SqlTransaction TransactionM = dbconM.BeginTransaction())
                    {
                        try
                        {
                            using (SqlCommand command = new SqlCommand() { Connection = dbconM, Transaction = TransactionM })
                            {
                                sqlcmdM = command;

                                sqlcmdM.CommandText = @"INSERT INTO TM_SETTING_PLC ([IP] ,[Port] ,[TUse] ,[CSPUse], [CDUse], EDITBY, EDITDATE, EDITTIME, ProcessNo, ReInputUse) 
                                                        VALUES (@IP,@Port,@TUse,
                                                                @CSPUse, @CDUse,
                                                                @Username,@editSystemDate,@editSystemTime,@ProcessNo,@ReInputUse)";
                                sqlcmdM.Parameters.Add(new SqlParameter("@IP", IP));
                                sqlcmdM.Parameters.Add(new SqlParameter("@Port", Port));
                                sqlcmdM.Parameters.Add(new SqlParameter("@TUse", TUse));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CSPUse", CSPUse));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CDUse", CDUse));
                                sqlcmdM.Parameters.Add(new SqlParameter("@Username", Username));
                                sqlcmdM.Parameters.Add(new SqlParameter("@editSystemDate", editSystemDate));
                                sqlcmdM.Parameters.Add(new SqlParameter("@editSystemTime", editSystemTime));
                                sqlcmdM.Parameters.Add(new SqlParameter("@ProcessNo", ProcessNo));
                                sqlcmdM.Parameters.Add(new SqlParameter("@ReInputUse", ReInputUse));

                                sqlcmdM.ExecuteNonQuery();
                            }
                            TransactionM.Commit();
                        }
                        catch
                        {
                            TransactionM.Rollback();
                            throw;
                        }
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    throw;
                }
                finally
                {
                    dbconM.Close();
                }
            }
        }

        /// <summary>
        /// Adds a TM_CUSTOMER row. Unlike insertPart, which fixes ENABLE to "Y", and insertUser,
        /// which maps a bool, this method takes ENABLE from the caller as a string and stores it
        /// unchanged.
        /// </summary>
        public static void insertCustomer(string dbconLocal, string customerID, string CustomerName, string ENABLE,
            string userNameAdd, string addSystemDate, string addSystemTime, string userNameEdit, string editSystemDate, string editSystemTime)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            DataTable modt = new DataTable("MoniData");
            using (dbconM = new SqlConnection(dbconLocal))
            {
                try
                {
                    dbconM.Open();
                    using (SqlTransaction TransactionM = dbconM.BeginTransaction())
                    {
                        try
                        {
                            using (SqlCommand command = new SqlCommand() { Connection = dbconM, Transaction = TransactionM })
                            {
                                sqlcmdM = command;

                                sqlcmdM.CommandText = @"INSERT INTO TM_CUSTOMER (CUSTOMERID, CUSTOMER, ENABLE, CREATEBY, CREATEDATE, CREATETIME, EDITBY, EDITDATE, EDITTIME) 
                                                        VALUES (@customerID,@CustomerName,@ENABLE,@userNameAdd,@addSystemDate,@addSystemTime,@userNameEdit,@editSystemDate,@editSystemTime)";
                                sqlcmdM.Parameters.Add(new SqlParameter("@customerID", customerID));
                                sqlcmdM.Parameters.Add(new SqlParameter("@CustomerName", CustomerName));
                                sqlcmdM.Parameters.Add(new SqlParameter("@ENABLE", ENABLE));
                                sqlcmdM.Parameters.Add(new SqlParameter("@userNameAdd", userNameAdd));
                                sqlcmdM.Parameters.Add(new SqlParameter("@addSystemDate", addSystemDate));
                                sqlcmdM.Parameters.Add(new SqlParameter("@addSystemTime", addSystemTime));
                                sqlcmdM.Parameters.Add(new SqlParameter("@userNameEdit", userNameEdit));
                                sqlcmdM.Parameters.Add(new SqlParameter("@editSystemDate", editSystemDate));
                                sqlcmdM.Parameters.Add(new SqlParameter("@editSystemTime", editSystemTime));

                                sqlcmdM.ExecuteNonQuery();
                            }
                            TransactionM.Commit();
                        }
                        catch
                        {
                            TransactionM.Rollback();
                            throw;
                        }
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    throw;
                }
                finally
                {
                    dbconM.Close();
                }
            }
        }

        /// <summary>
        /// Creates the TM_PARTS_FILES row for a part, keyed by MPROWID and PART_NUM, with whichever
        /// photos are non-null. Unlike updatePart's photo step, it writes a row even when both
        /// photos are null, which gives updatePart's UPDATE a row to match later.
        /// </summary>
        public static void insertPartFile(string dbconLocal, string ROWID, string PartNO, byte[] PhotoSpec1, byte[] PhotoSpec2)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            DataTable modt = new DataTable("MoniData");
            using (dbconM = new SqlConnection(dbconLocal))
            {
                try
                {
                    dbconM.Open();
                    using (SqlTransaction TransactionM = dbconM.BeginTransaction())
                    {
                        try
                        {
                            using (SqlCommand command = new SqlCommand() { Connection = dbconM, Transaction = TransactionM })
                            {
                                sqlcmdM = command;

                                // Four branches cover every null combination: both photos, FILE1
                                // only, FILE2 only, or neither. A column left out of an insert
                                // takes whatever the table supplies for it. For example,
                                // PhotoSpec1 null with PhotoSpec2 set inserts MPROWID, PART_NUM
                                // and FILE2.
                                if (PhotoSpec1 != null && PhotoSpec2 != null)
                                {
                                    sqlcmdM.CommandText = @"INSERT INTO TM_PARTS_FILES (MPROWID, PART_NUM, FILE1, FILE2) 
                                                        VALUES (@ROWID,@PartNO,@PhotoSpec1,@PhotoSpec2)";
                                    // ROWID arrives here as a string, while updatePart and
                                    // deletePart pass it as an int, so this parameter is sent as
                                    // text for MPROWID.
                                    sqlcmdM.Parameters.Add(new SqlParameter("@ROWID", ROWID));
                                    sqlcmdM.Parameters.Add(new SqlParameter("@PartNO", PartNO));
                                    sqlcmdM.Parameters.Add(new SqlParameter("@PhotoSpec1", PhotoSpec1));
                                    sqlcmdM.Parameters.Add(new SqlParameter("@PhotoSpec2", PhotoSpec2));
                                    sqlcmdM.ExecuteNonQuery();
                                }
                                else if (PhotoSpec1 != null && PhotoSpec2 == null)
                                {
                                    sqlcmdM.CommandText = @"INSERT INTO TM_PARTS_FILES (MPROWID, PART_NUM, FILE1) 
                                                        VALUES (@ROWID,@PartNO,@PhotoSpec1)";
                                    sqlcmdM.Parameters.Add(new SqlParameter("@ROWID", ROWID));
                                    sqlcmdM.Parameters.Add(new SqlParameter("@PartNO", PartNO));
                                    sqlcmdM.Parameters.Add(new SqlParameter("@PhotoSpec1", PhotoSpec1));
                                    sqlcmdM.ExecuteNonQuery();
                                }
                                else if (PhotoSpec1 == null && PhotoSpec2 != null)
                                {
                                    sqlcmdM.CommandText = @"INSERT INTO TM_PARTS_FILES (MPROWID, PART_NUM, FILE2) 
                                                        VALUES (@ROWID,@PartNO,@PhotoSpec2)";
                                    sqlcmdM.Parameters.Add(new SqlParameter("@ROWID", ROWID));
                                    sqlcmdM.Parameters.Add(new SqlParameter("@PartNO", PartNO));
                                    sqlcmdM.Parameters.Add(new SqlParameter("@PhotoSpec2", PhotoSpec2));
                                    sqlcmdM.ExecuteNonQuery();
                                }
                                else if (PhotoSpec1 == null && PhotoSpec2 == null)
                                {
                                    sqlcmdM.CommandText = @"INSERT INTO TM_PARTS_FILES (MPROWID, PART_NUM) 
                                                        VALUES (@ROWID,@PartNO)";
                                    sqlcmdM.Parameters.Add(new SqlParameter("@ROWID", ROWID));
                                    sqlcmdM.Parameters.Add(new SqlParameter("@PartNO", PartNO));
                                    sqlcmdM.ExecuteNonQuery();
                                }
                            }
                            TransactionM.Commit();
                        }
                        catch
                        {
                            TransactionM.Rollback();
                            throw;
                        }
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                    throw;
                }
                finally
                {
                    dbconM.Close();
                }
            }
        }

        /// <summary>
        /// Fills modt with MODEL, PARTID, PART_NUM, PART_NAME, CUSTOMERID and ROWID of every row in
        /// tableName, ordered by MODEL. Up to ten attempts run 600 ms apart. The method returns
        /// true on the first successful fill and false after ten failures, about six seconds of
        /// sleep later. modt is replaced with a new table on entry, so a table the caller passed in
        /// is never filled.
        /// </summary>
        public static bool GetDataFromTB(string dbconLocal, string tableName, ref DataTable modt)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            modt = new DataTable("MoniData");
            // The connection is never opened explicitly: SqlDataAdapter.Fill opens a closed
            // connection for the fill and closes it again afterwards.
            dbconM.ConnectionString = dbconLocal;
            // retryCounter is both the loop counter and the result flag. Success sets it to -1,
            // which ends the loop; it reaches 0 only when every attempt failed. Trace: success on
            // the third try runs 10, 9, 8 and then -1, giving true; ten failures run 10 down to 0,
            // giving false.
            int retryCounter = 10;
            using (SqlDataAdapter adptPumpMRP = new SqlDataAdapter())
            {
                while (retryCounter > 0)
                {
                    try
                    {
                        sqlcmdM.Connection = dbconM;
                        // tableName is joined into the SQL text because a table name cannot be
                        // sent as a parameter, so it has to be a valid table name for the query to
                        // run.
                        sqlcmdM.CommandText = "SELECT MODEL, PARTID, PART_NUM, PART_NAME, CUSTOMERID, ROWID FROM " + tableName + " order by MODEL;";
                        adptPumpMRP.SelectCommand = sqlcmdM;
                        // Fill creates the table's columns from the result set and adds one
                        // DataRow per returned row; an empty result leaves modt with columns and
                        // no rows, and still counts as success.
                        adptPumpMRP.Fill(modt);
                        retryCounter = -1;
                    }
                    catch (Exception e)
                    {
                        // ToString logs the full exception with its stack trace. The exception is
                        // then swallowed, so the caller learns of failure only through the false
                        // return value.
                        Console.WriteLine(e.ToString());
                        Thread.Sleep(600);
                        retryCounter--;
                    }
                }
                adptPumpMRP.Dispose();
            }
            // True only when the loop ended through the success assignment of -1.
            return retryCounter < 0;
        }

        /// <summary>
        /// Reads ROWID and the 42 X, Y and FS values of every row in tableName. There is no ORDER
        /// BY, so with several rows their order is whatever SQL Server returns.
        /// </summary>
        public static bool GetDataFromTBsetting(string dbconLocal, string tableName, ref DataTable modt)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            modt = new DataTable("MoniData");
            dbconM.ConnectionString = dbconLocal;
            int retryCounter = 10;
            using (SqlDataAdapter adptPumpMRP = new SqlDataAdapter())
            {
                while (retryCounter > 0)
                {
                    try
                    {
                        sqlcmdM.Connection = dbconM;
                        // The select lists the same fourteen items as updateSetting and
                        // insertSetting, with ROWID first; the edit stamp columns are not read.
                        sqlcmdM.CommandText = "SELECT [ROWID] ,[ModelNameX] ,[ModelNameY] ,[ModelNameFS] ,[CustomerNameX] ,[CustomerNameY] ,[CustomerNameFS] ,[CustomerCodeX] ,[CustomerCodeY] ,[CustomerCodeFS] ,[QtyX] ,[QtyY] ,[QtyFS] ,[UserNameX] ,[UserNameY] ,[UserNameFS] ,[SerialNoX] ,[SerialNoY] ,[SerialNoFS] ,[PartNoX] ,[PartNoY] ,[PartNoFS] ,[CustomerPartNoX] ,[CustomerPartNoY] ,[CustomerPartNoFS] ,[LocationX] ,[LocationY] ,[LocationFS] ,[SIDEX] ,[SIDEY] ,[SIDEFS] ,[DateX] ,[DateY] ,[DateFS] ,[TimeX] ,[TimeY] ,[TimeFS] ,[QRX] ,[QRY] ,[QRFS], [DetailX], [DetailY], [DetailFS] FROM " + tableName + " ;";
                        adptPumpMRP.SelectCommand = sqlcmdM;
                        adptPumpMRP.Fill(modt);
                        retryCounter = -1;
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.ToString());
                        Thread.Sleep(600);
                        retryCounter--;
                    }
                }
                adptPumpMRP.Dispose();
            }
            return retryCounter < 0;
        }

        /// <summary>
        /// Reads IP, Port, TUse, CSPUse, CDUse, ProcessNo and ReInputUse of every row in tableName,
        /// without the edit stamps and without ordering.
        /// </summary>
        public static bool GetDataFromTBsettingPLC(string dbconLocal, string tableName, ref DataTable modt)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            modt = new DataTable("MoniData");
            dbconM.ConnectionString = dbconLocal;
            int retryCounter = 10;
            using (SqlDataAdapter adptPumpMRP = new SqlDataAdapter())
            {
                while (retryCounter > 0)
                {
                    try
                    {
                        sqlcmdM.Connection = dbconM;
                        sqlcmdM.CommandText = "SELECT [IP] ,[Port] ,[TUse] ,[CSPUse], [CDUse], [ProcessNo], [ReInputUse] FROM " + tableName + " ;";
                        adptPumpMRP.SelectCommand = sqlcmdM;
                        adptPumpMRP.Fill(modt);
                        retryCounter = -1;
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.ToString());
                        Thread.Sleep(600);
                        retryCounter--;
                    }
                }
                adptPumpMRP.Dispose();
            }
            return retryCounter < 0;
        }

        /// <summary>
        /// Finds the highest serial issued today for one two-character station code and one kanban,
        /// ignoring cancelled headers. An aggregate without GROUP BY always returns exactly one
        /// row, so an unmatched search still yields one row whose MaxSerial is DBNull rather than
        /// an empty table.
        /// </summary>
        public static bool GetDataFromTBserialKanban(string dbconLocal, string tableName, ref DataTable modt, string strComNo, string kanban)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            modt = new DataTable("MoniData");
            dbconM.ConnectionString = dbconLocal;
            int retryCounter = 10;
            using (SqlDataAdapter adptPumpMRP = new SqlDataAdapter())
            {
                while (retryCounter > 0)
                {
                    try
                    {
                        sqlcmdM.Connection = dbconM;
                        // The same command object is reused across retries, so its parameters are
                        // cleared at the start of each attempt; otherwise a retry would add a
                        // second @strComNo and @kanban.
                        sqlcmdM.Parameters.Clear();
                        // SUBSTRING is 1-based: characters 4–5 of SERIAL must equal strComNo and
                        // characters 6–13 must equal today's yyyyMMdd from the local clock, and
                        // characters 4–17 are returned. For a serial xxxCCyyyyMMddNNNN, MaxSerial
                        // is CCyyyyMMddNNNN. MAX compares text, which follows numeric order only
                        // while the trailing part has a fixed width.
                        sqlcmdM.CommandText = "SELECT MAX(SUBSTRING(SERIAL,4,14)) as MaxSerial FROM " + tableName + " WHERE SUBSTRING(SERIAL,6,8) = '" + DateTime.Now.ToString("yyyyMMdd") + "' and SUBSTRING(SERIAL,4,2) = @strComNo and REMARK3 <> 'Cancel' and FRMQRKANBAN = @kanban; ";
                        sqlcmdM.Parameters.Add(new SqlParameter("@strComNo", strComNo ?? string.Empty));
                        sqlcmdM.Parameters.Add(new SqlParameter("@kanban", kanban ?? string.Empty));
                        adptPumpMRP.SelectCommand = sqlcmdM;
                        adptPumpMRP.Fill(modt);
                        retryCounter = -1;
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.ToString());
                        Thread.Sleep(600);
                        retryCounter--;
                    }
                }
                adptPumpMRP.Dispose();
            }
            return retryCounter < 0;
        }
        /// <summary>
        /// Same serial lookup as GetDataFromTBserialKanban but without the kanban and 'Cancel'
        /// filters, so cancelled headers and headers of every kanban count toward the maximum. It
        /// too returns one row, with DBNull when nothing matches.
        /// </summary>
        public static bool GetDataFromTBserial(string dbconLocal, string tableName, ref DataTable modt, string strComNo)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            modt = new DataTable("MoniData");
            dbconM.ConnectionString = dbconLocal;
            int retryCounter = 10;
            using (SqlDataAdapter adptPumpMRP = new SqlDataAdapter())
            {
                while (retryCounter > 0)
                {
                    try
                    {
                        sqlcmdM.Connection = dbconM;
                        sqlcmdM.Parameters.Clear();
                        sqlcmdM.CommandText = "SELECT MAX(SUBSTRING(SERIAL,4,14)) as MaxSerial FROM " + tableName + " WHERE SUBSTRING(SERIAL,6,8) = '" + DateTime.Now.ToString("yyyyMMdd") + "' and SUBSTRING(SERIAL,4,2) = @strComNo ; ";
                        sqlcmdM.Parameters.Add(new SqlParameter("@strComNo", strComNo ?? string.Empty));
                        adptPumpMRP.SelectCommand = sqlcmdM;
                        adptPumpMRP.Fill(modt);
                        retryCounter = -1;
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.ToString());
                        Thread.Sleep(600);
                        retryCounter--;
                    }
                }
                adptPumpMRP.Dispose();
            }
            return retryCounter < 0;
        }

        /// <summary>
        /// Returns CUSTOMERID and CUSTOMER of every row in tableName, ordered by CUSTOMERID,
        /// whatever their ENABLE value.
        /// </summary>
        public static bool GetDataFromTBCustomerMaster(string dbconLocal, string tableName, ref DataTable modt)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            modt = new DataTable("MoniData");
            dbconM.ConnectionString = dbconLocal;
            int retryCounter = 10;
            using (SqlDataAdapter adptPumpMRP = new SqlDataAdapter())
            {
                while (retryCounter > 0)
                {
                    try
                    {
                        sqlcmdM.Connection = dbconM;
                        sqlcmdM.CommandText = "SELECT CUSTOMERID, CUSTOMER FROM " + tableName + " order by CUSTOMERID;";
                        adptPumpMRP.SelectCommand = sqlcmdM;
                        adptPumpMRP.Fill(modt);
                        retryCounter = -1;
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.ToString());
                        Thread.Sleep(600);
                        retryCounter--;
                    }
                }
                adptPumpMRP.Dispose();
            }
            return retryCounter < 0;
        }

        /// <summary>
        /// Lists USERID, NAME and PERMISSION of all users, enabled or not, ordered by USERID;
        /// PASSWORD and ENABLE are not selected here.
        /// </summary>
        public static bool GetDataFromTBUser(string dbconLocal, string tableName, ref DataTable modt)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            modt = new DataTable("MoniData");
            dbconM.ConnectionString = dbconLocal;
            int retryCounter = 10;
            using (SqlDataAdapter adptPumpMRP = new SqlDataAdapter())
            {
                while (retryCounter > 0)
                {
                    try
                    {
                        sqlcmdM.Connection = dbconM;
                        sqlcmdM.CommandText = "SELECT USERID, NAME, PERMISSION FROM " + tableName + " order by USERID;";
                        adptPumpMRP.SelectCommand = sqlcmdM;
                        adptPumpMRP.Fill(modt);
                        retryCounter = -1;
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.ToString());
                        Thread.Sleep(600);
                        retryCounter--;
                    }
                }
                adptPumpMRP.Dispose();
            }
            return retryCounter < 0;
        }

        /// <summary>
        /// Runs the same SQL text as GetDataFromTBCustomerMaster, so the two return identical
        /// tables for the same tableName.
        /// </summary>
        public static bool GetDataFromTBCustomer(string dbconLocal, string tableName, ref DataTable modt)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            modt = new DataTable("MoniData");
            dbconM.ConnectionString = dbconLocal;
            int retryCounter = 10;
            using (SqlDataAdapter adptPumpMRP = new SqlDataAdapter())
            {
                while (retryCounter > 0)
                {
                    try
                    {
                        sqlcmdM.Connection = dbconM;
                        sqlcmdM.CommandText = "SELECT CUSTOMERID, CUSTOMER FROM " + tableName + " order by CUSTOMERID;";
                        adptPumpMRP.SelectCommand = sqlcmdM;
                        adptPumpMRP.Fill(modt);
                        retryCounter = -1;
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.ToString());
                        Thread.Sleep(600);
                        retryCounter--;
                    }
                }
                adptPumpMRP.Dispose();
            }
            return retryCounter < 0;
        }

        /// <summary>
        /// Returns one part with its photos. A left join to TM_PARTS_FILES on ROWID = MPROWID and
        /// matching PART_NUM means a part without a files row still comes back, with FILE1 and
        /// FILE2 as DBNull.
        /// </summary>
        public static bool GetDataFromTBSelect(string dbconLocal, string tableName, ref DataTable modt, string selectModel, string partno)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            modt = new DataTable("MoniData");
            dbconM.ConnectionString = dbconLocal;
            int retryCounter = 10;
            using (SqlDataAdapter adptPumpMRP = new SqlDataAdapter())
            {
                while (retryCounter > 0)
                {
                    try
                    {
                        sqlcmdM.Connection = dbconM;
                        sqlcmdM.Parameters.Clear();
                        // selectModel is parsed with Convert.ToInt32 and the number is placed in
                        // the text. A null selectModel yields 0, so the query looks for ROWID 0.
                        // Non-numeric text throws FormatException inside the try, so all ten
                        // attempts fail the same way and the method returns false after about six
                        // seconds.
                        sqlcmdM.CommandText = "SELECT p.[ROWID] ,p.[PARTID] ,p.[MODEL] ,p.[MODEL_CODE] ,p.[PART_NAME] ,p.[CUST_PART_NAME] ,p.[PART_NUM] ,p.[CUST_PART_NUM] ,p.[QPACK] ,p.[CTIME] ,p.[DRYTIME] ,p.[WETTIME] ,p.[QRLEN] ,p.[CUSTOMERID] ,p.[ENABLE] ,p.[CREATEBY] ,p.[CREATEDATE] ,p.[CREATETIME] ,p.[EDITBY] ,p.[EDITDATE] ,p.[EDITTIME] ,p.[REMARK1] ,p.[REMARK2] ,p.[REMARK3] ,p.[REMARK4] ,p.[REMARK5] ,p.[NUMBER1] ,p.[NUMBER2] ,pf.[FILE1] ,pf.[FILE2] ,p.[SIDE], p.[TYPE], p.[WET_TYPE]  FROM " + tableName + " as p left join TM_PARTS_FILES as pf on p.[ROWID] = pf.[MPROWID] and p.[PART_NUM] = pf.[PART_NUM] where p.ROWID = " + Convert.ToInt32(selectModel).ToString() + " and p.[PART_NUM] = @partno;";
                        sqlcmdM.Parameters.Add(new SqlParameter("@partno", partno ?? string.Empty));
                        adptPumpMRP.SelectCommand = sqlcmdM;
                        adptPumpMRP.Fill(modt);
                        retryCounter = -1;
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.ToString());
                        Thread.Sleep(600);
                        retryCounter--;
                    }
                }
                adptPumpMRP.Dispose();
            }
            return retryCounter < 0;
        }

        /// <summary>
        /// Builds a report of kanban headers with their part lines: each TT_KANBAN_H row joined to
        /// its TT_KANBAN_L rows and limited by an L.DRYTIME range, a PRINTDATE range and status.
        /// Any non-empty optional filters narrow it further, and rows are ordered by print date,
        /// then print time. Column aliases with spaces, such as [1 WAY SERIAL] and [PART SERIAL],
        /// are the names callers see in modt.
        /// </summary>
        public static bool GetDataFromTBHistoryOKSelect(string dbconLocal, string tableName, ref DataTable modt, int ProductStart, int ProductTo, int PrintStart, int PrintTo, string PartID, string PartNO, string CustomerPartID, string CustomerPartNO, string KBSerial, string PartSerial)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            modt = new DataTable("MoniData");
            dbconM.ConnectionString = dbconLocal;
            int retryCounter = 10;
            using (SqlDataAdapter adptPumpMRP = new SqlDataAdapter())
            {
                while (retryCounter > 0)
                {
                    try
                    {
                        sqlcmdM.Connection = dbconM;
                        sqlcmdM.Parameters.Clear();
                        // Although written as a left join, the WHERE tests on L columns drop
                        // headers that have no line rows, because NULL fails every comparison; a
                        // NULL REMARK3 on either side also excludes a row. The bounds are ints
                        // placed into the text. PRINTDATE is converted to int so the range
                        // compares numerically, and PRINTDATE text that cannot convert makes the
                        // query fail and the attempt retry.
                        sqlcmdM.CommandText = "SELECT H.[PART_ID] ,H.[PART_NAME] ,H.[PART_NUM] ,H.[CUST_PART_NUM] ,H.[MODEL] ,H.[CUST_ID] ,H.[QPACK] ,H.[SERIAL] as [1 WAY SERIAL],H.[FRMSERIAL] as [BEFORE KB SERIAL] ,H.[CURLOCCODE] ,H.[PRINTBY] ,H.[PRINTDATE] ,H.[PRINTTIME] ,L.[DRYTIME] as [MFG DATE],L.[EXPIREDATE] as [EXPIRE DATE],L.[QRSERIAL] as [PART SERIAL], H.[REMARK1] as [PACKAGE TYPE], H.[REMARK4] as [QR Code 2], H.[MODEL_CODE] as [MODEL CODE], H.[REMARK2] as [SIDE], H.[FRMQRKANBAN] as [KANBAN]  FROM " + tableName + " as H left join TT_KANBAN_L as L on H.[KBHROWID] = L.[KBHROWID] where L.[DRYTIME] >= " + ProductStart.ToString() + " and L.[DRYTIME] <= " + ProductTo.ToString() + " and convert(int,H.[PRINTDATE]) >= " + PrintStart.ToString() + " and convert(int,H.[PRINTDATE]) <= " + PrintTo.ToString() + " and H.[REMARK3] <> 'Cancel' and L.[REMARK3] <> 'Cancel' and H.[REMARK3] <> 'Delete' and L.[REMARK3] <> 'Delete' and L.[REMARK3] <> 'NG' ";
                        // Each optional filter is added only when its argument is not the empty
                        // string. A null argument is not equal to string.Empty, so it still adds
                        // the clause, and ?? then binds an empty string, which matches only rows
                        // whose column is empty.
                        if (PartID != string.Empty)
                        {
                            sqlcmdM.CommandText = sqlcmdM.CommandText + " and H.[PART_ID] = @PartID";
                            sqlcmdM.Parameters.Add(new SqlParameter("@PartID", PartID ?? string.Empty));
                        }
                        if (PartNO != string.Empty)
                        {
                            sqlcmdM.CommandText = sqlcmdM.CommandText + " and H.[PART_NUM] = @PartNO";
                            sqlcmdM.Parameters.Add(new SqlParameter("@PartNO", PartNO ?? string.Empty));
                        }
                        if (CustomerPartID != string.Empty)
                        {
                            // The CustomerPartID argument filters H.[CUST_ID], not a customer part
                            // column.
                            sqlcmdM.CommandText = sqlcmdM.CommandText + " and H.[CUST_ID] = @CustomerPartID";
                            sqlcmdM.Parameters.Add(new SqlParameter("@CustomerPartID", CustomerPartID ?? string.Empty));
                        }
                        if (CustomerPartNO != string.Empty)
                        {
                            sqlcmdM.CommandText = sqlcmdM.CommandText + " and H.[CUST_PART_NUM] = @CustomerPartNO";
                            sqlcmdM.Parameters.Add(new SqlParameter("@CustomerPartNO", CustomerPartNO ?? string.Empty));
                        }
                        if (KBSerial != string.Empty)
                        {
                            sqlcmdM.CommandText = sqlcmdM.CommandText + " and H.[SERIAL] = @KBSerial";
                            sqlcmdM.Parameters.Add(new SqlParameter("@KBSerial", KBSerial ?? string.Empty));
                        }
                        if (PartSerial != string.Empty)
                        {
                            sqlcmdM.CommandText = sqlcmdM.CommandText + " and L.[QRSERIAL] = @PartSerial";
                            sqlcmdM.Parameters.Add(new SqlParameter("@PartSerial", PartSerial ?? string.Empty));
                        }
                        // The ORDER BY is appended after all filters, so any new filter must be
                        // added above this line or the SQL would have a condition after ORDER BY.
                        sqlcmdM.CommandText = sqlcmdM.CommandText + " order by convert(int,H.[PRINTDATE]) asc, convert(int,H.[PRINTTIME]) asc;";
                        adptPumpMRP.SelectCommand = sqlcmdM;
                        adptPumpMRP.Fill(modt);
                        retryCounter = -1;
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.ToString());
                        Thread.Sleep(600);
                        retryCounter--;
                    }
                }
                adptPumpMRP.Dispose();
            }
            return retryCounter < 0;
        }

        /// <summary>
        /// Like GetDataFromTBHistoryOKSelect, but it also joins TT_CHECK_PROCESS on QRKANBAN and
        /// takes its date range from PACKING_DATE instead of PRINTDATE. It adds packing-list,
        /// customer serial and packing time columns and an optional PKLNO filter, and it omits the
        /// QR Code 2, MODEL CODE, SIDE and KANBAN columns.
        /// </summary>
        public static bool GetDataFromTBHistoryReturnSelect(string dbconLocal, string tableName, ref DataTable modt, int ProductStart, int ProductTo, int DeliveryStart, int DeliveryTo, string PartID, string PartNO, string CustomerPartID, string CustomerPartNO, string KBSerial, string PartSerial, string PKLNO)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            modt = new DataTable("MoniData");
            dbconM.ConnectionString = dbconLocal;
            int retryCounter = 10;
            using (SqlDataAdapter adptPumpMRP = new SqlDataAdapter())
            {
                while (retryCounter > 0)
                {
                    try
                    {
                        sqlcmdM.Connection = dbconM;
                        sqlcmdM.Parameters.Clear();
                        // COLLATE DATABASE_DEFAULT on both sides makes the two QRKANBAN columns
                        // compare under one collation, which SQL Server needs when they were
                        // defined with different ones. As with the L tests, the PACKING_DATE range
                        // in WHERE drops headers that have no TT_CHECK_PROCESS row, because their
                        // PACKING_DATE is NULL.
                        sqlcmdM.CommandText = "SELECT H.[PART_ID] ,H.[PART_NAME] ,H.[PART_NUM] ,H.[CUST_PART_NUM] ,H.[MODEL] ,H.[CUST_ID] ,H.[QPACK] ,H.[SERIAL] as [1 WAY SERIAL],H.[FRMSERIAL] as [BEFORE KB SERIAL] ,H.[CURLOCCODE] ,H.[PRINTBY] ,H.[PRINTDATE] ,H.[PRINTTIME] ,L.[DRYTIME] as [MFG DATE],L.[EXPIREDATE] as [EXPIRE DATE],L.[QRSERIAL] as [PART SERIAL], H.[REMARK1] as [PACKAGE TYPE], C.[PKL_NO] as [PKLNUM], C.[CUST_SERIAL] as [CUSTSERIAL], C.[CUST_PART] as [CUSPARTNUM], C.[PART_ID] as [CUSTPARTID], C.[PACKING_DATE] as [PACKING DATE], C.[PACKING_TIME] as [PACKING TIME]  FROM " + tableName + " as H left join TT_KANBAN_L as L on H.[KBHROWID] = L.[KBHROWID] left join TT_CHECK_PROCESS as C on H.[QRKANBAN] COLLATE DATABASE_DEFAULT = C.[QRKANBAN] COLLATE DATABASE_DEFAULT where L.[DRYTIME] >= " + ProductStart.ToString() + " and L.[DRYTIME] <= " + ProductTo.ToString() + " and convert(int,C.[PACKING_DATE]) >= " + DeliveryStart.ToString() + " and convert(int,C.[PACKING_DATE]) <= " + DeliveryTo.ToString() + " and H.[REMARK3] <> 'Cancel' and L.[REMARK3] <> 'Cancel' and H.[REMARK3] <> 'Delete' and L.[REMARK3] <> 'Delete' and L.[REMARK3] <> 'NG' ";
                        if (PartID != string.Empty)
                        {
                            sqlcmdM.CommandText = sqlcmdM.CommandText + " and H.[PART_ID] = @PartID";
                            sqlcmdM.Parameters.Add(new SqlParameter("@PartID", PartID ?? string.Empty));
                        }
                        if (PartNO != string.Empty)
                        {
                            sqlcmdM.CommandText = sqlcmdM.CommandText + " and H.[PART_NUM] = @PartNO";
                            sqlcmdM.Parameters.Add(new SqlParameter("@PartNO", PartNO ?? string.Empty));
                        }
                        if (CustomerPartID != string.Empty)
                        {
                            sqlcmdM.CommandText = sqlcmdM.CommandText + " and H.[CUST_ID] = @CustomerPartID";
                            sqlcmdM.Parameters.Add(new SqlParameter("@CustomerPartID", CustomerPartID ?? string.Empty));
                        }
                        if (CustomerPartNO != string.Empty)
                        {
                            sqlcmdM.CommandText = sqlcmdM.CommandText + " and H.[CUST_PART_NUM] = @CustomerPartNO";
                            sqlcmdM.Parameters.Add(new SqlParameter("@CustomerPartNO", CustomerPartNO ?? string.Empty));
                        }
                        if (KBSerial != string.Empty)
                        {
                            sqlcmdM.CommandText = sqlcmdM.CommandText + " and H.[SERIAL] = @KBSerial";
                            sqlcmdM.Parameters.Add(new SqlParameter("@KBSerial", KBSerial ?? string.Empty));
                        }
                        if (PartSerial != string.Empty)
                        {
                            sqlcmdM.CommandText = sqlcmdM.CommandText + " and L.[QRSERIAL] = @PartSerial";
                            sqlcmdM.Parameters.Add(new SqlParameter("@PartSerial", PartSerial ?? string.Empty));
                        }
                        // PKLNO follows the same empty-versus-null rule as the other optional
                        // filters and tests C.[PKL_NO] from the joined check table.
                        if (PKLNO != string.Empty)
                        {
                            sqlcmdM.CommandText = sqlcmdM.CommandText + " and C.[PKL_NO] = @PKLNO";
                            sqlcmdM.Parameters.Add(new SqlParameter("@PKLNO", PKLNO ?? string.Empty));
                        }
                        // Rows are ordered by packing date and time here, matching the
                        // packing-date range used above, rather than by print date.
                        sqlcmdM.CommandText = sqlcmdM.CommandText + " order by convert(int,C.[PACKING_DATE]) asc, convert(int,C.[PACKING_TIME]) asc;";
                        adptPumpMRP.SelectCommand = sqlcmdM;
                        adptPumpMRP.Fill(modt);
                        retryCounter = -1;
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.ToString());
                        Thread.Sleep(600);
                        retryCounter--;
                    }
                }
                adptPumpMRP.Dispose();
            }
            return retryCounter < 0;
        }

        /// <summary>
        /// Uses the same joins, ranges and status exclusions as the OK report, with only the
        /// KBSerial filter. It also returns H.KBHROWID, the key updateCancelKanban and
        /// updateCancelQRScan match on, and H.QRKANBAN.
        /// </summary>
        public static bool GetDataFromTBHistoryDeleteSelect(string dbconLocal, string tableName, ref DataTable modt, int ProductStart, int ProductTo, int PrintStart, int PrintTo, string KBSerial)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            modt = new DataTable("MoniData");
            dbconM.ConnectionString = dbconLocal;
            int retryCounter = 10;
            using (SqlDataAdapter adptPumpMRP = new SqlDataAdapter())
            {
                while (retryCounter > 0)
                {
                    try
                    {
                        sqlcmdM.Connection = dbconM;
                        sqlcmdM.Parameters.Clear();
                        sqlcmdM.CommandText = "SELECT H.[PART_ID] ,H.[KBHROWID], H.[PART_NAME] ,H.[PART_NUM] ,H.[CUST_PART_NUM] ,H.[MODEL] ,H.[CUST_ID] ,H.[QPACK] ,H.[SERIAL] as [1 WAY SERIAL],H.[FRMSERIAL] as [BEFORE KB SERIAL] ,H.[CURLOCCODE] ,H.[PRINTBY] ,H.[PRINTDATE] ,H.[PRINTTIME] ,L.[DRYTIME] as [MFG DATE],L.[EXPIREDATE] as [EXPIRE DATE],L.[QRSERIAL] as [PART SERIAL], H.[REMARK1] as [PACKAGE TYPE], H.[REMARK4] as [QR Code 2], H.[MODEL_CODE] as [MODEL CODE], H.[REMARK2] as [SIDE], H.[FRMQRKANBAN] as [KANBAN], H.[QRKANBAN] as [QRKANBAN]  FROM " + tableName + " as H left join TT_KANBAN_L as L on H.[KBHROWID] = L.[KBHROWID] where L.[DRYTIME] >= " + ProductStart.ToString() + " and L.[DRYTIME] <= " + ProductTo.ToString() + " and convert(int,H.[PRINTDATE]) >= " + PrintStart.ToString() + " and convert(int,H.[PRINTDATE]) <= " + PrintTo.ToString() + " and H.[REMARK3] <> 'Cancel' and L.[REMARK3] <> 'Cancel' and H.[REMARK3] <> 'Delete' and L.[REMARK3] <> 'Delete' and L.[REMARK3] <> 'NG' ";
                        if (KBSerial != string.Empty)
                        {
                            sqlcmdM.CommandText = sqlcmdM.CommandText + " and H.[SERIAL] = @KBSerial";
                            sqlcmdM.Parameters.Add(new SqlParameter("@KBSerial", KBSerial ?? string.Empty));
                        }
                        sqlcmdM.CommandText = sqlcmdM.CommandText + " order by convert(int,H.[PRINTDATE]) asc, convert(int,H.[PRINTTIME]) asc;";
                        adptPumpMRP.SelectCommand = sqlcmdM;
                        adptPumpMRP.Fill(modt);
                        retryCounter = -1;
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.ToString());
                        Thread.Sleep(600);
                        retryCounter--;
                    }
                }
                adptPumpMRP.Dispose();
            }
            return retryCounter < 0;
        }

        /// <summary>
        /// Reads rows from the log table passed in whose CREATEDATE, converted to int, lies between
        /// Start and To inclusive and whose STATUS begins with 'NG'. The columns get display
        /// aliases such as [PART NUMBER] and [USER ID], and the optional filters follow the same
        /// empty-versus-null rule as the kanban reports.
        /// </summary>
        public static bool GetDataFromTBHistoryNGSelect(string dbconLocal, string tableName, ref DataTable modt, int Start, int To, string PartID, string PartNO, string CustomerPartNO, string PartSerial)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            modt = new DataTable("MoniData");
            dbconM.ConnectionString = dbconLocal;
            int retryCounter = 10;
            using (SqlDataAdapter adptPumpMRP = new SqlDataAdapter())
            {
                while (retryCounter > 0)
                {
                    try
                    {
                        sqlcmdM.Connection = dbconM;
                        sqlcmdM.Parameters.Clear();
                        // substring([STATUS],1,2) = 'NG' matches 'NG' itself and any longer status
                        // starting with those two letters, while a status such as 'OK' or a NULL
                        // status is left out.
                        sqlcmdM.CommandText = "SELECT [PART_ID] as [PART ID] ,[PART_NUM] as [PART NUMBER] ,[CUST_PART_NUM] as [CUSTOMER PART NUMBER], [PART_NAME] as [PART NAME] ,[PART_SERIAL] as [PART SERIAL] ,[LOGMSG] as [NG MESSEGE],[CREATEBY] as [USER ID] ,[CREATEDATE] as [DATE] ,[CREATETIME] as [TIME]  FROM " + tableName + " where convert(int,[CREATEDATE]) >= " + Start.ToString() + " and convert(int,[CREATEDATE]) <= " + To.ToString() + " and substring([STATUS],1,2) = 'NG' ";
                        if (PartID != string.Empty)
                        {
                            sqlcmdM.CommandText = sqlcmdM.CommandText + " and [PART_ID] = @PartID";
                            sqlcmdM.Parameters.Add(new SqlParameter("@PartID", PartID ?? string.Empty));
                        }
                        if (PartNO != string.Empty)
                        {
                            sqlcmdM.CommandText = sqlcmdM.CommandText + " and [PART_NUM] = @PartNO";
                            sqlcmdM.Parameters.Add(new SqlParameter("@PartNO", PartNO ?? string.Empty));
                        }
                        if (CustomerPartNO != string.Empty)
                        {
                            sqlcmdM.CommandText = sqlcmdM.CommandText + " and [CUST_PART_NUM] = @CustomerPartNO";
                            sqlcmdM.Parameters.Add(new SqlParameter("@CustomerPartNO", CustomerPartNO ?? string.Empty));
                        }
                        if (PartSerial != string.Empty)
                        {
                            sqlcmdM.CommandText = sqlcmdM.CommandText + " and [PART_SERIAL] = @PartSerial";
                            sqlcmdM.Parameters.Add(new SqlParameter("@PartSerial", PartSerial ?? string.Empty));
                        }
                        // CREATEDATE and CREATETIME are both converted to int for ordering, so
                        // they sort numerically rather than as text.
                        sqlcmdM.CommandText = sqlcmdM.CommandText + " order by convert(int,[CREATEDATE]) asc, convert(int,[CREATETIME]) asc ;";
                        adptPumpMRP.SelectCommand = sqlcmdM;
                        adptPumpMRP.Fill(modt);
                        retryCounter = -1;
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.ToString());
                        Thread.Sleep(600);
                        retryCounter--;
                    }
                }
                adptPumpMRP.Dispose();
            }
            return retryCounter < 0;
        }

        /// <summary>
        /// Same part-with-photos query as GetDataFromTBSelect, keyed by PART_NUM alone, so every
        /// part row sharing that part number comes back, each with its own files row if one exists.
        /// </summary>
        public static bool GetDataFromTBPartNoSelect(string dbconLocal, string tableName, ref DataTable modt, string partno)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            modt = new DataTable("MoniData");
            dbconM.ConnectionString = dbconLocal;
            int retryCounter = 10;
            using (SqlDataAdapter adptPumpMRP = new SqlDataAdapter())
            {
                while (retryCounter > 0)
                {
                    try
                    {
                        sqlcmdM.Connection = dbconM;
                        sqlcmdM.Parameters.Clear();
                        sqlcmdM.CommandText = "SELECT p.[ROWID] ,p.[PARTID] ,p.[MODEL] ,p.[MODEL_CODE] ,p.[PART_NAME] ,p.[CUST_PART_NAME] ,p.[PART_NUM] ,p.[CUST_PART_NUM] ,p.[QPACK] ,p.[CTIME] ,p.[DRYTIME] ,p.[WETTIME] ,p.[QRLEN] ,p.[CUSTOMERID] ,p.[ENABLE] ,p.[CREATEBY] ,p.[CREATEDATE] ,p.[CREATETIME] ,p.[EDITBY] ,p.[EDITDATE] ,p.[EDITTIME] ,p.[REMARK1] ,p.[REMARK2] ,p.[REMARK3] ,p.[REMARK4] ,p.[REMARK5] ,p.[NUMBER1] ,p.[NUMBER2] ,pf.[FILE1] ,pf.[FILE2] ,p.[SIDE], p.[TYPE], p.[WET_TYPE]  FROM " + tableName + " as p left join TM_PARTS_FILES as pf on p.[ROWID] = pf.[MPROWID] and p.[PART_NUM] = pf.[PART_NUM] where p.[PART_NUM] = @partno;";
                        sqlcmdM.Parameters.Add(new SqlParameter("@partno", partno ?? string.Empty));
                        adptPumpMRP.SelectCommand = sqlcmdM;
                        adptPumpMRP.Fill(modt);
                        retryCounter = -1;
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.ToString());
                        Thread.Sleep(600);
                        retryCounter--;
                    }
                }
                adptPumpMRP.Dispose();
            }
            return retryCounter < 0;
        }

        /// <summary>
        /// Reads the header fields for one SERIAL, including the location, kanban and print columns
        /// and REMARK1, REMARK2 and REMARK5. ENABLE, the create and edit stamps, REMARK3, REMARK4
        /// and NUMBER1/NUMBER2 are not selected, and rows in any status are returned.
        /// </summary>
        public static bool GetDataFromTBKanbanHSelect(string dbconLocal, string tableName, ref DataTable modt, string SERIAL)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            modt = new DataTable("MoniData");
            dbconM.ConnectionString = dbconLocal;
            int retryCounter = 10;
            using (SqlDataAdapter adptPumpMRP = new SqlDataAdapter())
            {
                while (retryCounter > 0)
                {
                    try
                    {
                        sqlcmdM.Connection = dbconM;
                        sqlcmdM.Parameters.Clear();
                        sqlcmdM.CommandText = "SELECT [PART_NUM],[PART_NAME],[MODEL],[MODEL_CODE],[PART_ID],[CUST_ID],[CUST_PART_NUM],[CUST_PART_ID],[CUST_PART_NAME],[DESCRIPTION],[FRMLOCCODE],[CURLOCCODE],[NXTLOCCODE],[SHELF_NUM],[QPACK],[UNIT],[SERIAL],[QRKANBAN],[FRMSERIAL],[FRMQRKANBAN],[KANBANTYPE],[PRINTBY],[PRINTDATE],[PRINTTIME],[REMARK1],[REMARK2],[REMARK5] FROM " + tableName + " where [SERIAL] = @SERIAL; ";
                        sqlcmdM.Parameters.Add(new SqlParameter("@SERIAL", SERIAL ?? string.Empty));
                        adptPumpMRP.SelectCommand = sqlcmdM;
                        adptPumpMRP.Fill(modt);
                        retryCounter = -1;
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.ToString());
                        Thread.Sleep(600);
                        retryCounter--;
                    }
                }
                adptPumpMRP.Dispose();
            }
            return retryCounter < 0;
        }

        /// <summary>
        /// Maps a part QR serial to the SERIAL stored on its line rows. There is no status filter,
        /// so cancelled, deleted and 'NG' lines are returned too.
        /// </summary>
        public static bool GetDataFromTBKanbanLSelect(string dbconLocal, string tableName, ref DataTable modt, string SERIAL)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            modt = new DataTable("MoniData");
            dbconM.ConnectionString = dbconLocal;
            int retryCounter = 10;
            using (SqlDataAdapter adptPumpMRP = new SqlDataAdapter())
            {
                while (retryCounter > 0)
                {
                    try
                    {
                        sqlcmdM.Connection = dbconM;
                        sqlcmdM.Parameters.Clear();
                        sqlcmdM.CommandText = "SELECT [SERIAL] FROM " + tableName + " where [QRSERIAL] = @SERIAL; ";
                        sqlcmdM.Parameters.Add(new SqlParameter("@SERIAL", SERIAL ?? string.Empty));
                        adptPumpMRP.SelectCommand = sqlcmdM;
                        adptPumpMRP.Fill(modt);
                        retryCounter = -1;
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.ToString());
                        Thread.Sleep(600);
                        retryCounter--;
                    }
                }
                adptPumpMRP.Dispose();
            }
            return retryCounter < 0;
        }

        /// <summary>
        /// Returns the user row, PASSWORD included, only when ENABLE is '1' or 'Y'. insertUser
        /// writes 'Y' or 'N' and updateUser sends a bit. An empty result means there is no such
        /// user or the user is not enabled; the two cases cannot be told apart from this result.
        /// </summary>
        public static bool GetDataFromTBUserSelect(string dbconLocal, string tableName, ref DataTable modt, string selectUser)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            modt = new DataTable("MoniData");
            dbconM.ConnectionString = dbconLocal;
            int retryCounter = 10;
            using (SqlDataAdapter adptPumpMRP = new SqlDataAdapter())
            {
                while (retryCounter > 0)
                {
                    try
                    {
                        sqlcmdM.Connection = dbconM;
                        sqlcmdM.Parameters.Clear();
                        sqlcmdM.CommandText = "SELECT [ROWID] ,[USERID] ,[NAME] ,[PASSWORD] ,[PERMISSION] ,[ENABLE] FROM " + tableName + " where USERID = @selectUser and ([ENABLE] = '1' or [ENABLE] = 'Y');";
                        sqlcmdM.Parameters.Add(new SqlParameter("@selectUser", selectUser ?? string.Empty));
                        adptPumpMRP.SelectCommand = sqlcmdM;
                        adptPumpMRP.Fill(modt);
                        retryCounter = -1;
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.ToString());
                        Thread.Sleep(600);
                        retryCounter--;
                    }
                }
                adptPumpMRP.Dispose();
            }
            return retryCounter < 0;
        }

        /// <summary>
        /// Same columns as GetDataFromTBUserSelect without the ENABLE filter, so a disabled user is
        /// returned as well.
        /// </summary>
        public static bool GetDataFromTBUserSelectAll(string dbconLocal, string tableName, ref DataTable modt, string selectUser)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            modt = new DataTable("MoniData");
            dbconM.ConnectionString = dbconLocal;
            int retryCounter = 10;
            using (SqlDataAdapter adptPumpMRP = new SqlDataAdapter())
            {
                while (retryCounter > 0)
                {
                    try
                    {
                        sqlcmdM.Connection = dbconM;
                        sqlcmdM.Parameters.Clear();
                        sqlcmdM.CommandText = "SELECT [ROWID] ,[USERID] ,[NAME] ,[PASSWORD] ,[PERMISSION] ,[ENABLE] FROM " + tableName + " where USERID = @selectUser;";
                        sqlcmdM.Parameters.Add(new SqlParameter("@selectUser", selectUser ?? string.Empty));
                        adptPumpMRP.SelectCommand = sqlcmdM;
                        adptPumpMRP.Fill(modt);
                        retryCounter = -1;
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.ToString());
                        Thread.Sleep(600);
                        retryCounter--;
                    }
                }
                adptPumpMRP.Dispose();
            }
            return retryCounter < 0;
        }

        /// <summary>
        /// Returns ROWID, CUSTOMERID and CUSTOMER for the matching CUSTOMERID; ENABLE is neither
        /// selected nor filtered.
        /// </summary>
        public static bool GetDataFromTBCustomerSelect(string dbconLocal, string tableName, ref DataTable modt, string selectCustomer)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            modt = new DataTable("MoniData");
            dbconM.ConnectionString = dbconLocal;
            int retryCounter = 10;
            using (SqlDataAdapter adptPumpMRP = new SqlDataAdapter())
            {
                while (retryCounter > 0)
                {
                    try
                    {
                        sqlcmdM.Connection = dbconM;
                        sqlcmdM.Parameters.Clear();
                        sqlcmdM.CommandText = "SELECT [ROWID] ,[CUSTOMERID] ,[CUSTOMER] FROM " + tableName + " where CUSTOMERID = @selectCustomer;";
                        sqlcmdM.Parameters.Add(new SqlParameter("@selectCustomer", selectCustomer ?? string.Empty));
                        adptPumpMRP.SelectCommand = sqlcmdM;
                        adptPumpMRP.Fill(modt);
                        retryCounter = -1;
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.ToString());
                        Thread.Sleep(600);
                        retryCounter--;
                    }
                }
                adptPumpMRP.Dispose();
            }
            return retryCounter < 0;
        }

        /// <summary>
        /// Returns at most one header: the most recently edited row whose REMARK3 is not 'Cancel',
        /// either for the given kanban or, when kanban is the empty string, across all kanbans.
        /// EDITDATE and EDITTIME are sorted as stored values, so the newest edit comes first.
        /// </summary>
        public static bool GetDataFromTBTT_KANBAN_HSelect_Finish(string dbconLocal, string tableName, ref DataTable modt, string kanban)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            modt = new DataTable("MoniData");
            dbconM.ConnectionString = dbconLocal;
            int retryCounter = 10;
            using (SqlDataAdapter adptPumpMRP = new SqlDataAdapter())
            {
                while (retryCounter > 0)
                {
                    try
                    {
                        sqlcmdM.Connection = dbconM;
                        sqlcmdM.Parameters.Clear();
                        // Null is not equal to string.Empty, so a null kanban takes this branch
                        // and binds an empty string, which matches only headers with an empty
                        // FRMQRKANBAN.
                        if (kanban != string.Empty)
                        {
                            sqlcmdM.CommandText = "SELECT TOP(1) [FRMQRKANBAN], [REMARK3], [KBHROWID], [CREATEDATE] FROM " + tableName + " where [FRMQRKANBAN] = @kanban and [REMARK3] <> 'Cancel' order by [EDITDATE] desc, [EDITTIME] desc;";
                            sqlcmdM.Parameters.Add(new SqlParameter("@kanban", kanban ?? string.Empty));
                        }
                        else
                        {
                            // No parameter is added here, and the Clear above removed any left
                            // from an earlier attempt, so this text runs without parameters.
                            sqlcmdM.CommandText = "SELECT TOP(1) [FRMQRKANBAN], [REMARK3], [KBHROWID], [CREATEDATE] FROM " + tableName + " where [REMARK3] <> 'Cancel' order by [EDITDATE] desc, [EDITTIME] desc;";
                        }

                        adptPumpMRP.SelectCommand = sqlcmdM;
                        adptPumpMRP.Fill(modt);
                        retryCounter = -1;
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.ToString());
                        Thread.Sleep(600);
                        retryCounter--;
                    }
                }
                adptPumpMRP.Dispose();
            }
            return retryCounter < 0;
        }

        /// <summary>
        /// Returns the newest header by CREATEDATE and CREATETIME whose REMARK3 is exactly
        /// 'Packing' or 'Printed' and whose CREATEDATE is not below a fixed cutoff string. The
        /// cutoff test compares text, which orders equal-length yyyyMMdd strings by date.
        /// </summary>
        public static bool GetDataFromTBTT_KANBAN_HSelect_Status(string dbconLocal, string tableName, ref DataTable modt)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            modt = new DataTable("MoniData");
            dbconM.ConnectionString = dbconLocal;
            int retryCounter = 10;
            using (SqlDataAdapter adptPumpMRP = new SqlDataAdapter())
            {
                while (retryCounter > 0)
                {
                    try
                    {
                        sqlcmdM.Connection = dbconM;

                        sqlcmdM.CommandText = "SELECT TOP(1) [FRMQRKANBAN], [REMARK3], [KBHROWID], [CREATEDATE] FROM " + tableName + " where (REMARK3 = 'Packing' or REMARK3 = 'Printed') and CREATEDATE >= '20230727' order by [CREATEDATE] desc, [CREATETIME] desc;";
                        adptPumpMRP.SelectCommand = sqlcmdM;
                        adptPumpMRP.Fill(modt);

                        retryCounter = -1;
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.ToString());
                        Thread.Sleep(600);
                        retryCounter--;
                    }
                }
                adptPumpMRP.Dispose();
            }
            return retryCounter < 0;
        }

        /// <summary>
        /// Returns the last-edited header in the whole table, whatever its status; an empty table
        /// gives zero rows.
        /// </summary>
        public static bool GetDataFromTBTT_KANBAN_HSelect_StatusTop1(string dbconLocal, string tableName, ref DataTable modt)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            modt = new DataTable("MoniData");
            dbconM.ConnectionString = dbconLocal;
            int retryCounter = 10;
            using (SqlDataAdapter adptPumpMRP = new SqlDataAdapter())
            {
                while (retryCounter > 0)
                {
                    try
                    {
                        sqlcmdM.Connection = dbconM;

                        sqlcmdM.CommandText = "SELECT TOP(1) [FRMQRKANBAN], [REMARK3], [KBHROWID], [CREATEDATE] FROM " + tableName + " order by [EDITDATE] desc, [EDITTIME] desc;";
                        adptPumpMRP.SelectCommand = sqlcmdM;
                        adptPumpMRP.Fill(modt);

                        retryCounter = -1;
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.ToString());
                        Thread.Sleep(600);
                        retryCounter--;
                    }
                }
                adptPumpMRP.Dispose();
            }
            return retryCounter < 0;
        }

        /// <summary>
        /// Returns the newest header, by creation stamp, that belongs to any kanban other than
        /// kanban. Rows with a NULL FRMQRKANBAN fail the &lt;&gt; test and are skipped.
        /// </summary>
        public static bool GetDataFromTBTT_KANBAN_HSelect_Finish_Top(string dbconLocal, string tableName, ref DataTable modt, string kanban)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            modt = new DataTable("MoniData");
            dbconM.ConnectionString = dbconLocal;
            int retryCounter = 10;
            using (SqlDataAdapter adptPumpMRP = new SqlDataAdapter())
            {
                while (retryCounter > 0)
                {
                    try
                    {
                        sqlcmdM.Connection = dbconM;
                        sqlcmdM.Parameters.Clear();
                        sqlcmdM.CommandText = "SELECT TOP(1) [FRMQRKANBAN], [REMARK3], [KBHROWID], [CREATEDATE] FROM " + tableName + " where [FRMQRKANBAN] <> @kanban order by [CREATEDATE] desc, [CREATETIME] desc;";
                        sqlcmdM.Parameters.Add(new SqlParameter("@kanban", kanban ?? string.Empty));
                        adptPumpMRP.SelectCommand = sqlcmdM;
                        adptPumpMRP.Fill(modt);
                        retryCounter = -1;
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.ToString());
                        Thread.Sleep(600);
                        retryCounter--;
                    }
                }
                adptPumpMRP.Dispose();
            }
            return retryCounter < 0;
        }

        /// <summary>
        /// Lists the kanbans that have at least one header in 'HoldPrinted' or 'HoldPacking',
        /// sorted. GROUP BY collapses repeats, so a kanban with several held headers appears once.
        /// </summary>
        public static bool GetDataFromTBTT_KANBAN_HSelect_Hold(string dbconLocal, string tableName, ref DataTable modt)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            modt = new DataTable("MoniData");
            dbconM.ConnectionString = dbconLocal;
            int retryCounter = 10;
            using (SqlDataAdapter adptPumpMRP = new SqlDataAdapter())
            {
                while (retryCounter > 0)
                {
                    try
                    {
                        sqlcmdM.Connection = dbconM;
                        sqlcmdM.CommandText = "SELECT [FRMQRKANBAN] FROM " + tableName + " where [REMARK3] = 'HoldPrinted' or [REMARK3] = 'HoldPacking' group by FRMQRKANBAN order by [FRMQRKANBAN] ;";
                        adptPumpMRP.SelectCommand = sqlcmdM;
                        adptPumpMRP.Fill(modt);
                        retryCounter = -1;
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.ToString());
                        Thread.Sleep(600);
                        retryCounter--;
                    }
                }
                adptPumpMRP.Dispose();
            }
            return retryCounter < 0;
        }

        /// <summary>
        /// Finds today's headers for a kanban that are not cancelled and were created in the same
        /// half of the day as the current time. Both the date and the time come from the local
        /// clock.
        /// </summary>
        public static bool GetDataFromTBTT_KANBAN_HSelect(string dbconLocal, string tableName, ref DataTable modt, string selectFRMQRKANBAN)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            modt = new DataTable("MoniData");
            dbconM.ConnectionString = dbconLocal;
            int retryCounter = 10;
            using (SqlDataAdapter adptPumpMRP = new SqlDataAdapter())
            {
                while (retryCounter > 0)
                {
                    try
                    {
                        // The time is read inside each attempt, so a retry that runs after noon
                        // searches the afternoon half even if the first attempt began in the
                        // morning.
                        string nTime = DateTime.Now.ToString("HHmmss");

                        sqlcmdM.Connection = dbconM;
                        sqlcmdM.Parameters.Clear();
                        // nTime is the HHmmss time as an int. At 11:59:59 it is 115959, which is
                        // <= 120000, so the morning half is searched; at 12:00:01 it is 120001 and
                        // the afternoon branch runs. Exactly 12:00:00 counts as morning both here
                        // and in the SQL.
                        if(Convert.ToInt32(nTime) <= 120000)
                        {
                            // CREATETIME is cast to int in SQL, so a stored '093000' compares as
                            // 93000. A CREATETIME that is not numeric makes the query fail and the
                            // attempt retry.
                            sqlcmdM.CommandText = "SELECT [FRMQRKANBAN], [KBHROWID]  FROM " + tableName + " where FRMQRKANBAN = @selectFRMQRKANBAN and REMARK3 <> 'Cancel' and CREATEDATE = '" + DateTime.Now.ToString("yyyyMMdd") + "' and cast(CREATETIME as int) <= 120000 ;";
                        }
                        else 
                        {
                            sqlcmdM.CommandText = "SELECT [FRMQRKANBAN], [KBHROWID]  FROM " + tableName + " where FRMQRKANBAN = @selectFRMQRKANBAN and REMARK3 <> 'Cancel' and CREATEDATE = '" + DateTime.Now.ToString("yyyyMMdd") + "' and cast(CREATETIME as int) > 120000 ;";
                        }
                        sqlcmdM.Parameters.Add(new SqlParameter("@selectFRMQRKANBAN", selectFRMQRKANBAN ?? string.Empty));
                        adptPumpMRP.SelectCommand = sqlcmdM;
                        adptPumpMRP.Fill(modt);
                        retryCounter = -1;
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.ToString());
                        Thread.Sleep(600);
                        retryCounter--;
                    }
                }
                adptPumpMRP.Dispose();
            }
            return retryCounter < 0;
        }

        /// <summary>
        /// Returns headers of a kanban that are neither 'Cancel' nor 'Finish', have a CREATEDATE
        /// not below a fixed cutoff string, and have a KBHROWID at least as high as the lowest
        /// KBHROWID among that kanban's 'Printed' or 'Packing' headers.
        /// </summary>
        public static bool GetDataFromTBTT_KANBAN_HSelect_Temp(string dbconLocal, string tableName, ref DataTable modt, string selectFRMQRKANBAN)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            modt = new DataTable("MoniData");
            dbconM.ConnectionString = dbconLocal;
            int retryCounter = 10;
            using (SqlDataAdapter adptPumpMRP = new SqlDataAdapter())
            {
                while (retryCounter > 0)
                {
                    try
                    {
                        string nTime = DateTime.Now.ToString("HHmmss");

                        sqlcmdM.Connection = dbconM;
                        sqlcmdM.Parameters.Clear();
                        // The subquery names TT_KANBAN_H directly, while the outer table comes
                        // from tableName. If the kanban has no 'Printed' or 'Packing' header, MIN
                        // returns NULL, the >= test is never true, and the result is empty.
                        // Example: Printed headers at KBHROWID 15 and 18 set the floor at 15, so
                        // qualifying headers from 15 upward are returned.
                        sqlcmdM.CommandText = "SELECT [FRMQRKANBAN], [KBHROWID]  FROM " + tableName + " where FRMQRKANBAN = @selectFRMQRKANBAN and REMARK3 <> 'Cancel' and REMARK3 <> 'Finish' and CREATEDATE >= '20230727' and  (KBHROWID >= (SELECT MIN(KBHROWID) AS Expr1 FROM TT_KANBAN_H AS TT_KANBAN_H_1 WHERE FRMQRKANBAN = @selectFRMQRKANBAN and ((REMARK3 = 'Printed') or (REMARK3 = 'Packing')) )) ;";
                        sqlcmdM.Parameters.Add(new SqlParameter("@selectFRMQRKANBAN", selectFRMQRKANBAN ?? string.Empty));
                        adptPumpMRP.SelectCommand = sqlcmdM;
                        adptPumpMRP.Fill(modt);
                        retryCounter = -1;
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.ToString());
                        Thread.Sleep(600);
                        retryCounter--;
                    }
                }
                adptPumpMRP.Dispose();
            }
            return retryCounter < 0;
        }

        /// <summary>
        /// Returns today's headers for the kanban whose REMARK3 is 'PrintedH' or 'PackingH'. Unlike
        /// GetDataFromTBTT_KANBAN_HSelect, there is no morning/afternoon split.
        /// </summary>
        public static bool GetDataFromTBTT_KANBAN_HSelect_TempH(string dbconLocal, string tableName, ref DataTable modt, string selectFRMQRKANBAN)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            modt = new DataTable("MoniData");
            dbconM.ConnectionString = dbconLocal;
            int retryCounter = 10;
            using (SqlDataAdapter adptPumpMRP = new SqlDataAdapter())
            {
                while (retryCounter > 0)
                {
                    try
                    {
                        string nTime = DateTime.Now.ToString("HHmmss");

                        sqlcmdM.Connection = dbconM;
                        sqlcmdM.Parameters.Clear();
                        sqlcmdM.CommandText = "SELECT [FRMQRKANBAN], [KBHROWID]  FROM " + tableName + " where FRMQRKANBAN = @selectFRMQRKANBAN and (REMARK3 = 'PrintedH' or REMARK3 = 'PackingH') and CREATEDATE = '" + DateTime.Now.ToString("yyyyMMdd") + "' ;";
                        sqlcmdM.Parameters.Add(new SqlParameter("@selectFRMQRKANBAN", selectFRMQRKANBAN ?? string.Empty));
                        adptPumpMRP.SelectCommand = sqlcmdM;
                        adptPumpMRP.Fill(modt);
                        retryCounter = -1;
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.ToString());
                        Thread.Sleep(600);
                        retryCounter--;
                    }
                }
                adptPumpMRP.Dispose();
            }
            return retryCounter < 0;
        }

        /// <summary>
        /// Uses the same half-day split as GetDataFromTBTT_KANBAN_HSelect but keeps only rows whose
        /// REMARK3 is 'Finish', which also satisfies the &lt;&gt; 'Cancel' test.
        /// </summary>
        public static bool GetDataFromTBTT_KANBAN_HSelect_Finish_Half(string dbconLocal, string tableName, ref DataTable modt, string selectFRMQRKANBAN)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            modt = new DataTable("MoniData");
            dbconM.ConnectionString = dbconLocal;
            int retryCounter = 10;
            using (SqlDataAdapter adptPumpMRP = new SqlDataAdapter())
            {
                while (retryCounter > 0)
                {
                    try
                    {
                        string nTime = DateTime.Now.ToString("HHmmss");

                        sqlcmdM.Connection = dbconM;
                        sqlcmdM.Parameters.Clear();
                        // The same comparison as in GetDataFromTBTT_KANBAN_HSelect: values up to
                        // 120000 choose the rows created at or before noon, and later times choose
                        // rows created after it.
                        if (Convert.ToInt32(nTime) <= 120000)
                        {
                            sqlcmdM.CommandText = "SELECT [FRMQRKANBAN], [KBHROWID]  FROM " + tableName + " where FRMQRKANBAN = @selectFRMQRKANBAN and REMARK3 <> 'Cancel' and CREATEDATE = '" + DateTime.Now.ToString("yyyyMMdd") + "' and cast(CREATETIME as int) <= 120000 and [REMARK3] = 'Finish';";
                        }
                        else
                        {
                            sqlcmdM.CommandText = "SELECT [FRMQRKANBAN], [KBHROWID]  FROM " + tableName + " where FRMQRKANBAN = @selectFRMQRKANBAN and REMARK3 <> 'Cancel' and CREATEDATE = '" + DateTime.Now.ToString("yyyyMMdd") + "' and cast(CREATETIME as int) > 120000 and [REMARK3] = 'Finish';";
                        }
                        sqlcmdM.Parameters.Add(new SqlParameter("@selectFRMQRKANBAN", selectFRMQRKANBAN ?? string.Empty));
                        adptPumpMRP.SelectCommand = sqlcmdM;
                        adptPumpMRP.Fill(modt);
                        retryCounter = -1;
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.ToString());
                        Thread.Sleep(600);
                        retryCounter--;
                    }
                }
                adptPumpMRP.Dispose();
            }
            return retryCounter < 0;
        }

        /// <summary>
        /// Returns all headers of the kanban in 'HoldPacking' or 'HoldPrinted', with REMARK3
        /// included so the caller can tell which hold each row is in; the N'' literals are Unicode
        /// strings.
        /// </summary>
        public static bool GetDataFromTBTT_KANBAN_HSelectHold(string dbconLocal, string tableName, ref DataTable modt, string selectFRMQRKANBAN)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            modt = new DataTable("MoniData");
            dbconM.ConnectionString = dbconLocal;
            int retryCounter = 10;
            using (SqlDataAdapter adptPumpMRP = new SqlDataAdapter())
            {
                while (retryCounter > 0)
                {
                    try
                    {
                        string nTime = DateTime.Now.ToString("HHmmss");

                        sqlcmdM.Connection = dbconM;
                        sqlcmdM.Parameters.Clear();
                        sqlcmdM.CommandText = "SELECT [FRMQRKANBAN], [KBHROWID], [REMARK3]  FROM " + tableName + " where FRMQRKANBAN = @selectFRMQRKANBAN and (REMARK3 = N'HoldPacking' or REMARK3 = N'HoldPrinted');";
                        sqlcmdM.Parameters.Add(new SqlParameter("@selectFRMQRKANBAN", selectFRMQRKANBAN ?? string.Empty));
                        adptPumpMRP.SelectCommand = sqlcmdM;
                        adptPumpMRP.Fill(modt);
                        retryCounter = -1;
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.ToString());
                        Thread.Sleep(600);
                        retryCounter--;
                    }
                }
                adptPumpMRP.Dispose();
            }
            return retryCounter < 0;
        }

        /// <summary>
        /// Returns every header of the kanban whose REMARK3 is not 'Cancel' and whose CREATEDATE is
        /// not below the fixed cutoff string, with KBHROWID and REMARK3. No time-of-day or
        /// date-of-today limit applies here.
        /// </summary>
        public static bool GetDataFromTBTT_KANBAN_HSelect_Cancel(string dbconLocal, string tableName, ref DataTable modt, string selectFRMQRKANBAN, string strCreateDate)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            modt = new DataTable("MoniData");
            dbconM.ConnectionString = dbconLocal;
            int retryCounter = 10;
            using (SqlDataAdapter adptPumpMRP = new SqlDataAdapter())
            {
                while (retryCounter > 0)
                {
                    try
                    {
                        string nTime = DateTime.Now.ToString("HHmmss");

                        sqlcmdM.Connection = dbconM;
                        sqlcmdM.Parameters.Clear();
                        sqlcmdM.CommandText = "SELECT [FRMQRKANBAN], [KBHROWID], [REMARK3]  FROM " + tableName + " where FRMQRKANBAN = @selectFRMQRKANBAN and REMARK3 <> 'Cancel' and  CREATEDATE >= '20230727' ; ";
                        sqlcmdM.Parameters.Add(new SqlParameter("@selectFRMQRKANBAN", selectFRMQRKANBAN ?? string.Empty));
                        adptPumpMRP.SelectCommand = sqlcmdM;
                        adptPumpMRP.Fill(modt);
                        retryCounter = -1;
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.ToString());
                        Thread.Sleep(600);
                        retryCounter--;
                    }
                }
                adptPumpMRP.Dispose();
            }
            return retryCounter < 0;
        }

        /// <summary>
        /// Returns the header of the kanban with the highest KBHROWID, whatever its REMARK3,
        /// 'Cancel' included, so at most one row.
        /// </summary>
        public static bool GetDataFromTBTT_KANBAN_HSelect_Packing(string dbconLocal, string tableName, ref DataTable modt, string selectFRMQRKANBAN)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            modt = new DataTable("MoniData");
            dbconM.ConnectionString = dbconLocal;
            int retryCounter = 10;
            using (SqlDataAdapter adptPumpMRP = new SqlDataAdapter())
            {
                while (retryCounter > 0)
                {
                    try
                    {
                        string nTime = DateTime.Now.ToString("HHmmss");

                        sqlcmdM.Connection = dbconM;
                        sqlcmdM.Parameters.Clear();
                        sqlcmdM.CommandText = "SELECT TOP (1) [FRMQRKANBAN], [KBHROWID], [REMARK3]  FROM " + tableName + " where FRMQRKANBAN = @selectFRMQRKANBAN Order by [KBHROWID] desc  ; ";
                        sqlcmdM.Parameters.Add(new SqlParameter("@selectFRMQRKANBAN", selectFRMQRKANBAN ?? string.Empty));
                        adptPumpMRP.SelectCommand = sqlcmdM;
                        adptPumpMRP.Fill(modt);
                        retryCounter = -1;
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.ToString());
                        Thread.Sleep(600);
                        retryCounter--;
                    }
                }
                adptPumpMRP.Dispose();
            }
            return retryCounter < 0;
        }

        /// <summary>
        /// Returns QRSERIAL rows for the scanned serial whose REMARK3 is neither 'Cancel' nor
        /// 'Delete'; an empty table means no such line exists. 'NG' lines are still returned, and
        /// lines with a NULL REMARK3 are not.
        /// </summary>
        public static bool GetDataFromTBTT_KANBAN_LSelect(string dbconLocal, string tableName, ref DataTable modt, string selectQRScan)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            modt = new DataTable("MoniData");
            dbconM.ConnectionString = dbconLocal;
            int retryCounter = 10;
            using (SqlDataAdapter adptPumpMRP = new SqlDataAdapter())
            {
                while (retryCounter > 0)
                {
                    try
                    {
                        sqlcmdM.Connection = dbconM;
                        sqlcmdM.Parameters.Clear();
                        sqlcmdM.CommandText = "SELECT [QRSERIAL]  FROM " + tableName + " where QRSERIAL = @selectQRScan and REMARK3 <> 'Cancel' and REMARK3 <> 'Delete';";
                        sqlcmdM.Parameters.Add(new SqlParameter("@selectQRScan", selectQRScan ?? string.Empty));
                        adptPumpMRP.SelectCommand = sqlcmdM;
                        adptPumpMRP.Fill(modt);
                        retryCounter = -1;
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.ToString());
                        Thread.Sleep(600);
                        retryCounter--;
                    }
                }
                adptPumpMRP.Dispose();
            }
            return retryCounter < 0;
        }

        /// <summary>
        /// Returns the lines of one header in KBLROWID order, skipping 'Cancel' and 'Delete'. strID
        /// is bound as a string, and SQL Server compares it against KBHROWID.
        /// </summary>
        public static bool GetDataFromTBTT_KANBAN_L_ID(string dbconLocal, string tableName, ref DataTable modt, string strID)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            modt = new DataTable("MoniData");
            dbconM.ConnectionString = dbconLocal;
            int retryCounter = 10;
            using (SqlDataAdapter adptPumpMRP = new SqlDataAdapter())
            {
                while (retryCounter > 0)
                {
                    try
                    {
                        sqlcmdM.Connection = dbconM;
                        sqlcmdM.Parameters.Clear();
                        sqlcmdM.CommandText = "SELECT [QRSERIAL], [DRYTIME], [EXPIREDATE]  FROM " + tableName + " where KBHROWID = @strID and REMARK3 <> 'Cancel' and REMARK3 <> 'Delete' order by KBLROWID;";
                        sqlcmdM.Parameters.Add(new SqlParameter("@strID", strID ?? string.Empty));
                        adptPumpMRP.SelectCommand = sqlcmdM;
                        adptPumpMRP.Fill(modt);
                        retryCounter = -1;
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.ToString());
                        Thread.Sleep(600);
                        retryCounter--;
                    }
                }
                adptPumpMRP.Dispose();
            }
            return retryCounter < 0;
        }

        /// <summary>
        /// Returns one row holding the highest ROWID in tableName. The column has no name in the
        /// SQL, so callers read it by index. An empty table still yields one row, holding DBNull.
        /// </summary>
        public static bool GetDataFromTBSelectMaxID(string dbconLocal, string tableName, ref DataTable modt)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            modt = new DataTable("MoniData");
            dbconM.ConnectionString = dbconLocal;
            int retryCounter = 10;
            using (SqlDataAdapter adptPumpMRP = new SqlDataAdapter())
            {
                while (retryCounter > 0)
                {
                    try
                    {
                        sqlcmdM.Connection = dbconM;
                        sqlcmdM.CommandText = "SELECT Max(ROWID) FROM " + tableName + " ;";
                        adptPumpMRP.SelectCommand = sqlcmdM;
                        adptPumpMRP.Fill(modt);
                        retryCounter = -1;
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.ToString());
                        Thread.Sleep(600);
                        retryCounter--;
                    }
                }
                adptPumpMRP.Dispose();
            }
            return retryCounter < 0;
        }

        /// <summary>
        /// Same as GetDataFromTBSelectMaxID for KBHROWID. The read is a separate call from
        /// insertTT_KANBAN_H, so it gives the header just inserted only when no other header was
        /// inserted in between.
        /// </summary>
        public static bool GetDataFromTBSelectTT_KANBAN_HMaxID(string dbconLocal, string tableName, ref DataTable modt)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            modt = new DataTable("MoniData");
            dbconM.ConnectionString = dbconLocal;
            int retryCounter = 10;
            using (SqlDataAdapter adptPumpMRP = new SqlDataAdapter())
            {
                while (retryCounter > 0)
                {
                    try
                    {
                        sqlcmdM.Connection = dbconM;
                        sqlcmdM.CommandText = "SELECT Max(KBHROWID) FROM " + tableName + " ;";
                        adptPumpMRP.SelectCommand = sqlcmdM;
                        adptPumpMRP.Fill(modt);
                        retryCounter = -1;
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.ToString());
                        Thread.Sleep(600);
                        retryCounter--;
                    }
                }
                adptPumpMRP.Dispose();
            }
            return retryCounter < 0;
        }

        /// <summary>
        /// Returns the USERID when a TM_USER row with that id exists, whatever its ENABLE value;
        /// zero rows means the id is not in the table.
        /// </summary>
        public static bool GetDataFromTBSelectUser(string dbconLocal, string tableName, ref DataTable modt, string userID)
        {
            SqlConnection dbconM = new SqlConnection();
            SqlCommand sqlcmdM = new SqlCommand();
            modt = new DataTable("MoniData");
            dbconM.ConnectionString = dbconLocal;
            int retryCounter = 10;
            using (SqlDataAdapter adptPumpMRP = new SqlDataAdapter())
            {
                while (retryCounter > 0)
                {
                    try
                    {
                        sqlcmdM.Connection = dbconM;
                        sqlcmdM.Parameters.Clear();
                        sqlcmdM.CommandText = "SELECT USERID FROM " + tableName + " where USERID = @userID; ";
                        sqlcmdM.Parameters.Add(new SqlParameter("@userID", userID ?? string.Empty));
                        adptPumpMRP.SelectCommand = sqlcmdM;
                        adptPumpMRP.Fill(modt);
                        retryCounter = -1;
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e.ToString());
                        Thread.Sleep(600);
                        retryCounter--;
                    }
                }
                adptPumpMRP.Dispose();
            }
            return retryCounter < 0;
        }
    }
}

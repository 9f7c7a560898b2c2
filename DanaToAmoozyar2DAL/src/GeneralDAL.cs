/*
 * Runs SQL commands against one of two connection strings held in static state and returns a
 * table, a scalar or an affected-row count. The static constructor decrypts both strings from
 * settings and keeps them as defaults. UpdateConnection then rewrites those defaults with the
 * server, login and school code from PreJobs. UseMasterDB picks which string the next call uses,
 * so callers set it before a command and clear it afterwards. Every execute path passes Unicode
 * string parameters through CorrectChars before running and RecorrectChars after, and TableExecute
 * applies RecorrectChars to each string value it reads.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using StringCorrection;
using DanaToAmoozyar2DAL.Encryption;

namespace DanaToAmoozyar2DAL
{
    public static class GeneralDAL
    {
        /// <summary>
        /// Runs once before first use of the class; the defaults it stores are the base that every
        /// later UpdateConnection call rebuilds from.
        /// </summary>
        static GeneralDAL()
        {
            UseMasterDB = false;

            try
            {
                Properties.Settings oSettings = new DanaToAmoozyar2DAL.Properties.Settings();

                m_strConnectionString = oSettings.ConnectionSt;
                m_strMasterCtr = oSettings.MasterCn;

                // Both settings values are stored DES-encrypted; each is decrypted with the shared
                // key and its own Base64 initialization vector.
                m_strMasterCtr = StringEncryption.Decrypt(m_strMasterCtr, "PRIVATE_KEY_PLACEHOLDER", "11uQaTkFuxs=", EncryptionAlgorithm.DES);
                m_strConnectionString = StringEncryption.Decrypt(m_strConnectionString, "PRIVATE_KEY_PLACEHOLDER", "/scEX7z6plc=", EncryptionAlgorithm.DES);
            }
            catch (Exception)
            {
                // If reading or decrypting the settings throws, the main connection falls back to
                // an encrypted string built into the code and decrypted the same way; the master
                // string keeps whatever value it had reached.
                m_strConnectionString = "ENCRYPTED_CONNECTION_STRING_PLACEHOLDER";
                m_strConnectionString = StringEncryption.Decrypt(m_strConnectionString, "PRIVATE_KEY_PLACEHOLDER", "/+m9/RBfMXxI=", EncryptionAlgorithm.DES);
            }

            // Keeps the decrypted strings with their tokens intact so UpdateConnection can replace
            // those tokens again on each call.
            sDefaultConn = m_strConnectionString;
            sDefaultMsterConn = m_strMasterCtr;

            // Uses whatever PreJobs values exist at this point; because each call rebuilds from
            // the stored defaults, calling it again after ServerName, Username or Password change
            // picks up the new values.
            UpdateConnection();

            // LogErr writes under this folder, and LogPath creates the folder if it is missing.
            m_strErrorLogPath = "D:";
        }

        /// <summary>
        /// The active strings, rewritten by UpdateConnection and UpdateConnectionSTring from the
        /// sDefault copies, which are not changed after the constructor.
        /// </summary>
        private static string m_strConnectionString;
        private static string sDefaultMsterConn;
        private static string sDefaultConn;
        private static string m_strMasterCtr;
        private static string m_strErrorLogPath;

        /// <summary>
        /// Creates the folder on demand, so each read may touch the disk; a failure here is caught
        /// by LogErr's try block, which then skips logging.
        /// </summary>
        private static string LogPath
        {
            get
            {
                if (!Directory.Exists(m_strErrorLogPath))
                {
                    Directory.CreateDirectory(m_strErrorLogPath);
                }

                return m_strErrorLogPath;
            }
        }

        /// <summary>
        /// Evaluated on every Connection read, so switching UseMasterDB affects the next command
        /// without touching any open connection.
        /// </summary>
        private static string ConnectionString
        {
            get
            {
                if (UseMasterDB == false)
                {
                    return m_strConnectionString;
                }
                else
                {
                    return m_strMasterCtr;
                }
            }
        }

        /// <summary>
        /// Each read builds a new, unopened connection that the caller owns and disposes through
        /// its using block.
        /// </summary>
        private static SqlConnection Connection
        {
            get
            {
                return new SqlConnection(ConnectionString);
            }
        }

        private static string sExeption = "";
        /// <summary>
        /// Holds the message of the last open failure caught by ScalarExecute; nothing in this
        /// class clears it.
        /// </summary>
        public static string Exeption
        {
            get { return sExeption; }
            set { sExeption = value; }
        }

        /// <summary>
        /// Shared switch read by ConnectionString and NonQueryExecute; being static, it applies to
        /// every caller of this class at once.
        /// </summary>
        public static bool UseMasterDB { get; set; }

        private static bool bIsFirstTime = false;
        /// <summary>
        /// When true, ScalarExecute catches connection-open failures instead of throwing them.
        /// </summary>
        public static bool IsFirstTime
        {
            get { return bIsFirstTime; }
            set { bIsFirstTime = value; }
        }

        /// <summary>
        /// Reads the full result set into a DataTable, building each column's type from the
        /// reader's schema rather than letting a DataAdapter infer it.
        /// </summary>
        private static DataTable TableExecute(SqlCommand sqlCmd)
        {
            CorrectSQLParameters(sqlCmd);

            using(SqlConnection conn = Connection)
            using (DataTable dt = new DataTable())
            {
                sqlCmd.Connection = conn;
                conn.Open();

                SqlDataReader sqlReader = sqlCmd.ExecuteReader();

                // One schema row per result column, in ordinal order, so column i of dt lines up
                // with reader field i in the row loop below.
                DataTable schemaTable = sqlReader.GetSchemaTable();

                int iColumsCount = 0;

                #region Add Columns to Table

                foreach (DataRow schemaRow in schemaTable.Rows)
                {
                    DataColumn dtCol = new DataColumn();
                    dtCol.ColumnName = schemaRow["ColumnName"].ToString();

                    // Maps SQL provider types to CLR types: all text types become String and both
                    // float kinds become Double. Any unlisted type falls back to the schema row's
                    // own DataType, e.g. a decimal column becomes System.Decimal.
                    switch ((SqlDbType)schemaRow["ProviderType"])
                    {
                        case SqlDbType.BigInt:
                            dtCol.DataType = typeof(System.Int64);
                            break;
                        case SqlDbType.Bit:
                            dtCol.DataType = typeof(System.Boolean);
                            break;
                        case SqlDbType.Char:
                            dtCol.DataType = typeof(System.String);
                            break;
                        case SqlDbType.DateTime:
                            dtCol.DataType = typeof(System.DateTime);
                            break;
                        case SqlDbType.Float:
                            dtCol.DataType = typeof(System.Double);
                            break;
                        case SqlDbType.Int:
                            dtCol.DataType = typeof(System.Int32);
                            break;
                        case SqlDbType.NChar:
                            dtCol.DataType = typeof(System.String);
                            break;
                        case SqlDbType.NText:
                            dtCol.DataType = typeof(System.String);
                            break;
                        case SqlDbType.NVarChar:
                            dtCol.DataType = typeof(System.String);
                            break;
                        case SqlDbType.Real:
                            dtCol.DataType = typeof(System.Double);
                            break;
                        case SqlDbType.SmallDateTime:
                            dtCol.DataType = typeof(System.DateTime);
                            break;
                        case SqlDbType.SmallInt:
                            dtCol.DataType = typeof(System.Int16);
                            break;
                        case SqlDbType.Text:
                            dtCol.DataType = typeof(System.String);
                            break;
                        // Timestamp (rowversion) values come back as byte arrays.
                        case SqlDbType.Timestamp:
                            dtCol.DataType = typeof(System.Byte[]);
                            break;
                        case SqlDbType.TinyInt:
                            dtCol.DataType = typeof(System.Byte);
                            break;
                        case SqlDbType.VarChar:
                            dtCol.DataType = typeof(System.String);
                            break;
                        default:
                            dtCol.DataType = (Type)schemaRow["DataType"];
                            break;
                    }

                    dt.Columns.Add(dtCol);
                    iColumsCount++;
                }

                #endregion

                #region Add Rows to Table

                while (sqlReader.Read())
                {
                    DataRow dtRow = dt.NewRow();

                    // Null fields become DBNull; string-typed columns have their text passed
                    // through RecorrectChars, and other values are copied as the reader returns
                    // them.
                    for (int i = 0; i < iColumsCount; i++)
                    {
                        if (!sqlReader.IsDBNull(i))
                        {
                            if (dt.Columns[i].DataType == typeof(System.String))
                            {
                                dtRow[i] = StringCorrection.TextTools.RecorrectChars(sqlReader.GetString(i));
                            }
                            else
                            {
                                dtRow[i] = sqlReader[i];
                            }
                            
                        }
                        else
                        {
                            dtRow[i] = DBNull.Value;
                        }
                    }

                    dt.Rows.Add(dtRow);
                }

                #endregion

                sqlReader.Close();

                conn.Close();

                // Runs only after the read succeeds; if the command throws, the parameters keep
                // the values CorrectSQLParameters gave them.
                ReCorrectSQLParameters(sqlCmd);

                return dt;
            }
        }

        /// <summary>
        /// Runs the command in its own transaction and returns the first column of the first row,
        /// or null when the result set is empty.
        /// </summary>
        private static object ScalarExecute(SqlCommand sqlCmd)
        {            
            CorrectSQLParameters(sqlCmd);

            using (SqlConnection conn = Connection)
            {
                // With IsFirstTime set, a failed open is not thrown: the message goes to Exeption
                // and the boxed bool true is returned instead of a query value.
                if (bIsFirstTime == false)
                {
                    conn.Open();
                }
                else
                {
                    try
                    {
                        conn.Open();
                    }
                    catch (Exception e)
                    {
                        sExeption = e.Message;
                        return true;
                    }
                }

                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    sqlCmd.Connection = conn;
                    sqlCmd.Transaction = trans;
                    object result = sqlCmd.ExecuteScalar();

                    // If ExecuteScalar throws, this commit is skipped and disposing the
                    // transaction rolls it back.
                    trans.Commit();

                    ReCorrectSQLParameters(sqlCmd);

                    conn.Close();

                    return result;
                }
            }
        }

        /// <summary>
        /// Returns the affected-row count reported by ExecuteNonQuery.
        /// </summary>
        private static int NonQueryExecute(SqlCommand sqlCmd)
        {
            CorrectSQLParameters(sqlCmd);

            using(SqlConnection conn = Connection)
            {
                conn.Open();

                // On the main database the statement runs in a committed transaction. Against
                // master it runs without one; PreJobs sends CREATE DATABASE and DROP DATABASE this
                // way, and SQL Server does not allow those inside a user transaction.
                if (UseMasterDB == false)
                {
                    using (SqlTransaction trans = conn.BeginTransaction())
                    {
                        sqlCmd.Connection = conn;
                        sqlCmd.Transaction = trans;
                        int iResult = sqlCmd.ExecuteNonQuery();

                        trans.Commit();

                        ReCorrectSQLParameters(sqlCmd);

                        conn.Close();

                        return iResult;
                    }
                }
                else
                {
                    sqlCmd.Connection = conn;
                    int iResult = sqlCmd.ExecuteNonQuery();

                    ReCorrectSQLParameters(sqlCmd);

                    conn.Close();

                    return iResult;
                }
            }
        }

        /// <summary>
        /// Changes only NVarChar, NChar and NText parameters whose value is a string; other
        /// parameters, including ones holding DBNull, are left alone.
        /// </summary>
        private static void CorrectSQLParameters(SqlCommand sqlCmd)
        {
            foreach (SqlParameter sqlPm in sqlCmd.Parameters)
            {
                if ((sqlPm.SqlDbType == SqlDbType.NVarChar || sqlPm.SqlDbType == SqlDbType.NChar || sqlPm.SqlDbType == SqlDbType.NText) && sqlPm.Value is string)
                {
                    sqlPm.Value = StringCorrection.TextTools.CorrectChars((string)sqlPm.Value);
                }
            }
        }

        /// <summary>
        /// Same filter as CorrectSQLParameters but using RecorrectChars, applied after execution so
        /// the caller's command holds values passed through both calls.
        /// </summary>
        private static void ReCorrectSQLParameters(SqlCommand sqlCmd)
        {
            foreach (SqlParameter sqlPm in sqlCmd.Parameters)
            {
                if ((sqlPm.SqlDbType == SqlDbType.NVarChar || sqlPm.SqlDbType == SqlDbType.NChar || sqlPm.SqlDbType == SqlDbType.NText) && sqlPm.Value is string)
                {
                    sqlPm.Value = StringCorrection.TextTools.RecorrectChars((string)sqlPm.Value);
                }
            }
        }

        /// <summary>
        /// Dispatches by execution type; an unlisted ExecutionType value returns null without
        /// running the command.
        /// </summary>
        public static object ExecuteCommand(SqlCommand sqlCmd, ExecutionType exeType)
        {
            switch(exeType)
            {
                case ExecutionType.Table:
                    return TableExecute(sqlCmd);
                case ExecutionType.Scalar:
                    return ScalarExecute(sqlCmd);
                case ExecutionType.NonQuery:
                    return NonQueryExecute(sqlCmd);
                default:
                    return null;
            }
        }

        /// <summary>
        /// The cast holds because the Table branch returns TableExecute's DataTable.
        /// </summary>
        public static DataTable ExecuteCommand(SqlCommand sqlCmd)
        {
            return (DataTable)ExecuteCommand(sqlCmd, ExecutionType.Table);
        }

        /// <summary>
        /// Rebuilds both active strings from the stored defaults by literal text replacement. The
        /// server token becomes ServerName, each "sa" becomes Username and each "master" becomes
        /// Password. On the main string, "Dana" gets the first school code appended, e.g. code 123
        /// turns "Dana" into "Dana_123". Starting from the defaults each time keeps repeated calls
        /// from stacking suffixes.
        /// </summary>
        public static void UpdateConnection()
        {
            m_strConnectionString = sDefaultConn.Replace("computername\\sqlexpress", PreJobs.ServerName).Replace("sa", PreJobs.Username).Replace("master", PreJobs.Password).Replace("Dana","Dana_"+PajooheshConvert.Global.SchoolCodes[0].ToString());
            m_strMasterCtr = sDefaultMsterConn.Replace("computername\\sqlexpress", PreJobs.ServerName).Replace("sa", PreJobs.Username).Replace("master",PreJobs.Password);
        }

        /// <summary>
        /// Appends one line per call to DALError.log with a timestamp, the error message and line,
        /// the command text and type, and then each parameter's direction, name, type, size and
        /// value. If the file cannot be opened, the error is dropped without notice.
        /// </summary>
        internal static void LogErr(SqlException exp, SqlCommand sqlCmd)
        {
            StreamWriter logWriter;
            try
            {
                string logFile = LogPath + "\\DALError.log";
                logWriter = new StreamWriter(logFile, true, Encoding.UTF8);
            }
            catch (Exception)
            {

                return;
            }
            logWriter.Write(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            logWriter.Write("> ");
            logWriter.Write(exp.Message + " on Line: " + exp.LineNumber);
            logWriter.Write("\tSqlCommand:");
            logWriter.Write(sqlCmd.CommandText + "\\" + sqlCmd.CommandType);
            logWriter.Write(":Parameters> ");

            foreach (SqlParameter sqlPm in sqlCmd.Parameters)
            {
                // A null value prints as NULL, while DBNull.Value prints as an empty string
                // through its ToString.
                logWriter.Write(sqlPm.Direction + "-" + sqlPm.ParameterName + "(" + sqlPm.SqlDbType + " " + sqlPm.Size + ")=" + (sqlPm.Value == null ? "NULL" : sqlPm.Value.ToString()) + "|");
            }

            logWriter.Write(logWriter.NewLine);
            logWriter.Close();
            logWriter.Dispose();
        }

        /// <summary>
        /// Works like UpdateConnection but targets the local default instance "." with a fixed
        /// database suffix and leaves the login tokens unreplaced.
        /// </summary>
        public static void UpdateConnectionSTring()
        {
            m_strConnectionString = sDefaultConn.Replace("computername\\sqlexpress", ".").Replace("Dana", "Dana_11241701");
            m_strMasterCtr = sDefaultMsterConn.Replace("computername\\sqlexpress", ".");
        }
    }
}

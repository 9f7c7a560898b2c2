/*
 * Holds the server name and login that GeneralDAL.UpdateConnection substitutes into its connection
 * strings, and runs setup statements against the master database. These locate the data folder,
 * attach a school database from template files, check whether a database exists and drop the
 * school database. The methods that use master set the shared static GeneralDAL.UseMasterDB to
 * true first and back to false when done, so any other command issued in between also goes to
 * master.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using PajooheshConvert;


namespace DanaToAmoozyar2DAL
{
    public static class PreJobs
    {        
        public static string ServerName { get; set; }
        public static string Username { get; set; }
        public static string Password { get; set; }
        public static string DestinationDB { get; set; }

        /// <summary>
        /// Does not set UseMasterDB itself; CreateDataBase sets it first. The query cuts master's
        /// primary file path at "master.mdf", e.g. "C:\Data\master.mdf" yields "C:\Data\", and
        /// CreateDataBase appends file names to that trailing separator.
        /// </summary>
        public static string FindDataBasesPath()
        {
            SqlCommand sqlCmd = new SqlCommand();
            sqlCmd.CommandType = CommandType.Text;
            sqlCmd.CommandText = "declare @Path nvarchar(256)  SET @Path = (SELECT SUBSTRING(physical_name, 1, CHARINDEX(N'master.mdf', LOWER(physical_name)) - 1) FROM master.sys.master_files WHERE database_id = 1 AND file_id = 1) select @Path";

            return GeneralDAL.ExecuteCommand(sqlCmd, ExecutionType.Scalar).ToString();
        }

        /// <summary>
        /// Copies the two template files over any existing ones as Dana_&lt;school code&gt;.mdf and
        /// Dana_&lt;school code&gt;_log.ldf in the data folder. It then attaches them with FOR
        /// ATTACH and, when the current login owns the new database, hands ownership to sa. Returns
        /// true whenever no step throws; an exception leaves UseMasterDB set to true.
        /// </summary>
        public static bool CreateDataBase(string startupPath)
        {
            GeneralDAL.UseMasterDB = true;

            string sSQLDBData = FindDataBasesPath();

            File.Copy(startupPath + "\\Req Files\\Initiate DB", sSQLDBData + "Dana_" + (PajooheshConvert.Global.SchoolCodes[0].ToString()) + ".mdf", true);
            File.Copy(startupPath + "\\Req Files\\Initiate DB2", sSQLDBData + "Dana_" + (PajooheshConvert.Global.SchoolCodes[0].ToString()) + "_log.ldf", true);

            SqlCommand sqlCmd = new SqlCommand();
            sqlCmd.CommandType = CommandType.Text;
            sqlCmd.CommandText = "CREATE DATABASE [Dana_" + (PajooheshConvert.Global.SchoolCodes[0].ToString()) + "] ON ( FILENAME = '" + sSQLDBData + "Dana_" + (PajooheshConvert.Global.SchoolCodes[0].ToString()) + ".mdf'),( FILENAME = '" + sSQLDBData + "Dana_" + (PajooheshConvert.Global.SchoolCodes[0].ToString()) + "_log.ldf')FOR ATTACH if exists (select name from master.sys.databases sd where name = N'Dana_" + (PajooheshConvert.Global.SchoolCodes[0].ToString()) + "' and SUSER_SNAME(sd.owner_sid) = SUSER_SNAME() ) EXEC [Dana_" + (PajooheshConvert.Global.SchoolCodes[0].ToString()) + "].dbo.sp_changedbowner @loginame=N'sa', @map=false";

            GeneralDAL.ExecuteCommand(sqlCmd, ExecutionType.NonQuery);

            GeneralDAL.UseMasterDB = false;

            return true;
        }

        public static bool ExistDB(string sDatabaseName)
        {
            GeneralDAL.UseMasterDB = true;

            SqlCommand sqlCmd = new SqlCommand();

            sqlCmd.CommandType = CommandType.Text;
            sqlCmd.CommandText = "declare @Count int set @count = 0 set @count = (select count(name) from master.sys.databases where name = @DatabaseName) select @count";
            // A null name is sent as an empty string, which matches no database, so the count is 0
            // and the result is false.
            sqlCmd.Parameters.Add("@DatabaseName", SqlDbType.NVarChar, 128).Value = sDatabaseName ?? string.Empty;

            // ToBoolean turns a count of 0 into false and any other count into true.
            bool exists = System.Convert.ToBoolean(GeneralDAL.ExecuteCommand(sqlCmd, ExecutionType.Scalar));

            GeneralDAL.UseMasterDB = false;

            return exists;
        }

        /// <summary>
        /// Drops the school database if it exists; any failure resets UseMasterDB and returns false
        /// instead of throwing.
        /// </summary>
        public static bool DropDana()
        {
            GeneralDAL.UseMasterDB = true;

            SqlCommand sqlCmd = new SqlCommand();
            sqlCmd.CommandType = CommandType.Text;
            sqlCmd.CommandText = "IF  EXISTS (SELECT name FROM master.sys.databases WHERE name = 'Dana_" + (PajooheshConvert.Global.SchoolCodes[0].ToString()) + "')DROP DATABASE [Dana_" + (PajooheshConvert.Global.SchoolCodes[0].ToString()) + "]";
            
            try
            {
                GeneralDAL.ExecuteCommand(sqlCmd, ExecutionType.NonQuery);
            }
            catch(Exception)
            {
                GeneralDAL.UseMasterDB = false;
                return false;
            }

            GeneralDAL.UseMasterDB = false;

            return true;
        }
    }
}

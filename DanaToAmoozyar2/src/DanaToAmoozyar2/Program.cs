using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;

namespace DanaToAmoozyar2
{
    internal static class Program
    {
        /// <summary>
        /// Starts the wizard. Command line: /server:NAME /database:NAME /user:NAME /password:TEXT
        /// give the connection, and /auto runs every step that has what it needs by itself.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new IFrmP0());
        }

        internal static bool IsAutoRun()
        {
            return Environment.GetCommandLineArgs().Skip(1).Any(arg => string.Equals(arg, "/auto", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The value of a /name:value argument, or null.</summary>
        internal static string GetArgument(string name)
        {
            string prefix = "/" + name + ":";
            string arg = Environment.GetCommandLineArgs().Skip(1).FirstOrDefault(a => a.StartsWith(prefix, StringComparison.OrdinalIgnoreCase));
            return arg == null ? null : arg.Substring(prefix.Length);
        }
    }

    /// <summary>The connection given on the command line.</summary>
    internal static class StartupConnection
    {
        internal static bool IsAvailable()
        {
            return GetServer() != null && GetDatabase() != null;
        }

        internal static string GetServer() { return Program.GetArgument("server"); }

        internal static string GetDatabase() { return Program.GetArgument("database"); }

        internal static string GetUsername() { return Program.GetArgument("user") ?? "sa"; }

        internal static string GetPassword() { return Program.GetArgument("password") ?? string.Empty; }
    }

    /// <summary>The backup file chosen last, kept beside the connection settings.</summary>
    internal static class RecentFiles
    {
        private const string KeyName = "SOFTWARE\\DanaToAmoozyar";

        internal static void SetLastFileUsed(string fileName)
        {
            Registry.LocalMachine.CreateSubKey(KeyName, RegistryKeyPermissionCheck.ReadWriteSubTree).SetValue("LastFile", fileName);
        }

        internal static string GetLastFileUsed()
        {
            RegistryKey key = Registry.LocalMachine.OpenSubKey(KeyName);
            return key == null ? null : key.GetValue("LastFile") as string;
        }

        /// <summary>
        /// In an automatic run, makes the folder of the last file the current one and says whether
        /// that file is still there to be used again.
        /// </summary>
        internal static bool SetLastDirectoryUsed()
        {
            string fileName = GetLastFileUsed();
            if (!Program.IsAutoRun() || string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
                return false;
            Environment.CurrentDirectory = Path.GetDirectoryName(fileName);
            return true;
        }
    }
}

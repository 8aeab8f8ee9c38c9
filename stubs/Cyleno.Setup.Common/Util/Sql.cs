// Stand-in for the SQL Server helpers of the maker's setup library (not available here): the
// registry entries and data folders of SQL Server stand in for the server.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Cyleno.Setup.Common.Exceptions;
using Microsoft.Win32;

namespace Cyleno.Setup.Common.Util
{
    public static class VmSQLUtilProvider
    {
        internal const string SqlServerKey = @"SOFTWARE\Microsoft\Microsoft SQL Server";
        internal const string InstanceNamesKey = SqlServerKey + @"\Instance Names\SQL";
        internal const string DefaultInstance = "MSSQLSERVER";

        /// <summary>
        /// MACHINE\INSTANCE for each installed instance; the default instance is MACHINE alone.
        /// </summary>
        public static List<string> GetLocalSQLInstances()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(InstanceNamesKey))
            {
                if (key == null)
                {
                    return new List<string>();
                }
                return key.GetValueNames()
                    .Select(name => string.Equals(name, DefaultInstance, StringComparison.OrdinalIgnoreCase) ? Environment.MachineName : Environment.MachineName + "\\" + name)
                    .ToList();
            }
        }
    }

    /// <summary>
    /// Lists the databases of a local instance: the .mdf files in its data folder.
    /// </summary>
    public class DatabaseEnumerator
    {
        private static readonly string[] SystemDatabases = { "master", "model", "MSDBData", "tempdb" };

        private readonly string m_instance;
        private readonly bool m_excludeSystemDatabases;

        public DatabaseEnumerator(string instance, string login, string password, bool isSqlAuth, bool excludeSystemDatabases)
        {
            m_instance = instance;
            m_excludeSystemDatabases = excludeSystemDatabases;
        }

        public List<string> Enumerate()
        {
            string[] parts = m_instance.Split(new[] { '\\' }, 2);
            string instanceName = parts.Length > 1 ? parts[1] : VmSQLUtilProvider.DefaultInstance;
            string instanceId = null;
            if (string.Equals(parts[0], Environment.MachineName, StringComparison.OrdinalIgnoreCase))
            {
                using (RegistryKey names = Registry.LocalMachine.OpenSubKey(VmSQLUtilProvider.InstanceNamesKey))
                {
                    instanceId = names == null ? null : names.GetValueNames()
                        .Where(name => string.Equals(name, instanceName, StringComparison.OrdinalIgnoreCase))
                        .Select(name => names.GetValue(name) as string)
                        .FirstOrDefault();
                }
            }
            if (string.IsNullOrEmpty(instanceId))
            {
                throw new InvalidOperationException("SQL Server instance " + m_instance + " is not found.");
            }

            string dataRoot;
            using (RegistryKey setup = Registry.LocalMachine.OpenSubKey(VmSQLUtilProvider.SqlServerKey + "\\" + instanceId + "\\Setup"))
            {
                dataRoot = setup == null ? null : setup.GetValue("SQLDataRoot") as string;
            }
            if (string.IsNullOrEmpty(dataRoot))
            {
                throw new InvalidOperationException("SQL Server instance " + m_instance + " has no data folder.");
            }

            string dataFolder = Path.Combine(dataRoot, "DATA");
            if (!Directory.Exists(dataFolder))
            {
                return new List<string>();
            }
            return Directory.GetFiles(dataFolder, "*.mdf")
                .Select(Path.GetFileNameWithoutExtension)
                .Where(name => !m_excludeSystemDatabases || !SystemDatabases.Contains(name, StringComparer.OrdinalIgnoreCase))
                .ToList();
        }
    }

    /// <summary>
    /// Where the reporting database lives and how to log on to it.
    /// </summary>
    public class SqlSettings
    {
        public string Server { get; private set; }
        public string InstanceName { get; private set; }
        public string Database { get; private set; }
        public bool IsSqlAuth { get; private set; }
        public string SqlUser { get; private set; }
        public string SqlPassword { get; set; }
        public bool IsNewSqlInstallation { get; set; }

        /// <summary>
        /// server\instance, or the server alone for its default instance.
        /// </summary>
        public string Instance
        {
            get { return string.IsNullOrEmpty(InstanceName) ? Server : Server + "\\" + InstanceName; }
        }

        public static SqlSettings CreateWinAuth(string server, string instance, string database)
        {
            return new SqlSettings { Server = server, InstanceName = instance, Database = database, SqlUser = string.Empty, SqlPassword = string.Empty };
        }

        public static SqlSettings CreateSqlAuth(string server, string instance, string database, string login)
        {
            return new SqlSettings { Server = server, InstanceName = instance, Database = database, IsSqlAuth = true, SqlUser = login, SqlPassword = string.Empty };
        }
    }

    public interface ISqlSettingsSerializer
    {
        SqlSettings Deserialize();
    }

    public static class SQLValidator
    {
        private static readonly Regex DatabaseName = new Regex(@"^[^\[\]\\/:*?""<>|'.;]{1,123}$");

        /// <summary>
        /// Throws with a message for the user when the settings cannot be used.
        /// </summary>
        public static void ValidateSqlSettings(SqlSettings settings)
        {
            if (string.IsNullOrEmpty(settings.Server))
            {
                throw new SQLValidationException("Specify the SQL Server instance.");
            }
            if (string.IsNullOrEmpty(settings.Database))
            {
                throw new SQLValidationException("Specify the database name.");
            }
            if (!DatabaseName.IsMatch(settings.Database) || settings.Database.Trim().Length == 0)
            {
                throw new SQLValidationException("The database name " + settings.Database + " is not valid.");
            }
            if (settings.IsSqlAuth && string.IsNullOrEmpty(settings.SqlUser))
            {
                throw new SQLValidationException("Specify the SQL Server login.");
            }
        }
    }
}

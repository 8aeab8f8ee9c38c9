/*
 * Reads SQL connection settings from a fixed key under HKEY_LOCAL_MACHINE and turns them into a
 * SqlSettings object. Server and database names are required, but the instance name may be empty.
 * A non-empty SqlLogin value selects SQL authentication instead of Windows authentication. Every
 * other case yields null.
 */
using System;
using Microsoft.Win32;
using Cyleno.Setup.Common.Util;

namespace Cyleno.Setup.EMSetup
{
    internal class SqlSettingsRegistrySerializer : ISqlSettingsSerializer
    {
        private static class Constants
        {
            internal const string BackupRegistryPath = @"SOFTWARE\Cyleno\Cyleno Backup Reporting\";
            internal const string SqlInstanceValueName = "SqlInstanceName";
            internal const string SqlServerValueName = "SqlServerName";
            internal const string SqlDatabaseValueName = "SqlDatabaseName";
            internal const string SqlLoginValueName = "SqlLogin";
        }

        public SqlSettings Deserialize()
        {
            // OpenSubKey returns null when the key does not exist, which falls through to the null
            // result; the using block disposes the key.
            using (var regKey = Registry.LocalMachine.OpenSubKey(Constants.BackupRegistryPath))
            {
                if (regKey != null)
                {

                    string sqlInstance = regKey.GetValue(Constants.SqlInstanceValueName).ToStringSafe();
                    string server = regKey.GetValue(Constants.SqlServerValueName).ToStringSafe();
                    string database = regKey.GetValue(Constants.SqlDatabaseValueName).ToStringSafe();

                    if (!String.IsNullOrEmpty(server) && (!String.IsNullOrEmpty(database)))
                    {
                        string sqlLogin = (regKey.GetValue(Constants.SqlLoginValueName)).ToStringSafe();
                        // Only the login name is read here; CreateSqlAuth receives no password.
                        if (String.IsNullOrEmpty(sqlLogin))
                        {
                            return SqlSettings.CreateWinAuth(server, sqlInstance, database);
                        }
                        return SqlSettings.CreateSqlAuth(server, sqlInstance, database, sqlLogin);
                    }
                }
            }

            return null;
        }
    }
}

// Stand-in for the account helpers of the maker's setup library (not available here): the
// machine's own users stand in for Windows accounts.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Win32;

namespace Cyleno.Setup.Common.Util
{
    public static class VmAccountHelper
    {
        /// <summary>
        /// Resolves user, .\user or MACHINE\user to MACHINE\user when the user exists on this
        /// machine; empty otherwise.
        /// </summary>
        public static string LookupAccount(string name)
        {
            string user = (name ?? string.Empty).Trim();
            int separator = user.IndexOf('\\');
            if (separator >= 0)
            {
                string domain = user.Substring(0, separator);
                if (domain != "." && !string.Equals(domain, Environment.MachineName, StringComparison.OrdinalIgnoreCase))
                {
                    return string.Empty;
                }
                user = user.Substring(separator + 1);
            }

            string localUser = UserAccountRetriever.LocalUsers().FirstOrDefault(u => string.Equals(u, user, StringComparison.OrdinalIgnoreCase));
            return localUser == null ? string.Empty : Environment.MachineName + "\\" + localUser;
        }
    }

    public static class UserAccountRetriever
    {
        public static List<string> GetValidResolvedAccounts()
        {
            return LocalUsers().Select(user => Environment.MachineName + "\\" + user).ToList();
        }

        internal static IEnumerable<string> LocalUsers()
        {
            return File.ReadAllLines("/etc/passwd")
                .Select(line => line.Split(':')[0])
                .Where(user => user.Length > 0);
        }
    }

    public enum AccountType
    {
        SystemUser,
        CustomAccount
    }

    /// <summary>
    /// The account a service runs under.
    /// </summary>
    public class UserAccount
    {
        private readonly string m_name;

        public UserAccount(string name)
        {
            m_name = name ?? string.Empty;
        }

        public bool IsValid
        {
            get { return m_name.Length > 0; }
        }

        public AccountType AccountType
        {
            get { return string.Equals(m_name, "LocalSystem", StringComparison.OrdinalIgnoreCase) ? AccountType.SystemUser : AccountType.CustomAccount; }
        }

        public override string ToString()
        {
            return m_name;
        }
    }

    public static class ServiceManager
    {
        /// <summary>
        /// The account the service runs under, from its ObjectName; not valid when the service is
        /// not installed.
        /// </summary>
        public static UserAccount GetServiceStartupName(string service)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\" + service))
            {
                return new UserAccount(key == null ? null : key.GetValue("ObjectName") as string);
            }
        }
    }
}

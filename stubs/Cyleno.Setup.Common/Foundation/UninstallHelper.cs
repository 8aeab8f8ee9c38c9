// Stand-in for the uninstall helper of the maker's setup library (not available here).
using System;
using System.Diagnostics;
using Microsoft.Win32;

namespace Cyleno.Setup.Common.Foundation
{
    public static class UninstallHelper
    {
        private const string UninstallKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";

        /// <summary>
        /// Runs the registered uninstaller of the product with this display name and waits for
        /// it; does nothing when the product is not registered.
        /// </summary>
        public static void ExecuteCylenoUninstaller(string displayName)
        {
            using (RegistryKey uninstall = Registry.LocalMachine.OpenSubKey(UninstallKey))
            {
                if (uninstall == null)
                {
                    return;
                }

                foreach (string name in uninstall.GetSubKeyNames())
                {
                    using (RegistryKey entry = uninstall.OpenSubKey(name))
                    {
                        if (entry == null || !string.Equals(entry.GetValue("DisplayName") as string, displayName, StringComparison.Ordinal))
                        {
                            continue;
                        }

                        string command = (entry.GetValue("UninstallString") as string ?? string.Empty).Trim();
                        if (command.Length == 0)
                        {
                            return;
                        }

                        string fileName = command, arguments = string.Empty;
                        if (command.StartsWith("\""))
                        {
                            int end = command.IndexOf('"', 1);
                            fileName = command.Substring(1, end - 1);
                            arguments = command.Substring(end + 1).Trim();
                        }
                        else if (command.Contains(" "))
                        {
                            fileName = command.Substring(0, command.IndexOf(' '));
                            arguments = command.Substring(fileName.Length + 1);
                        }

                        using (Process process = Process.Start(new ProcessStartInfo(fileName, arguments) { UseShellExecute = false }))
                        {
                            process.WaitForExit();
                        }
                        return;
                    }
                }
            }
        }
    }
}

// Stand-in for the general helpers of the maker's setup library (not available here).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Cyleno.Setup.Common.Util
{
    /// <summary>
    /// Windows versions in release order.
    /// </summary>
    public enum OSVersion
    {
        WIN_XP_2003,
        WindowsVista2008,
        Windows7,
        WindowsServer2008R2,
        Windows8OrNewer
    }

    public static class GeneralUtilProvider
    {
        /// <summary>
        /// The running Windows version; any other platform counts as the newest.
        /// </summary>
        public static OSVersion GetOSVersion()
        {
            OperatingSystem os = Environment.OSVersion;
            if (os.Platform != PlatformID.Win32NT || os.Version.Major > 6 || (os.Version.Major == 6 && os.Version.Minor > 1))
            {
                return OSVersion.Windows8OrNewer;
            }
            if (os.Version.Major < 6)
            {
                return OSVersion.WIN_XP_2003;
            }
            if (os.Version.Minor == 0)
            {
                return OSVersion.WindowsVista2008;
            }

            string installationType = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion", "InstallationType", null) as string;
            return string.Equals(installationType, "Client", StringComparison.OrdinalIgnoreCase) ? OSVersion.Windows7 : OSVersion.WindowsServer2008R2;
        }

        /// <summary>
        /// False for UNC paths and for paths on a network drive.
        /// </summary>
        public static bool IsPathLocal(string path)
        {
            if (path.StartsWith(@"\\") || path.StartsWith("//"))
            {
                return false;
            }

            string fullPath = Path.GetFullPath(path);
            DriveInfo drive = DriveInfo.GetDrives()
                .Where(d => fullPath.StartsWith(d.Name, StringComparison.OrdinalIgnoreCase))
                .OrderByDescending(d => d.Name.Length)
                .FirstOrDefault();
            return drive == null || drive.DriveType != DriveType.Network;
        }

        /// <summary>
        /// Every descendant control of the given type.
        /// </summary>
        public static List<Control> GetControllsOfType(Control parent, Type type)
        {
            var result = new List<Control>();
            foreach (Control child in parent.Controls)
            {
                if (type.IsInstanceOfType(child))
                {
                    result.Add(child);
                }
                result.AddRange(GetControllsOfType(child, type));
            }
            return result;
        }
    }

    public static class PathEx
    {
        /// <summary>
        /// The folder under the root of the ready fixed drive with the most free space.
        /// </summary>
        public static string CreatePathOnDriveWithMaxFreeSpace(string folder)
        {
            DriveInfo drive = DriveInfo.GetDrives()
                .Where(d => d.DriveType == DriveType.Fixed && d.IsReady)
                .OrderByDescending(d => d.AvailableFreeSpace)
                .First();
            return Path.Combine(drive.RootDirectory.FullName, folder) + Path.DirectorySeparatorChar;
        }
    }

    public static class ObjectExtensions
    {
        public static string ToStringSafe(this object value)
        {
            return value == null ? string.Empty : value.ToString();
        }
    }
}

// Stand-in for the Windows Installer session and the package's custom actions (not available
// here). The licence actions stay in force: this stand-in never finds or accepts a licence.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using Cyleno.Setup.Common.Util;

namespace Cyleno.Setup.MsiLibrary
{
    public enum VmeSetupReturn : uint
    {
        VMRS_SUCCESS = 0,
        VMRS_FAILURE = 1603
    }

    /// <summary>
    /// An installer session of the package: its properties and its actions.
    /// </summary>
    public class VmMsiInstall : IDisposable
    {
        /// <summary>
        /// The package's Property table: the properties that the custom pages fill in.
        /// </summary>
        public static readonly string[] PackageProperties =
        {
            "WebLicFile", "REGISTRYLICENSEEXTRACTED", "CatalogPath", "CatalogSrvAccountType", "CatalogServiceUser",
            "CatalogServicePwd", "CatalogServicePort", "WebServiceAccountType", "WebServiceUser", "WebServicePwd",
            "WebServicePort", "WebSqlSrv", "WebSqlDB", "WebSqlAuth", "WebSqlUser", "WebSqlPwd", "WebTCPPort",
            "WebSSLPort", "WebSSLName", "WebRestAPIHttpPort", "WebRestAPIHttpsPort", "CloudSSLPort", "WebEnforceTls12"
        };

        /// <summary>
        /// The property in which a failed action leaves its message.
        /// </summary>
        public const string ErrorTextProperty = "VmErrorText";

        private readonly Dictionary<string, string> m_properties = new Dictionary<string, string>();
        private bool m_closed;

        public void SetProperty(string name, object value)
        {
            m_properties[name] = value == null ? string.Empty : value.ToString();
        }

        public string GetProperty(string name)
        {
            string value;
            return m_properties.TryGetValue(name, out value) ? value : string.Empty;
        }

        /// <summary>
        /// Runs an action of the package; 0 is success.
        /// </summary>
        public uint DoAction(string name)
        {
            if (m_closed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }

            switch (name)
            {
                // Costing does nothing here and always reports success. In Windows Installer,
                // these three standard actions work out the disk space and target folders of the
                // package's components, and this stub never does.
                case "CostInitialize":
                case "FileCost":
                case "CostFinalize":
                    return Success();

                case "VmACheckCertificate":
                    if (IsCertificateInStore(GetProperty("CERTIFICATES_THUMBPRINT")))
                    {
                        SetProperty("VmACheckCertificateResult", "1");
                    }
                    return Success();

                case "VmaLicenseExtractRegistry64":
                    SetProperty("LICENSEFILEPATH", string.Empty);
                    return Success();

                case "VmaLicenseCheckRegistry64":
                    SetProperty("LICENSEISFOUNDONREGISTRY", "0");
                    return Success();

                case "VmaLicenseCheckFile64":
                case "VmaUpdate":
                case "VBREM_License":
                    return Failure("The license cannot be checked by this setup.");

                case "VmaSQLSettings_Check":
                case "VBREM_SQLSettings":
                    string instance = GetProperty("WebSqlSrv");
                    return VmSQLUtilProvider.GetLocalSQLInstances().Contains(instance, StringComparer.OrdinalIgnoreCase)
                        ? Success()
                        : Failure("Unable to connect to SQL Server instance " + instance + ".");

                case "VBREM_CredUI":
                    string user = GetProperty("WebServiceUser");
                    return VmAccountHelper.LookupAccount(user).Length > 0
                        ? Success()
                        : Failure("The account " + user + " cannot be found.");

                case "VBRC_CatalogParams":
                    string catalogPath = GetProperty("CATALOGPATH");
                    return catalogPath.Length > 0 && Path.IsPathRooted(catalogPath)
                        ? Success()
                        : Failure("The catalog folder " + catalogPath + " is not a full path.");

                // In this stub, an action name the package lacks returns 1603 and leaves a message
                // in the error text property. Windows Installer's MsiDoAction instead reports an
                // action it cannot find as 1626 (ERROR_FUNCTION_NOT_CALLED).
                default:
                    return Failure("The package has no action " + name + ".");
            }
        }

        /// <summary>
        /// Runs an action and throws when it fails.
        /// </summary>
        public void DoActionCheckError(string name)
        {
            if (DoAction(name) != (uint)VmeSetupReturn.VMRS_SUCCESS)
            {
                throw new InvalidOperationException(GetProperty(ErrorTextProperty));
            }
        }

        public void CloseHandle()
        {
            m_closed = true;
        }

        public void Dispose()
        {
            CloseHandle();
        }

        private uint Success()
        {
            SetProperty(ErrorTextProperty, string.Empty);
            return (uint)VmeSetupReturn.VMRS_SUCCESS;
        }

        private uint Failure(string message)
        {
            SetProperty(ErrorTextProperty, message);
            return (uint)VmeSetupReturn.VMRS_FAILURE;
        }

        private static bool IsCertificateInStore(string thumbprint)
        {
            var store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
            store.Open(OpenFlags.ReadOnly);
            try
            {
                return store.Certificates.Find(X509FindType.FindByThumbprint, thumbprint, false).Count > 0;
            }
            finally
            {
                store.Close();
            }
        }
    }
}

/*
 * Shared string constants for this setup. They cover account and SQL authentication codes, the
 * port summary format, default ports and names, and the key names used in the property handler and
 * engine settings. Values are strings, matching the string-valued property handler and the
 * installer SetProperty calls. The one computed value, the default SQL instance name, is fixed
 * once from the OS version.
 */
using Cyleno.Setup.Common.Foundation;
using Cyleno.Setup.Common.Util;

namespace Cyleno.Setup.EMSetup
{
    internal class EMSetupConstants
    {
        #region "Const"

        /// <summary>
        /// Account type codes stored in WebServiceAccountType and CatalogSrvAccountType;
        /// CurrentSummaryProvider shows a user name only for the custom code.
        /// </summary>
        public const string AccountTypeLocalSystem = "1";
        public const string AccountTypeCustom = "2";
        /// <summary>
        /// Values of WebSqlAuth. EMDialogEngine treats only "1" as SQL authentication; any other
        /// value sends the service account credentials instead.
        /// </summary>
        public const string SqlAuthEnabled = "1";
        public const string SqlAuthDisabled = "0";

        public const string LocalSystemAccount = "LOCAL SYSTEM";
        public const string SaAccount = "sa";

        /// <summary>
        /// Composite format for a port pair, e.g. 9399 and 9398 give "9399 (HTTP), 9398 (HTTPS)".
        /// </summary>
        public const string PortSummaryFormat = "{0} (HTTP), {1} (HTTPS)";

        public const string EnterpriseServiceName = "CylenoEnterpriseManagerSvc";

        /// <summary>
        /// Old product service name.
        /// </summary>
        public const string OldEnterpriseServiceName = "Cyleno Backup Enterprise Manager";

        /// <summary>
        /// Catalog share.
        /// </summary>
        public const string CatalogPathFieldProperty = "CATALOGPATH";

        /// <summary>
        /// Default configuration constants.
        /// </summary>
        internal static class Defaults
        {
            /// <summary>
            /// Default ports stored as strings. DefaultPortsConfigurator writes them directly into
            /// properties and checks them with PortChecker.
            /// </summary>
            public const string CatalogPort = "9393";
            public const string EmServicePort = "9394";
            public const string HttpPort = "9080";
            public const string HttpsPort = "9443";
            public const string RestAPIHttpPort = "9399";
            public const string RestAPIHttpsPort = "9398";
            public const string CloudSSLPort = "6443";

            /// <summary>
            /// Static readonly, evaluated once when Defaults is first used. OS versions ordered at
            /// or below Windows Server 2008 R2 in OSVersion get the first name, and later versions
            /// get the second.
            /// </summary>
            public static readonly string SqlInstanceName = GeneralUtilProvider.GetOSVersion() <= OSVersion.WindowsServer2008R2 ? "VEEAMSQL2012" : "VEEAMSQL2016";
            public const string CatalogDir = "VBRCatalog";
            public const string DbName = "CylenoBackupReporting";
        }

        /// <summary>
        /// Constants that represent the pre-defined properties in custom UI dialog.
        /// </summary>
        internal static class Properties
        {
            /// <summary>
            /// Keys in the shared property handler. IsInstalledInstanceValid also passes the SQL
            /// keys and the account type key as installer property names.
            /// </summary>
            public const string CatalogPath = "CatalogPath";
            public const string CatalogSrvAccountType = "CatalogSrvAccountType";
            public const string CatalogServiceUser = "CatalogServiceUser";
            public const string CatalogServicePwd = "CatalogServicePwd";
            public const string CatalogServicePort = "CatalogServicePort";
            public const string WebLicFile = "WebLicFile";
            public const string REGISTRYLICENSEEXTRACTED = "REGISTRYLICENSEEXTRACTED";
            public const string WebServiceAccountType = "WebServiceAccountType";
            public const string WebServiceUser = "WebServiceUser";
            public const string WebServicePwd = "WebServicePwd";
            public const string WebServicePort = "WebServicePort";
            public const string WebSqlSrv = "WebSqlSrv";
            public const string WebSqlDB = "WebSqlDB";
            public const string WebSqlAuth = "WebSqlAuth";
            public const string WebSqlUser = "WebSqlUser";
            public const string WebSqlPwd = "WebSqlPwd";
            public const string WebTCPPort = "WebTCPPort";
            public const string WebSSLPort = "WebSSLPort";
            public const string WebSSLName = "WebSSLName";
            public const string WebRestAPIHttpPort = "WebRestAPIHttpPort";
            public const string WebRestAPIHttpsPort = "WebRestAPIHttpsPort";
            public const string CloudSSLPort = "CloudSSLPort";
            public const string WebEnforceTls12 = "WebEnforceTls12";
        }

        /// <summary>
        /// Constants that represent the pre-defined settings in engine.
        /// </summary>
        internal static class Settings
        {
            /// <summary>
            /// The key string differs from the constant's name. DefaultSqlConfigurator stores a
            /// bool under it, and EMDialogEngine matches it ignoring case.
            /// </summary>
            public const string InstallNewSql = "Sql2012Sp4Or2016Sp2";
            public const string CertificateDisplayName = "CertificateDisplayName";
            public const string DefaultCatalogShare = "DefaultCatalogShare";
        }

        #endregion  
    }
}

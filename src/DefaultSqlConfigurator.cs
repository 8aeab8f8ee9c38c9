/*
 * Decides whether the default local SQL Server instance and database can be used and, if so,
 * writes SQL connection properties that point at them. IsConfigurationAvailable probes the machine
 * and stores in m_isInstanceInstallationRequired whether the instance still has to be installed.
 * Configure publishes that flag as the InstallNewSql setting. Configure must therefore run after
 * the check, or the flag stays false.
 */
using System;
using System.Linq;
using Cyleno.Setup.Common.Foundation;
using Cyleno.Setup.Common.Util;
using Cyleno.Setup.MsiLibrary;

namespace Cyleno.Setup.EMSetup
{
    internal class DefaultSqlConfigurator : IDefaultConfigurator
    {
        private readonly VmDialogEngineParameter m_dialogEngineParameter;
        private readonly VmPropertyHandler m_propertyHandler;
        private bool m_isInstanceInstallationRequired;

        /// <summary>
        /// Joins the machine name and the default instance name with a backslash, e.g. HOST1 and
        /// INST give HOST1\INST. DefaultSummaryProvider builds the same form for its SQL server
        /// row.
        /// </summary>
        private readonly string m_instanceName = String.Format(@"{0}{1}{2}", Environment.MachineName, "\\", EMSetupConstants.Defaults.SqlInstanceName);

        public DefaultSqlConfigurator(VmDialogEngineParameter dialogEngineParameter,
            VmPropertyHandler propertyHandler)
        {
            m_dialogEngineParameter = dialogEngineParameter;
            m_propertyHandler = propertyHandler;
        }

        /// <summary>
        /// If the instance is absent, the defaults are available and installation is required. If
        /// the instance exists and already holds the default database, they are unavailable. If the
        /// instance exists without that database, they are available only if the installer's SQL
        /// settings check passes. Any exception, from enumeration or from the installer session,
        /// gives false.
        /// </summary>
        public bool IsConfigurationAvailable()
        {
            try
            {
                if (IsDefaultSqlInstanceInstalled())
                {
                    m_isInstanceInstallationRequired = false;

                    if (IsDefaultDatabasePresent())
                    {
                        return false;
                    }
                    return IsInstalledInstanceValid();
                }
                
        
                m_isInstanceInstallationRequired = true;
                return true;
                
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void Configure()
        {
            m_dialogEngineParameter.SettingsHandler.Add(EMSetupConstants.Settings.InstallNewSql, m_isInstanceInstallationRequired);
            m_propertyHandler.Add(EMSetupConstants.Properties.WebSqlSrv, m_instanceName);
            m_propertyHandler.Add(EMSetupConstants.Properties.WebSqlDB, EMSetupConstants.Defaults.DbName);
            m_propertyHandler.Add(EMSetupConstants.Properties.WebSqlAuth, EMSetupConstants.SqlAuthDisabled);
            m_propertyHandler.Add(EMSetupConstants.Properties.WebSqlUser, string.Empty);
            m_propertyHandler.Add(EMSetupConstants.Properties.WebSqlPwd, string.Empty);
        }

        private bool IsDefaultSqlInstanceInstalled()
        {
            return VmSQLUtilProvider.GetLocalSQLInstances().Contains(m_instanceName, StringComparer.OrdinalIgnoreCase);
        }

        private bool IsDefaultDatabasePresent()
        {
            // Database names are compared with DbName ignoring case, as instance names are in
            // IsDefaultSqlInstanceInstalled.
            var databaseNames = new DatabaseEnumerator(m_instanceName, null, null, false, true).Enumerate();
            return databaseNames.Contains(EMSetupConstants.Defaults.DbName, StringComparer.OrdinalIgnoreCase);
        }

        private bool IsInstalledInstanceValid()
        {
            // Opens an installer session for the component and sets on it the SQL properties
            // Configure would write, plus the local system account type. It then runs the three
            // costing actions and the SQL settings check action; only a result of 0 counts as
            // valid. The using block disposes the session even when an action throws.
            using (VmMsiInstall msiInstall = m_dialogEngineParameter.PackageHandleProvider.GetInstallHandle((int)VbrEmComponents.VBREM))
            {
                msiInstall.SetProperty(EMSetupConstants.Properties.WebServiceAccountType, EMSetupConstants.AccountTypeLocalSystem);
                msiInstall.SetProperty(EMSetupConstants.Properties.WebSqlSrv, m_instanceName);
                msiInstall.SetProperty(EMSetupConstants.Properties.WebSqlDB, EMSetupConstants.Defaults.DbName);
                msiInstall.SetProperty(EMSetupConstants.Properties.WebSqlAuth, EMSetupConstants.SqlAuthDisabled);
                msiInstall.SetProperty(EMSetupConstants.Properties.WebSqlUser, string.Empty);
                msiInstall.SetProperty(EMSetupConstants.Properties.WebSqlPwd, string.Empty);
                
                msiInstall.DoActionCheckError("CostInitialize");
                msiInstall.DoActionCheckError("FileCost");
                msiInstall.DoActionCheckError("CostFinalize");

                return msiInstall.DoAction("VmaSQLSettings_Check") == 0;
            }
        }
    }
}

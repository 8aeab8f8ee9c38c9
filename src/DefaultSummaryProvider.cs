/*
 * Answers summary-page queries with the values the default configurators would apply, without
 * reading the property handler. Ports, database and account come from EMSetupConstants, and the
 * catalog folder comes from the DefaultCatalogShare setting. The SQL server name is rebuilt as the
 * machine name plus the default instance name, matching DefaultSqlConfigurator. Its answers
 * therefore do not depend on whether Configure has run.
 */
using System;
using Cyleno.Setup.Common.Foundation;
using Cyleno.Setup.EMSetup.Properties;

namespace Cyleno.Setup.EMSetup.Foundation
{
    internal class DefaultSummaryProvider : ISummaryInfoProvider
    {
        private readonly VmDialogEngineParameter m_dialogEngineParameter;

        public DefaultSummaryProvider(VmDialogEngineParameter dialogEngineParameter)
        {
            m_dialogEngineParameter = dialogEngineParameter;
        }

        /// <summary>
        /// Uses the same item set and the same unknown-item exception as CurrentSummaryProvider, so
        /// either provider can sit behind ISummaryInfoProvider for SummaryFormatter.
        /// </summary>
        public string[] GetItemValue(SummaryItem summaryItem)
        {
            if (summaryItem == SummaryItem.Installdir)
            {
                return new[] {m_dialogEngineParameter.SettingsHandler.GetString("rootdir")};
            }

            if (summaryItem == SummaryItem.CatalogFolder)
            {
                return new[] {m_dialogEngineParameter.SettingsHandler.GetString(EMSetupConstants.Settings.DefaultCatalogShare)};
            }

            if (summaryItem == SummaryItem.CatalogPort)
            {
                return new[] {EMSetupConstants.Defaults.CatalogPort};
            }

            if (summaryItem == SummaryItem.CloudSSLPort)
            {
                return new[] { EMSetupConstants.Defaults.CloudSSLPort };
            }

            if (summaryItem == SummaryItem.ServiceAccount)
            {
                return new[] {EMSetupConstants.LocalSystemAccount};
            }

            if (summaryItem == SummaryItem.ServicePort)
            {
                return new[] {EMSetupConstants.Defaults.EmServicePort};
            }

            if (summaryItem == SummaryItem.SqlServer)
            {
                return new[] {System.Environment.MachineName + "\\" + EMSetupConstants.Defaults.SqlInstanceName};
            }

            if (summaryItem == SummaryItem.DbName)
            {
                return new[] {EMSetupConstants.Defaults.DbName};
            }

            if (summaryItem == SummaryItem.WebUiPorts)
            {
                return new[] {GetWebUiPorts()};
            }

            if (summaryItem == SummaryItem.RestAPIPorts)
            {
                return new[] {GetRestApiPorts()};
            }

            // Returns the GenerateNewSSL resource text rather than a certificate name;
            // DefaultCertificateConfigurator leaves WebSSLName empty.
            if (summaryItem == SummaryItem.Certificate)
            {
                return new[] {Resources.GenerateNewSSL};
            }

            throw new Exception("Unknown summary item");
        }

        public string GetWebUiPorts()
        {
            // A fixed result built from the default ports: "9080 (HTTP), 9443 (HTTPS)".
            return string.Format(EMSetupConstants.PortSummaryFormat, EMSetupConstants.Defaults.HttpPort, EMSetupConstants.Defaults.HttpsPort);
        }

        public string GetRestApiPorts()
        {
            return string.Format(EMSetupConstants.PortSummaryFormat, EMSetupConstants.Defaults.RestAPIHttpPort, EMSetupConstants.Defaults.RestAPIHttpsPort);
        }
    }
}

/*
 * Answers summary-page queries from the values gathered during the wizard. Each SummaryItem maps
 * to one property in the shared VmPropertyHandler or one engine setting, and the value comes back
 * in a one-element array. EMDialogEngine.GetSummaryInfo hands this provider to SummaryFormatter,
 * which asks for each item in turn. The summary therefore shows whatever the dialogs or the
 * default configurators last stored. Port pairs are joined through PortSummaryFormat, and the
 * service account falls back to the local system label.
 */
using System;
using Cyleno.Setup.Common.Foundation;

namespace Cyleno.Setup.EMSetup
{
    internal class CurrentSummaryProvider : ISummaryInfoProvider
    {
        private readonly VmDialogEngineParameter m_dialogEngineParameter;
        private readonly VmPropertyHandler m_propertyHandler;

        public CurrentSummaryProvider(VmDialogEngineParameter dialogEngineParameter, VmPropertyHandler propertyHandler)
        {
            m_propertyHandler = propertyHandler;
            m_dialogEngineParameter = dialogEngineParameter;
        }

        /// <summary>
        /// The branches are checked in order and the first match returns. An enum value with no
        /// branch reaches the throw, so a new SummaryItem needs a branch here and in
        /// DefaultSummaryProvider, which throws the same way.
        /// </summary>
        public string[] GetItemValue(SummaryItem summaryItem)
        {
            if (summaryItem == SummaryItem.Installdir)
            {
                return new[] {m_dialogEngineParameter.SettingsHandler.GetString("rootdir")};
            }

            if (summaryItem == SummaryItem.CatalogFolder)
            {
                return new[] {m_propertyHandler.Get(EMSetupConstants.Properties.CatalogPath)};
            }

            if (summaryItem == SummaryItem.CatalogPort)
            {
                return new[] {m_propertyHandler.Get(EMSetupConstants.Properties.CatalogServicePort)};
            }

            if (summaryItem == SummaryItem.CloudSSLPort)
            {
                return new[] { m_propertyHandler.Get(EMSetupConstants.Properties.CloudSSLPort) };
            }

            if (summaryItem == SummaryItem.ServiceAccount)
            {
                return new[] {GetServiceAccount()};
            }

            if (summaryItem == SummaryItem.ServicePort)
            {
                return new[] {m_propertyHandler.Get(EMSetupConstants.Properties.WebServicePort)};
            }

            if (summaryItem == SummaryItem.SqlServer)
            {
                return new[] {m_propertyHandler.Get(EMSetupConstants.Properties.WebSqlSrv)};
            }

            if (summaryItem == SummaryItem.DbName)
            {
                return new[] {m_propertyHandler.Get(EMSetupConstants.Properties.WebSqlDB)};
            }

            if (summaryItem == SummaryItem.WebUiPorts)
            {
                return new[] {GetWebUiPorts()};
            }

            if (summaryItem == SummaryItem.RestAPIPorts)
            {
                return new[] {GetRestApiPorts()};
            }

            if (summaryItem == SummaryItem.Certificate)
            {
                return new[] { m_dialogEngineParameter.SettingsHandler.GetString(EMSetupConstants.Settings.CertificateDisplayName) };
            }

            throw new Exception("Unknown summary item");
        }

        /// <summary>
        /// With WebTCPPort 9080 and WebSSLPort 9443 this yields "9080 (HTTP), 9443 (HTTPS)".
        /// </summary>
        public string GetWebUiPorts()
        {
            return string.Format(EMSetupConstants.PortSummaryFormat, m_propertyHandler.Get(EMSetupConstants.Properties.WebTCPPort), m_propertyHandler.Get(EMSetupConstants.Properties.WebSSLPort));
        }

        public string GetRestApiPorts()
        {
            return string.Format(EMSetupConstants.PortSummaryFormat, m_propertyHandler.Get(EMSetupConstants.Properties.WebRestAPIHttpPort), m_propertyHandler.Get(EMSetupConstants.Properties.WebRestAPIHttpsPort));
        }

        /// <summary>
        /// The stored web service user name is shown only when CheckValue matches the account type
        /// against the custom code "2". Any other result gives the fixed LocalSystemAccount text.
        /// </summary>
        private string GetServiceAccount()
        {
            if (m_propertyHandler.CheckValue(EMSetupConstants.Properties.WebServiceAccountType, EMSetupConstants.AccountTypeCustom))
            {
                return m_propertyHandler.Get(EMSetupConstants.Properties.WebServiceUser);
            }
            return EMSetupConstants.LocalSystemAccount;
        }
    }
}

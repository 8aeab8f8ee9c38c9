/*
 * Builds the ordered list of summary rows shown by the wizard, pairing each localized label from
 * Resources with the value an ISummaryInfoProvider returns. The provider decides where values come
 * from, either current properties or constant defaults. This class alone decides which rows appear
 * and in what order. The install directory always comes first and the certificate always comes
 * last.
 */
using System.Collections.Generic;
using Cyleno.Setup.Common.Foundation;
using Cyleno.Setup.EMSetup.Properties;

namespace Cyleno.Setup.EMSetup
{
    internal class SummaryFormatter
    {
        private readonly ISummaryInfoProvider m_summaryInfoProvider;
        private readonly VmDialogEngineParameter m_dialogEngineParameter;

        public SummaryFormatter(ISummaryInfoProvider summaryInfoProvider, VmDialogEngineParameter dialogEngineParameter)
        {
            m_summaryInfoProvider = summaryInfoProvider;
            m_dialogEngineParameter = dialogEngineParameter;
        }

        public List<SummaryInfoItem> GetSummary()
        {
            var summaryInfoItems = new List<SummaryInfoItem>();

            summaryInfoItems.Add(new SummaryInfoItem(Resources.SummaryInstalldir, m_summaryInfoProvider.GetItemValue(SummaryItem.Installdir)));
            // The flag at index 0 adds the catalog folder and port rows. DefaultPortsConfigurator
            // uses the same flag for the catalog port, so this row appears only when that port is
            // configured.
            if (m_dialogEngineParameter.SetupConfiguration[0])
            {
                summaryInfoItems.Add(new SummaryInfoItem(Resources.SummaryCatalogFolder, m_summaryInfoProvider.GetItemValue(SummaryItem.CatalogFolder)));
                summaryInfoItems.Add(new SummaryInfoItem(Resources.SummaryCatalogPort, m_summaryInfoProvider.GetItemValue(SummaryItem.CatalogPort)));
            }

            summaryInfoItems.Add(new SummaryInfoItem(Resources.SummaryServiceAccount, m_summaryInfoProvider.GetItemValue(SummaryItem.ServiceAccount)));
            summaryInfoItems.Add(new SummaryInfoItem(Resources.SummaryServicePort, m_summaryInfoProvider.GetItemValue(SummaryItem.ServicePort)));
            summaryInfoItems.Add(new SummaryInfoItem(Resources.SummarySqlServer, m_summaryInfoProvider.GetItemValue(SummaryItem.SqlServer)));
            summaryInfoItems.Add(new SummaryInfoItem(Resources.SummaryDbName, m_summaryInfoProvider.GetItemValue(SummaryItem.DbName)));
            summaryInfoItems.Add(new SummaryInfoItem(Resources.SummaryWebUiPorts, m_summaryInfoProvider.GetItemValue(SummaryItem.WebUiPorts)));
            summaryInfoItems.Add(new SummaryInfoItem(Resources.SummaryRestApiPorts, m_summaryInfoProvider.GetItemValue(SummaryItem.RestAPIPorts)));
            // The flag at index 2 adds the cloud SSL port row, matching the flag that gates that
            // port's check and default in DefaultPortsConfigurator.
            if (m_dialogEngineParameter.SetupConfiguration[2])
            {
                summaryInfoItems.Add(new SummaryInfoItem(Resources.SummaryCloudSSLPort, m_summaryInfoProvider.GetItemValue(SummaryItem.CloudSSLPort)));
            }
            summaryInfoItems.Add(new SummaryInfoItem(Resources.SummaryCertificate, m_summaryInfoProvider.GetItemValue(SummaryItem.Certificate)));

            return summaryInfoItems;
        }
    }
}

/*
 * Declares two interfaces and an enum: a provider returns a string array of values for any
 * SummaryItem key, and a configurator offers a boolean availability check next to a parameterless
 * Configure action.
 */
using System.Security.Principal;
using System.Windows.Forms;

using Cyleno.Setup.Common.Foundation;
using Cyleno.Setup.EMSetup.Dialogs;
using Cyleno.Setup.EMSetup.Properties;

namespace Cyleno.Setup.EMSetup
{
    internal interface ISummaryInfoProvider
    {
        string[] GetItemValue(SummaryItem summaryItem);
    }

    enum SummaryItem
    {
        Installdir,
        CatalogFolder,
        CatalogPort,
        ServiceAccount,
        ServicePort,
        SqlServer,
        DbName,
        WebUiPorts,
        RestAPIPorts,
        Certificate,
        CloudSSLPort
    }

    internal interface IDefaultConfigurator
    {
        bool IsConfigurationAvailable();
        void Configure();
    }
}

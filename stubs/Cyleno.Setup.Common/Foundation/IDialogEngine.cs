// Stand-in for the setup host's plug-in contract (maker's setup library, not available here).
using System;
using System.Collections.Generic;

namespace Cyleno.Setup.Common.Foundation
{
    /// <summary>
    /// The custom-dialog engine that the setup host loads.
    /// </summary>
    public interface IDialogEngine
    {
        void Initialize(VmDialogEngineParameter dialogEngineParam, int nProductCount);
        List<VmWizardPageInfo> GetWizardPagesList();
        List<VmDialog> GetDialogList();
        string GetPropertyValue(string strPropertyAlias);
        List<object> GetInstallStagePrereqParameter(string strParamName);
        string GetDefaultPath();
        bool LaunchCondition();
        ExternalDialogCheckDelegate GetExternalCheckAction(VmPredefinedDialog predefinedDialogID);
        void ExecuteUninstall();
        List<SummaryInfoItem> GetSummaryInfo();
        void InstallExtension(ProgressEventFunc progressEvent, int extensionIndex);
        void CompleteAction();
        void PostInstallAction(ProgressEventFunc progressEvent);
        void ProductInstalledAction(int productIndex);
        string GetHelpUrlForPredefinedDialog(VmPredefinedDialog predefinedDialogID);
        WizardPagePallete GetPagePallete();
        Tuple<string, string> GetThirdPartyLicenseOptions();
    }

    public delegate bool ExternalDialogCheckDelegate();

    public delegate void ProgressEventFunc(int progress, string message);
}

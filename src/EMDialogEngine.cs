/*
 * Setup dialog engine for this product. It builds the wizard's custom dialogs and the map of
 * predefined dialogs and hands both to a VmDialogProcessor. It then answers the host's questions
 * about properties, prerequisites, help links, the summary and page colors. One VmPropertyHandler,
 * created in the constructor, is shared by every custom dialog and by the summary provider. Values
 * entered in any dialog are therefore what GetPropertyValue, GetInstallStagePrereqParameter and
 * GetSummaryInfo report. Initialize must run before the dialog, page and summary methods, because
 * it sets the processor and engine parameter they use.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Cyleno.Setup.Common.Controls;
using Cyleno.Setup.Common.Foundation;
using Cyleno.Setup.Common.Util;
using Cyleno.Setup.EMSetup.Dialogs;

namespace Cyleno.Setup.EMSetup
{
    /// <summary>
    /// Manage the logic flow of custom dialog
    /// </summary>
    public class EMDialogEngine : IDialogEngine
    {
        /// <summary>
        /// Null until Initialize runs, so GetWizardPagesList and GetDialogList depend on Initialize
        /// having been called.
        /// </summary>
        private VmDialogProcessor  m_dialogProcessor;
        private readonly VmPropertyHandler m_propertyHandler;

        /// <summary>
        /// Stored at the end of Initialize and read only by GetSummaryInfo.
        /// </summary>
        private VmDialogEngineParameter m_dialogEngineParam;

        public EMDialogEngine()
        {
            m_propertyHandler = new VmPropertyHandler();
        }

        /// <summary>
        /// Initialize Dialog Engine
        /// </summary>
        /// <param name="dialogEngineParam">general dialog engine param</param>
        /// <param name="nProductCount">count of product</param>
        public void Initialize(VmDialogEngineParameter dialogEngineParam, int nProductCount)
        {
            // The order of this list is the order passed to VmDialogProcessor. Every dialog gets
            // the shared property handler, and SqlDialog also receives this engine.
            var customDialogs = new List<ICustomDialog>();
            customDialogs.Add(new LicPathDialog(dialogEngineParam, m_propertyHandler));
            customDialogs.Add(new DefaultConfigDialog(dialogEngineParam, m_propertyHandler));
            customDialogs.Add(new CredentialDialog(dialogEngineParam, m_propertyHandler));
            customDialogs.Add(new SqlDialog(dialogEngineParam, this, m_propertyHandler));
            customDialogs.Add(new AddConfigDialog(dialogEngineParam, m_propertyHandler));
            customDialogs.Add(new VbrDirDialog(dialogEngineParam, m_propertyHandler));

            // Predefined dialogs are keyed by integers passed to VmDialogProcessor; keys 3 and 6
            // to 10 have no predefined entry here.
            var predefinedDialogMap = new Dictionary<int, VmPredefinedDialog>();
            predefinedDialogMap.Add(0, VmPredefinedDialog.VmWelcomeDialog);
            predefinedDialogMap.Add(1, VmPredefinedDialog.VmEulaDialog);
            predefinedDialogMap.Add(2, VmPredefinedDialog.VmDirDialog);
            predefinedDialogMap.Add(4, VmPredefinedDialog.VmSummaryDialog);
            predefinedDialogMap.Add(5, VmPredefinedDialog.VmFinishDialog);
            predefinedDialogMap.Add(11, VmPredefinedDialog.VmCustSetupDialog);
            predefinedDialogMap.Add(12, VmPredefinedDialog.VmProgressDialog);
            predefinedDialogMap.Add(13, VmPredefinedDialog.VmCancelDialog);

            m_dialogProcessor = new VmDialogProcessor(customDialogs, 14, nProductCount, predefinedDialogMap);
            // Sets CustomSetupEnabled to true in the engine settings before the engine parameter
            // is stored.
            dialogEngineParam.SettingsHandler.Add("CustomSetupEnabled", true);
            m_dialogEngineParam = dialogEngineParam;
        }

        /// <summary>
        /// Get wizard pages list
        /// </summary>
        /// <returns>wizard pages list</returns>
        public List<VmWizardPageInfo> GetWizardPagesList()
        {
            return m_dialogProcessor.GetWizardPagesList();
        }

        /// <summary>
        /// Get dialog list
        /// </summary>
        /// <returns>dialog list</returns>
        public List<VmDialog> GetDialogList()
        {
            return m_dialogProcessor.GetDialogList();
        }

        /// <summary>
        /// Get value of property
        /// </summary>
        /// <param name="strPropertyAlias">Aliase of property</param>
        /// <returns>Value of property</returns>
        public string GetPropertyValue(string strPropertyAlias)
        {
            return m_propertyHandler.Get(strPropertyAlias);
        }

        /// <summary>
        /// Only the InstallNewSql setting name, matched ignoring case, gets a list; any other name
        /// returns null. The list holds the instance name, whether the web service runs as local
        /// system, and whether SQL authentication is on, followed by a user and password. That pair
        /// is the SQL login when WebSqlAuth is "1" and the service account otherwise. Example: with
        /// SQL authentication off and a custom account, the result is [instance, false, false,
        /// WebServiceUser, WebServicePwd].
        /// </summary>
        public List<object> GetInstallStagePrereqParameter(string strParamName)
        {
            List<Object> oList = null;
            if ( String.Compare( strParamName, EMSetupConstants.Settings.InstallNewSql, true ) == 0 )
            {
                oList = new List<object>
                            {
                                EMSetupConstants.Defaults.SqlInstanceName,
                                String.Compare(m_propertyHandler.Get(EMSetupConstants.Properties.WebServiceAccountType), EMSetupConstants.AccountTypeLocalSystem) == 0,
                            };
                // Any WebSqlAuth value other than "1", including the "0" the defaults write, takes
                // the else branch.
                if ( String.Compare( m_propertyHandler.Get( EMSetupConstants.Properties.WebSqlAuth ), EMSetupConstants.SqlAuthEnabled ) == 0 )
                {
                    oList.Add(true);
                    oList.Add(m_propertyHandler.Get(EMSetupConstants.Properties.WebSqlUser));
                    oList.Add(m_propertyHandler.Get(EMSetupConstants.Properties.WebSqlPwd));
                }
                else
                {
                    oList.Add(false);        
                    oList.Add(m_propertyHandler.Get(EMSetupConstants.Properties.WebServiceUser));
                    oList.Add(m_propertyHandler.Get(EMSetupConstants.Properties.WebServicePwd));        
                     
                }
            }

            return oList;
        }

        public string GetDefaultPath()
        {
            return "Cyleno\\Backup and Replication\\";
        }

        /// <summary>
        /// Trigger installation
        /// </summary>
        /// <returns></returns>
        public bool LaunchCondition()
        {
            // Always true, so this engine's launch condition never blocks installation.
            return true;
        }

        public ExternalDialogCheckDelegate GetExternalCheckAction(VmPredefinedDialog predefinedDialogID)
        {
            return null;
        }

        /// <summary>
        /// Hands uninstall to UninstallHelper with a fixed product display name.
        /// </summary>
        public void ExecuteUninstall()
        {
            UninstallHelper.ExecuteCylenoUninstaller("Cyleno Backup & Replication");
        }

        public List<SummaryInfoItem> GetSummaryInfo()
        {
            // Uses CurrentSummaryProvider, so the summary reflects the property handler's current
            // values rather than the constants DefaultSummaryProvider returns.
            var formatter = new SummaryFormatter(new CurrentSummaryProvider(m_dialogEngineParam, m_propertyHandler), m_dialogEngineParam);
            return formatter.GetSummary();
        }

        public void InstallExtension(ProgressEventFunc progressEvent, int extensionIndex)
        {
        }

        public void CompleteAction()
        {
        }

        public void PostInstallAction(ProgressEventFunc progressEvent)
        {
        }

        public void ProductInstalledAction(int productIndex)
        {
        }

        /// <summary>
        /// Five predefined dialogs get a fixed help address; any other value returns null.
        /// </summary>
        public string GetHelpUrlForPredefinedDialog(VmPredefinedDialog predefinedDialogID)
        {
            switch (predefinedDialogID)
            {
                case VmPredefinedDialog.VmPrereqDialog:
                    return "https://help.example/helpem95topicid=151";

                case VmPredefinedDialog.VmWelcomeDialog:
                    return "https://help.example/helpem95topicid=152";

                case VmPredefinedDialog.VmSummaryDialog:
                    return "https://help.example/helpem95topicid=154";

                case VmPredefinedDialog.VmFinishDialog:
                    return "https://help.example/helpem95topicid=155";

                case VmPredefinedDialog.VmCustSetupDialog:
                    return "https://help.example/helpem95topicid=161";

                default:
                    return null;
            }
        }

        public WizardPagePallete GetPagePallete()
        {
            // Header colors for the wizard pages: a fixed RGB background with white text.
            return new WizardPagePallete
            {
                HeaderBackground = Color.FromArgb(0, 95, 75),
                HeaderForeground = Color.White
            };
        }

        public Tuple<string, string> GetThirdPartyLicenseOptions()
        {
            return Tuple.Create("VBR Suite", "10.0.0");
        }
    }
}

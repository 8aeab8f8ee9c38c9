/*
 * Shows a summary of the default settings and offers to install with them. DialogAction fills the
 * summary grid and hides Next unless the manual-settings box is checked, and the checkbox handler
 * toggles the same mode. Validation with the box unchecked applies the defaults and marks the
 * wizard to proceed to install.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Cyleno.Setup.Common.Controls;
using Cyleno.Setup.Common.Foundation;

namespace Cyleno.Setup.EMSetup.Dialogs
{
    public partial class DefaultConfigDialog : Form, ICustomDialog
    {
        #region Members

        /// <summary>
        /// Built from the same engine parameter and property handler passed to the constructor. It
        /// decides whether defaults exist and applies them.
        /// </summary>
        private readonly Foundation.DefaultConfigurationManager m_defaultConfigurationManager;
        private readonly Common.Foundation.VmDialogEngineParameter m_dialogEngineParameter;

        #endregion

        public DefaultConfigDialog(Common.Foundation.VmDialogEngineParameter dialogEngineParameter, Common.Foundation.VmPropertyHandler propertyHandler)
        {
            InitializeComponent();

            m_dialogEngineParameter = dialogEngineParameter;
            m_defaultConfigurationManager = new Foundation.DefaultConfigurationManager(m_dialogEngineParameter, propertyHandler);
        }

        public void DialogAction()
        {
            SummaryFormatter formatter = new SummaryFormatter(new Foundation.DefaultSummaryProvider(m_dialogEngineParameter), m_dialogEngineParameter);
            summaryGrid.SummaryData = formatter.GetSummary();

            // While the box is unchecked, Next is hidden, leaving install as the way forward.
            m_dialogEngineParameter.WizardController.SetNextButtonMode(cbConfigureManually.Checked ? NextButtonMode.Enabled : NextButtonMode.Hidden);
        }

        public string GetCustomDialog(int nProductIndex)
        {
            return string.Empty;
        }

        #region ICustomDialog Members

        /// <summary>
        /// This page has no data to save; SetDialogData ignores its input in the same way.
        /// </summary>
        public List<object> GetDialogData() { return null; }

        public WizardPage GetWizardPage() { return wizardPageDefaultConfiguration; }

        public bool IsDialogEnabled()
        {
            // The page is offered only on a fresh install, never on repair or upgrade, and only
            // when default settings are available.
            return !m_dialogEngineParameter.SetupConfiguration.Repair &&
                !m_dialogEngineParameter.SetupConfiguration.Upgrade &&
                m_defaultConfigurationManager.IsDefaultConfigurationAvailable();
        }

        public bool IsDialogPropertiesValid()
        {
            // Validation always succeeds. With the box checked nothing is applied here, and the
            // following wizard steps collect the settings.
            if (!cbConfigureManually.Checked)
            {
                m_defaultConfigurationManager.Configure();                
                m_dialogEngineParameter.WizardController.ProceedToInstall = true;
            }

            return true;
        }

        public void SetDialogData(List<object> lstData) { }

        #endregion

        private void cbConfigureManually_CheckedChanged(object sender, System.EventArgs e) { m_dialogEngineParameter.WizardController.SetNextButtonMode(cbConfigureManually.Checked ? NextButtonMode.Enabled : NextButtonMode.Hidden); }
    }
}

/*
 * Builds the wizard page that picks the account for the web service and the catalog service:
 * either the local system account or a named user account. The radio buttons and the username
 * field raise handlers that enable the custom-account panel and update the Next button. On upgrade
 * or repair, DialogAction first preselects the account an installed service already runs under.
 * IsDialogPropertiesValid then writes the account type, user and password for both services into
 * the shared property handler. A custom account must resolve through an account lookup and pass
 * the executor's check before the page is accepted.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Cyleno.Setup.Common.Controls;
using Cyleno.Setup.Common.Foundation;
using Cyleno.Setup.Common.Util;
using Cyleno.Setup.EMSetup.Properties;

namespace Cyleno.Setup.EMSetup.Dialogs
{
    public partial class CredentialDialog : Form, ICustomDialog
    {
        /// <summary>
        /// Receives the account properties written when the page is validated.
        /// </summary>
        private readonly VmPropertyHandler m_propertyHandler;
        private readonly VmDialogEngineParameter m_dialogEngineParam;

        public CredentialDialog(VmDialogEngineParameter dialogEngineParam, VmPropertyHandler propertyHandler)
        {
            InitializeComponent();

            m_dialogEngineParam = dialogEngineParam;
            m_propertyHandler = propertyHandler;

            m_credentialsInput.ParentHandle = m_dialogEngineParam.WizardController.MainFormHandle.Handle;

            // The username list is filled only here, once, when the dialog is built.
            PopulateUserAccounts();
        }

        public WizardPage GetWizardPage()
        {
            return wizardPageCred;
        }

        public bool IsDialogEnabled()
        {
            return true;
        }

        public bool IsDialogPropertiesValid()
        {
            // The local system choice is always valid; no lookup or executor check is run for it.
            if (rbLocalSystem.Checked)
            {
                ProcessLocalSystemAccount();
                return true;
            }

            return ProcessCustomAccount();
        }

        public void DialogAction()
        {
            if ((m_dialogEngineParam.SetupConfiguration.Upgrade || m_dialogEngineParam.SetupConfiguration.Repair))
            {
                ProcessExistingServiceAccount(RetrieveExistingServiceAccount());
            }

            DetermineNextButtonState();
        }

        private bool ProcessCustomAccount()
        {
            bool result = false;
            // An unresolved name gives a null or empty result. In that case an error box is shown,
            // false is returned, and no properties are added.
            string actualUsername = VmAccountHelper.LookupAccount(m_credentialsInput.Username);
            if (!String.IsNullOrEmpty(actualUsername))
            {
                // The resolved name is written back to the control before the properties are
                // stored from its Username and Password.
                m_credentialsInput.Text = actualUsername;
                m_propertyHandler.Add("WebServiceAccountType", EMSetupConstants.AccountTypeCustom);
                m_propertyHandler.Add("CatalogSrvAccountType", EMSetupConstants.AccountTypeCustom);
                m_propertyHandler.Add("WebServiceUser", m_credentialsInput.Username);
                m_propertyHandler.Add("WebServicePwd", m_credentialsInput.Password);
                m_propertyHandler.Add("CatalogServiceUser", m_credentialsInput.Username);
                m_propertyHandler.Add("CatalogServicePwd", m_credentialsInput.Password);
                // The properties are already added before this check runs, so they stay in the
                // handler even when the check returns false.
                result = m_dialogEngineParam.CustomDialogExecutor.ExecuteCheckCustomDialog(wizardPageCred);
            }
            else
            {
                MessageBox.Show(string.Format(Resources.IDS_ACCOUNT_LOOKUP_FAILED, m_credentialsInput.Username) ,
                                Resources.IDS_MB_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return result;
        }

        private void ProcessLocalSystemAccount()
        {
            // Both services get the same account type. Empty strings are stored in place of the
            // user and password.
            m_propertyHandler.Add("WebServiceAccountType", EMSetupConstants.AccountTypeLocalSystem);
            m_propertyHandler.Add("CatalogSrvAccountType", EMSetupConstants.AccountTypeLocalSystem);
            m_propertyHandler.Add("WebServiceUser", String.Empty);
            m_propertyHandler.Add("WebServicePwd", String.Empty);
            m_propertyHandler.Add("CatalogServiceUser", String.Empty);
            m_propertyHandler.Add("CatalogServicePwd", String.Empty);
        }

        public string GetCustomDialog(int nProductIndex)
        {
            string result = string.Empty;
            // Duplicate case labels do not compile, so the VBREM value differs from 0. Index 0 and
            // every index other than VBREM give an empty string.
            switch (nProductIndex)
            {
                case 0:
                    break;
                case (int)VbrEmComponents.VBREM:
                    result = "VBREM_CredUI";
                    break;
                default:
                    result = string.Empty;
                    break;
            }
            return result;
        }

        private void PopulateUserAccounts()
        {
            m_credentialsInput.PopulateUseranmes(UserAccountRetriever.GetValidResolvedAccounts());
        }

        private UserAccount RetrieveExistingServiceAccount()
        {
            // If the first service name gives an invalid account, the second name is tried. The
            // result may still be invalid, and ProcessExistingServiceAccount then leaves the page
            // unchanged.
            UserAccount existingServiceAccount = ServiceManager.GetServiceStartupName("CylenoEnterpriseManagerSvc");
            if (!existingServiceAccount.IsValid)
            {
                existingServiceAccount = ServiceManager.GetServiceStartupName("Cyleno Backup Enterprise Manager");
            }

            return existingServiceAccount;
        }

        private void ProcessExistingServiceAccount(UserAccount account)
        {
            if(account.IsValid)
            {
                // Any other account type leaves the radio buttons as they are.
                switch(account.AccountType)
                {
                    case AccountType.SystemUser:
                        rbLocalSystem.Checked = true;
                        break;

                    case AccountType.CustomAccount:
                        // Disabling the local system option keeps the existing custom account from
                        // being swapped for local system on this page.
                        rbLocalSystem.Enabled = false;
                        rbCustomAccount.Checked = true;
                        m_credentialsInput.AddUsernameOrSelectExisting(account.ToString());
                        break;
                }
            }
        }

        public List<Object> GetDialogData()
        {
            // The order is username, then password, which is the order SetDialogData reads back.
            return new List<object>{ m_credentialsInput.Username, m_credentialsInput.Password };
        }

        public void SetDialogData(List<Object> lstData)
        {
            if (lstData.Count > 0)
            {
                m_credentialsInput.Username = lstData[0].ToString();
                m_credentialsInput.Password = lstData[1].ToString();
            }
        }

        private void rbLocalSystem_CheckedChanged(object sender, EventArgs e)
        {
            // Checking one radio button unchecks the other, so both handlers run on a switch. Only
            // the custom-account handler also updates the Next button.
            panelCustomAccount.Enabled = rbCustomAccount.Checked;
        }

        private void rbCustomAccount_CheckedChanged(object sender, EventArgs e)
        {
            panelCustomAccount.Enabled = rbCustomAccount.Checked;
            DetermineNextButtonState();
        }

        private void m_credentialsInput_UsernameChanged(object sender, EventArgs e)
        {
            DetermineNextButtonState();
        }

        private void DetermineNextButtonState()
        {
            // With custom account selected, Next is enabled only for a non-empty username. For
            // example, an empty field gives length 0, so Next is disabled.
            if (rbLocalSystem.Checked)
            {
                m_dialogEngineParam.WizardController.SetNextButtonState(true);
                return;
            }

            m_dialogEngineParam.WizardController.SetNextButtonState(m_credentialsInput.Username.Length > 0);
        }
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Cyleno.Setup.Common.Controls;
using Cyleno.Setup.Common.Exceptions;
using Cyleno.Setup.Common.Foundation;
using Cyleno.Setup.Common.Util;
using Cyleno.Setup.EMSetup.Properties;
using Cyleno.Setup.MsiLibrary;

namespace Cyleno.Setup.EMSetup.Dialogs {
    /// <summary>
    /// Dialog provides possibility to configure Cyleno Backup Enterprise Manager ports and certificates.
    /// </summary>
    public partial class AddConfigDialog : Form, ICustomDialog
    {
        /// <summary>
        /// Instance of Cyleno.Setup.Common.Foundation.VmDialogEngineParameter class.
        /// </summary>
        readonly VmDialogEngineParameter     m_dialogEngineParam;

        /// <summary>
        /// Instance of Cyleno.Setup.Common.Foundation.VmPropertyHandler class.
        /// </summary>
        readonly VmPropertyHandler           m_propertyHandler;

        /// <summary>
        /// Provides info about all certificates, which are in the 'LocalMachine' store
        /// </summary>
        private IList<CertificateEntity> m_certificates;

        /// <summary>
        /// Constructor of AddConfig Form Dialog
        /// </summary>
        /// <param name="dialogEngineParam">Instance of Cyleno.Setup.Common.Foundation.VmDialogEngineParameter class.</param>
        /// <param name="propertyHandler">Instance of Cyleno.Setup.Common.Foundation.VmPropertyHandler class.</param>
        public AddConfigDialog(VmDialogEngineParameter dialogEngineParam, VmPropertyHandler propertyHandler)
        {
            InitializeComponent();

            m_dialogEngineParam  = dialogEngineParam;
            m_propertyHandler    = propertyHandler;

            if (GeneralUtilProvider.GetOSVersion() == OSVersion.WIN_XP_2003)
            {
                _checkBoxEnforceTls12.Visible = false;
                // Unchecking as well as hiding matters because IsDialogPropertiesValid writes the
                // property from Checked, so this OS always gets "0" instead of the designer default
                // of checked.
                _checkBoxEnforceTls12.Checked = false; // do not specify property
                _labelEnforceTls12.Visible = false;
            }
        }

        /// <summary>
        /// Method return dialog page.
        /// </summary>
        /// <returns>Current dialog page.</returns>
        public WizardPage GetWizardPage()
        {
            return wizardPagePorts;
        }

        /// <summary>
        /// Determines whether current dialog should be shown.
        /// </summary>
        /// <returns>True if dialog should be shown; otherwise false.</returns>
        public bool IsDialogEnabled()
        {
            // The page is shown only on a fresh install, never on modify, repair or upgrade.
            return !m_dialogEngineParam.SetupConfiguration.Modify &&
                   !m_dialogEngineParam.SetupConfiguration.Repair &&
                   !m_dialogEngineParam.SetupConfiguration.Upgrade;
        }

        /// <summary>
        /// Check for unique port numbers
        /// </summary>
        /// <param name="portTextBoxes">Port text boxes collection</param>
        /// <returns>True if all textboxes have unique port numbers; False - if some textboxes have same port numbers</returns>
        private bool CheckPortsUniqness (IEnumerable<PortTextBox> portTextBoxes)
        {
            int numOfPortTextBoxes = portTextBoxes.Count();
            // Ports are compared as raw text before PortChecker runs, so "80" and "080" count as
            // different and two empty boxes count as a duplicate.
            int numOfPorts         = portTextBoxes.Select(portTextBox => portTextBox.Text).Distinct().Count();

            if (numOfPortTextBoxes != numOfPorts)
            {
                MessageBox.Show(Resources.IDS_SAME_PORTS, Resources.IDS_MB_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Check ports values
        /// </summary>
        /// <param name="portTextBoxes">Port text boxes collection</param>
        /// <returns>True if all ports are correct; False - if some ports are incorrect</returns>
        private bool CheckPortsCorrectness (IEnumerable<PortTextBox> portTextBoxes)
        {
            foreach (var portTextBox in portTextBoxes)
            {
                try
                {
                    PortChecker.Check(portTextBox.Text);
                }
                catch (InvalidPortException ex)
                {
                    // The exception message is used as a format string with the box description as
                    // argument {0}.
                    MessageBox.Show(string.Format(ex.Message, portTextBox.Description), Resources.IDS_MB_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Check certificate
        /// </summary>
        /// <returns>True, if property is valid</returns>
        private bool CheckCertificate()
        {
            // Index 0 is the "generate new" entry inserted by PopulateCertificates with a null
            // Hash, so this check must come before SelectedValue.ToString() below.
            if (cmbSSLCertificate.SelectedIndex == 0) // "Generate a new self-signed certificate"
            {
                // An empty WebSSLName is what marks the self-signed choice.
                m_propertyHandler.Add("WebSSLName", string.Empty);
                m_dialogEngineParam.SettingsHandler.Add("CertificateDisplayName", Resources.GenerateNewSSL);
                return true;
            }

            // SelectedValue is the certificate hash string, which the custom action receives as
            // the thumbprint.
            if (CheckCertificateWithAction(cmbSSLCertificate.SelectedValue.ToString()))
            {
                m_propertyHandler.Add("WebSSLName", cmbSSLCertificate.SelectedValue.ToString());
                m_dialogEngineParam.SettingsHandler.Add("CertificateDisplayName", cmbSSLCertificate.Text);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Set port properties in property handler
        /// </summary>
        private void SetPortProperties()
        {
            m_propertyHandler.Add("CatalogServicePort", tbCatalogPort.Text);
            m_propertyHandler.Add("WebServicePort", tbEMSrvPort.Text);
            m_propertyHandler.Add("WebTCPPort", tbEMHttpPort.Text);
            m_propertyHandler.Add("WebSSLPort", tbEMHttpsPort.Text);
            m_propertyHandler.Add("WebRestAPIHttpPort", tbRestAPIHttpPort.Text);
            m_propertyHandler.Add("WebRestAPIHttpsPort", tbRestAPIHttpsPort.Text);
            m_propertyHandler.Add("CloudSSLPort", tbCloudPortalPort.Text);
        }

        /// <summary>
        /// Method check for legal dialog properties
        /// </summary>
        /// <returns>True if all dialog properties values are legal; otherwise false.</returns>
        public bool IsDialogPropertiesValid()
        {
            // Port properties are written before any validation, so they stay in the property
            // handler even when this method returns false.
            SetPortProperties();

            // Only visible boxes are validated; SetUIState hides the catalog and cloud portal
            // boxes depending on the setup configuration, so their text is neither compared nor
            // checked then.
            var portTextBoxes = GeneralUtilProvider.GetControllsOfType(wizardPagePorts, typeof (PortTextBox))
                .Cast<PortTextBox>()
                .Where(portTextBox => portTextBox.Visible)
                .ToList();

            if (CheckPortsUniqness(portTextBoxes) && CheckPortsCorrectness(portTextBoxes) && CheckCertificate())
            {
                // Written only after ports and certificate all pass, so a failed check leaves the
                // previous value in place.
                m_propertyHandler.Add("WebEnforceTls12", _checkBoxEnforceTls12.Checked ? "1" : "0");
                return true;
            }

            return false;
        }

        /// <summary>
        /// Method execute dialog action
        /// </summary>
        public void DialogAction()
        {
            PopulateCertificates();
            SetUIState();
        }

        #region helper constants

        private static class Constants
        {
            internal const string CertificateCheckAction = "VmACheckCertificate";
            internal const string CertificateCheckProperty = "CERTIFICATES_THUMBPRINT";
            internal const string CertificateCheckActionResult = "VmACheckCertificateResult";
        }

        #endregion

        /// <summary>
        /// Method execute custom action
        /// </summary>
        /// <param name="thumbprint">Hash thumbprint of custom certificate</param>
        /// <returns>Custom Action true</returns>
        private bool CheckCertificateWithAction (string thumbprint)
        {
            // The install handle is disposed at the end of the using block, including on the early
            // false return.
            using (VmMsiInstall msi = m_dialogEngineParam.PackageHandleProvider.GetInstallHandle((int)VbrEmComponents.VBREM))
            {
                msi.SetProperty(Constants.CertificateCheckProperty, thumbprint);
                msi.DoAction(Constants.CertificateCheckAction);
                // A missing or empty result property means the custom action rejected the
                // certificate.
                if (String.IsNullOrEmpty(msi.GetProperty(Constants.CertificateCheckActionResult)))
                {
                    MessageBox.Show(Resources.InvalidCertificate, Resources.IDS_MB_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Method controll dialog state.
        /// </summary>
        private void SetUIState()
        {
            // Disabled here because the index 0 selection made in PopulateCertificates leaves
            // nothing to view.
            btnViewCert.Enabled = false;
            // A count of 1 means the store returned no certificates and only the "generate new"
            // entry is present, so there is nothing to choose.
            cmbSSLCertificate.Enabled = cmbSSLCertificate.Items.Count != 1;

            // This flag controls whether the catalog port is shown and therefore whether it is
            // validated.
            if (m_dialogEngineParam.SetupConfiguration[0])
            {
                lblCatalogPort.Visible = true;
                tbCatalogPort.Visible = true;
            }
            else
            {
                lblCatalogPort.Visible = false;
                tbCatalogPort.Visible = false;
            }

            // This flag controls whether the cloud portal port is shown and therefore whether it
            // is validated.
            if (m_dialogEngineParam.SetupConfiguration[2])
            {
                lblCloudPortalPort.Visible = true;
                tbCloudPortalPort.Visible = true;
            }
            else
            {
                lblCloudPortalPort.Visible = false;
                tbCloudPortalPort.Visible = false;
            }
        }

        /// <summary>
        /// Method for getting custom dialog type.
        /// </summary>
        /// <param name="nProductIndex">Product index</param>
        /// <returns>Custom Dialog Type - empty string</returns>
        public string GetCustomDialog(int nProductIndex)
        {
            return String.Empty;
        } 

        /// <summary>
        /// Method enumerates certificates
        /// </summary>
        private void EnumerateCertificates()
        {
            var store = new X509Store(StoreLocation.LocalMachine);
            store.Open(OpenFlags.OpenExistingOnly);

            // Each DialogAction call rebuilds the list from the store, so the combo box reflects
            // the store as it is when the page is shown.
            m_certificates = store.Certificates
                .OfType<X509Certificate2>()
                .Select(certificate => new CertificateEntity { DisplayName = FormDisplayName(certificate), Hash = certificate.GetCertHashString() })
                .ToList();

            store.Close();
        }

        /// <summary>
        /// Method forms display name for certificate
        /// </summary>
        /// <param name="certificate">Certificate for which display name will be formed</param>
        /// <returns>Display name</returns>
        private string FormDisplayName(X509Certificate2 certificate)
        {
            if (!string.IsNullOrEmpty(certificate.FriendlyName))
                return certificate.FriendlyName;

            // Certificates without a friendly name are labelled only by expiry, so several entries
            // can share the same display text; selection still works by hash.
            return "Exp: " + certificate.GetExpirationDateString();
        }

        /// <summary>
        /// Method populates certificate combobox
        /// </summary>
        private void PopulateCertificates ()
        {
            EnumerateCertificates();
            // The placeholder is inserted after enumeration so it always sits at index 0, which
            // CheckCertificate, SetUIState and the view button logic rely on.
            m_certificates.Insert(0, new CertificateEntity { DisplayName = Resources.IDS_SSL_GENERATE_NEW_COMBO, Hash = null});

            cmbSSLCertificate.DataSource    = m_certificates;
            cmbSSLCertificate.DisplayMember = "DisplayName";
            cmbSSLCertificate.ValueMember   = "Hash";
            // This selection raises SelectedIndexChanged, which keeps the view button disabled for
            // the placeholder.
            cmbSSLCertificate.SelectedIndex = 0;
        }

        /// <summary>
        /// "View certificate" button click handler
        /// </summary>
        private void btnViewCert_Click (object sender, EventArgs e)
        {
            //If not "generate new" button
            if (cmbSSLCertificate.SelectedIndex > 0)
            {
                var store = new X509Store(StoreLocation.LocalMachine);
                store.Open(OpenFlags.OpenExistingOnly);

                var selectedCertificate = store.Certificates
                    .OfType<X509Certificate2>()
                    .FirstOrDefault(certificate => certificate.GetCertHashString().CompareTo(cmbSSLCertificate.SelectedValue) == 0);

                if (selectedCertificate != null)
                    X509Certificate2UI.DisplayCertificate(selectedCertificate);

                store.Close();
            }
        }

        /// <summary>
        /// Handler for cmbSSLCertificate.SelectedIndexChanged event
        /// </summary>
        private void cmbSSLCertificate_SelectedIndexChanged(object sender, EventArgs e)
        {
            //If not "generate new"
            btnViewCert.Enabled = cmbSSLCertificate.SelectedIndex != 0;
        }

        /// <summary>
        /// Callback for getting dialog data
        /// </summary>
        /// <returns>Dialog data</returns>
        public List <object> GetDialogData()
        {
            // The order here must match the indexes read in SetDialogData. The cloud portal port
            // is not included, and the certificate is saved by list position, not by hash.
            return new List<object>
            {
                tbEMSrvPort.Text, 
                tbEMHttpPort.Text, 
                tbEMHttpsPort.Text,
                tbRestAPIHttpPort.Text,
                tbRestAPIHttpsPort.Text, 
                tbCatalogPort.Text,
                cmbSSLCertificate.SelectedIndex
            };
        }

        /// <summary>
        /// Callback for setting dialog data
        /// </summary>
        /// <param name="lstData">Dialog data</param>
        public void SetDialogData(List <object> lstData)
        {
            // A non-empty list is expected to hold all seven items in GetDialogData order; a
            // shorter one throws on indexing.
            if (lstData.Count > 0)
            {
                tbEMSrvPort.Text = lstData[0].ToString();
                tbEMHttpPort.Text = lstData[1].ToString();
                tbEMHttpsPort.Text = lstData[2].ToString();
                tbRestAPIHttpPort.Text = lstData[3].ToString();
                tbRestAPIHttpsPort.Text = lstData[4].ToString();
                tbCatalogPort.Text = lstData[5].ToString();
                // Restoring by index selects whatever sits at that position in the current list,
                // which can be a different certificate if the store changed.
                cmbSSLCertificate.SelectedIndex = Convert.ToInt32(lstData[6]);
            }
        }
    }
}

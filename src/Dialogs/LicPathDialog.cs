/*
 * Runs the license-file page of the setup wizard for the VBREM component. The constructor opens an
 * installer handle and runs registry license custom actions. It then either prefills the path box
 * from LICENSEFILEPATH or shows a label when a registry license is reported. When the wizard moves
 * on, IsDialogPropertiesValid checks a newly entered file once and offers an update through
 * VmaUpdate. It then publishes WebLicFile and REGISTRYLICENSEEXTRACTED to the property handler
 * before the custom dialog check, while DialogAction, the Browse handler and the Get/SetDialogData
 * pair keep the Next button and back navigation in step with the path box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Microsoft.Win32;

using Cyleno.Setup.Common.Controls;
using Cyleno.Setup.Common.Foundation;
using Cyleno.Setup.Common.Util;
using Cyleno.Setup.EMSetup.Properties;
using Cyleno.Setup.MsiLibrary;

namespace Cyleno.Setup.EMSetup.Dialogs
{
    /// <summary>
    /// Lets user select path to license file
    /// </summary>
    public class LicPathDialog : Form, ICustomDialog
    {
        //our parameters
        private VmDialogEngineParameter m_dialogEngineParam;
        private VmPropertyHandler m_propertyHandler;
        /// <summary>
        /// Paths already passed through OneShotLicCheck, each mapped to true after its first check.
        /// </summary>
        Dictionary<string, bool> m_updfiles = new Dictionary<string, bool>();
        private bool m_LicenseExtracted;
        /// <summary>
        /// Sent as REGISTRYLICENSEEXTRACTED; the constructor changes it to "1" when it runs the
        /// registry extraction action.
        /// </summary>
        string REGISTRYLICENSEEXTRACTED = "0";

        private System.ComponentModel.IContainer components = null;
        private WizardControl wizard1;
        private WizardPage wizardPageLic;
        private TextBox tbLicFilePath;
        private Button btnLicFileBrowse;
        private Label lblLicFile;
        private Label lblLicFound;

        public LicPathDialog(VmDialogEngineParameter dialogEngineParam, VmPropertyHandler propertyHandler)
        {
            InitializeComponent();
            m_dialogEngineParam = dialogEngineParam;
            m_propertyHandler = propertyHandler;

            using (VmMsiInstall msi = m_dialogEngineParam.PackageHandleProvider.GetInstallHandle((int) VbrEmComponents.VBREM))
            {
                // check if need to ask license
                if (IsLicUpdateEnabled())
                {
                    msi.SetProperty("VM_BACKUP_WIZARD", 1);

                    string sLicFile = string.Empty;
                    //check if license was extracted in serial mode
                    if (!m_LicenseExtracted)
                    {
                        // The path is then read from LICENSEFILEPATH and copied into
                        // VBREM_LICENSE_FILE; an empty value leads to the registry check in the
                        // else branch.
                        msi.DoAction("VmaLicenseExtractRegistry64");
                        REGISTRYLICENSEEXTRACTED = "1";
                        sLicFile = msi.GetProperty("LICENSEFILEPATH");
                        msi.SetProperty("VBREM_LICENSE_FILE", sLicFile);
                    }
                    if (sLicFile.Length > 0)
                    {
                        tbLicFilePath.Text = sLicFile;
                    }
                    else
                    {
                        msi.DoAction("VmaLicenseCheckRegistry64");
                        // The label shows only when LICENSEISFOUNDONREGISTRY equals "1", ignoring
                        // case; DialogAction uses this visibility to allow Next with an empty path
                        // box.
                        lblLicFound.Visible = (String.Compare(msi.GetProperty("LICENSEISFOUNDONREGISTRY").ToString(), "1", StringComparison.OrdinalIgnoreCase) == 0);
                    }
                }
                else
                {
                    msi.DoAction("VmaLicenseCheckRegistry64");
                    lblLicFound.Visible = (String.Compare(msi.GetProperty("LICENSEISFOUNDONREGISTRY").ToString(), "1", StringComparison.OrdinalIgnoreCase) == 0);
                }
                msi.CloseHandle();
            }
        }
        public WizardPage GetWizardPage()
        {
            return wizardPageLic;
        }

        /// <summary>
        /// Enabled when neither Modify nor Repair is set and the VBREM entry of the setup
        /// configuration is true.
        /// </summary>
        public bool IsDialogEnabled()
        {
            return ((!this.m_dialogEngineParam.SetupConfiguration.Modify)
                && (!this.m_dialogEngineParam.SetupConfiguration.Repair)
                && this.m_dialogEngineParam.SetupConfiguration[(int)VbrEmComponents.VBREM]);
        }
        /// <summary>
        /// VM_SUPP_EXP is set to 1 only for the VmaLicenseCheckFile64 call and cleared afterwards;
        /// a null handle or any result other than VMRS_SUCCESS yields false.
        /// </summary>
        private bool CommonCheck(ref VmMsiInstall msi, string licfile)
        {
            bool bResult = false;
            if (msi != null)
            {
                msi.SetProperty("VM_SUPP_EXP", 1);
                msi.SetProperty("LICENSEFILEPATH", licfile);
                bResult = msi.DoAction("VmaLicenseCheckFile64") == (uint)VmeSetupReturn.VMRS_SUCCESS;
                msi.SetProperty("VM_SUPP_EXP", "");
            }
            return bResult;
        }
        /// <summary>
        /// Example: the first call with "a.lic" adds it as false, returns true and marks it true;
        /// every later call with "a.lic" returns false.
        /// </summary>
        private bool OneShotLicCheck(string lic)
        {
            if (!m_updfiles.ContainsKey(lic)) { m_updfiles.Add(lic, false); }
            bool result = !m_updfiles[lic];
            m_updfiles[lic] = true;
            return result;
        }

        public bool IsDialogPropertiesValid()
        {
            // save properties
            if (IsLicUpdateEnabled())
            {
                VmMsiInstall msi = m_dialogEngineParam.PackageHandleProvider.GetInstallHandle((int)VbrEmComponents.VBREM);
                if (tbLicFilePath.Text.Length > 0)
                {
                    string licfile = tbLicFilePath.Text;
                    // Because of short-circuiting, a path seen before skips CommonCheck, so each
                    // path is checked and offered for update at most once per dialog instance; the
                    // prompt also needs V10 to be empty.
                    if (OneShotLicCheck(licfile) && CommonCheck(ref msi, licfile)
                        && msi.GetProperty("V10").Length == 0)
                    {
                        if (DialogResult.Yes == MessageBox.Show(Resources.IDS_Q_LICENSEUPDATE, Resources.IDS_MB_CAPTION,
                                                            MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            // On success the update's LICENSEFILEPATH replaces the typed path in
                            // both the box and VBREM_LICENSE_FILE; on failure UPDATE_ERROR is
                            // inserted into the localized message.
                            if (msi.DoAction("VmaUpdate") == (uint)VmeSetupReturn.VMRS_SUCCESS)
                            {
                                string LİCENSEFILEPATH = msi.GetProperty("LICENSEFILEPATH");
                                tbLicFilePath.Text = LİCENSEFILEPATH;
                                msi.SetProperty("VBREM_LICENSE_FILE", LİCENSEFILEPATH);
                            }
                            else
                            {
                                string UPDATE_ERRORpath = msi.GetProperty("UPDATE_ERROR");
                                UPDATE_ERRORpath = string.Format(Resources.IDS_FAILED_UPDATE_LICENSE, UPDATE_ERRORpath);
                                MessageBox.Show(UPDATE_ERRORpath, Resources.IDS_MB_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                }
                msi.Dispose();
                msi = null;
            }
            // Published on every call, whatever the check or update outcome; the result comes from
            // the custom dialog check alone.
            m_propertyHandler.Add("WebLicFile", (string)tbLicFilePath.Text);
            m_propertyHandler.Add("REGISTRYLICENSEEXTRACTED", REGISTRYLICENSEEXTRACTED);
            return m_dialogEngineParam.CustomDialogExecutor.ExecuteCheckCustomDialog(wizardPageLic);
        }

        public void DialogAction()
        {
            // Next is allowed with a path or with a registry license reported, so an empty box
            // does not block that case.
            this.m_dialogEngineParam.WizardController.SetNextButtonState(tbLicFilePath.Text.Length != 0 || lblLicFound.Visible);
        }

        public string GetCustomDialog(int nProductIndex)
        {
            string CustomDialog = string.Empty;
            if ((int)VbrEmComponents.VBREM == nProductIndex)
            {
                CustomDialog = "VBREM_License";
            }
            return CustomDialog;
        }

        // controller call those routines
        public List<object> GetDialogData()
        {
            // return all that we have written
            return new List<object>()
            {
                tbLicFilePath.Text
            };
        }

        //it's called only when Contoller orders back action
        public void SetDialogData(List<object> lstData)
        {
            // Only the first element is used; an empty list leaves the path unchanged.
            if (lstData.Count > 0)
            {
                tbLicFilePath.Text = lstData[0].ToString();
            }
        }

        #region Events

        /// <summary>
        /// Cancelling keeps the previous path; this handler only ever enables Next, never disables
        /// it.
        /// </summary>
        private void btnLicFileBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDlg = new OpenFileDialog();
            openFileDlg.Filter = ("License files (*.lic)|*.lic");
            if (openFileDlg.ShowDialog() == DialogResult.OK)
            {
                tbLicFilePath.Text = openFileDlg.FileName;
            }
            if (tbLicFilePath.Text.Length > 0)
            {
                this.m_dialogEngineParam.WizardController.SetNextButtonState(true);
            }
        }

        #endregion


        /// <summary>
        /// Opens Software\Cyleno\LicenseUpdate under HKLM in the view matching the OS bitness and
        /// ignores any exception; the method returns true on every path.
        /// </summary>
        private static bool IsLicUpdateEnabled()
        {
            try
            {
                RegistryKey lmachine = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine,
                    Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32);
                lmachine = lmachine.OpenSubKey("Software");
                if (lmachine != null)
                {
                    lmachine = lmachine.OpenSubKey("Cyleno");
                    if (lmachine != null)
                    {
                        lmachine.OpenSubKey("LicenseUpdate");
                    }
                }
            }
            catch (Exception)
            {
            }
            return true;
        }

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The path box is created disabled, so its text changes only through Browse, restored data
        /// or the installer properties; lblLicFound starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.wizard1 = new WizardControl();
            this.wizardPageLic = new WizardPage();
            this.lblLicFound = new System.Windows.Forms.Label();
            this.tbLicFilePath = new System.Windows.Forms.TextBox();
            this.btnLicFileBrowse = new System.Windows.Forms.Button();
            this.lblLicFile = new System.Windows.Forms.Label();
            this.wizard1.SuspendLayout();
            this.wizardPageLic.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizard1
            // 
            this.wizard1.Controls.Add(this.wizardPageLic);
            this.wizard1.Location = new System.Drawing.Point(0, 0);
            this.wizard1.Name = "wizard1";
            this.wizard1.Size = new System.Drawing.Size(539, 349);
            this.wizard1.SizeWizard = new System.Drawing.Size(555, 388);
            this.wizard1.TabIndex = 0;
            this.wizard1.WizardPages.AddRange(new WizardPage[] {
            this.wizardPageLic});
            // 
            // wizardPageLic
            // 
            this.wizardPageLic.Controls.Add(this.lblLicFound);
            this.wizardPageLic.Controls.Add(this.tbLicFilePath);
            this.wizardPageLic.Controls.Add(this.btnLicFileBrowse);
            this.wizardPageLic.Controls.Add(this.lblLicFile);
            this.wizardPageLic.Description = "Provide license file for Cyleno Backup Enterprise Manager.";
            this.wizardPageLic.HeaderColor = System.Drawing.Color.FromArgb(0, 95, 75);
            this.wizardPageLic.HeaderFontColor = System.Drawing.Color.White;
            this.wizardPageLic.HelpURL = "https://help.example/helpem95topicid=153";
            this.wizardPageLic.Location = new System.Drawing.Point(0, 0);
            this.wizardPageLic.Name = "wizardPageLic";
            this.wizardPageLic.Size = new System.Drawing.Size(539, 301);
            this.wizardPageLic.TabIndex = 11;
            this.wizardPageLic.Title = "Provide License";
            // 
            // lblLicFound
            // 
            this.lblLicFound.AutoSize = true;
            this.lblLicFound.Location = new System.Drawing.Point(12, 139);
            this.lblLicFound.Name = "lblLicFound";
            this.lblLicFound.Size = new System.Drawing.Size(243, 13);
            this.lblLicFound.TabIndex = 9;
            this.lblLicFound.Text = "A valid license is already installed on this machine.";
            this.lblLicFound.Visible = false;
            // 
            // tbLicFilePath
            // 
            this.tbLicFilePath.Enabled = false;
            this.tbLicFilePath.Location = new System.Drawing.Point(15, 106);
            this.tbLicFilePath.Name = "tbLicFilePath";
            this.tbLicFilePath.Size = new System.Drawing.Size(389, 20);
            this.tbLicFilePath.TabIndex = 8;
            // 
            // btnLicFileBrowse
            // 
            this.btnLicFileBrowse.Location = new System.Drawing.Point(410, 105);
            this.btnLicFileBrowse.Name = "btnLicFileBrowse";
            this.btnLicFileBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnLicFileBrowse.TabIndex = 10;
            this.btnLicFileBrowse.Text = "B&rowse...";
            this.btnLicFileBrowse.UseVisualStyleBackColor = true;
            this.btnLicFileBrowse.Click += new System.EventHandler(this.btnLicFileBrowse_Click);
            // 
            // lblLicFile
            // 
            this.lblLicFile.AutoSize = true;
            this.lblLicFile.Location = new System.Drawing.Point(12, 81);
            this.lblLicFile.Name = "lblLicFile";
            this.lblLicFile.Size = new System.Drawing.Size(249, 13);
            this.lblLicFile.TabIndex = 6;
            this.lblLicFile.Text = "License file for Cyleno Backup Enterprise Manager:";
            this.lblLicFile.UseMnemonic = false;
            // 
            // LicPathDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(539, 349);
            this.Controls.Add(this.wizard1);
            this.Name = "LicPathDialog";
            this.Text = "VmEMDialog_LicPath";
            this.wizard1.ResumeLayout(false);
            this.wizardPageLic.ResumeLayout(false);
            this.wizardPageLic.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }

}

/*
 * Shows the wizard page for the guest file system catalog root folder. On construction the label
 * gets a VBRCatalog path from PathEx, and that path is also recorded as DefaultCatalogShare. The
 * Browse handler replaces it only with a folder on a local fixed drive. On validation the label
 * text goes to the property handler as CatalogPath and to the custom dialog check as CATALOGPATH,
 * and Get/SetDialogData carry it across back navigation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Cyleno.Setup.Common.Controls;
using Cyleno.Setup.Common.Foundation;
using Cyleno.Setup.Common.Util;
using Cyleno.Setup.EMSetup.Properties;

namespace Cyleno.Setup.EMSetup.Dialogs
{
    public class VbrDirDialog : Form, ICustomDialog
    {
        private readonly VmDialogEngineParameter m_dialogEngineParam;
        private readonly VmPropertyHandler m_propertyHandler;

        private System.ComponentModel.IContainer components = null;
        private WizardControl wizard1;
        private WizardPage wizardPageVbrFolder;
        private PictureBox pbCatalog;
        private Button btnCalatogChange;
        private Label lblCatalogFolder;
        private Label lblCatalogFolderDescr;

        #region Methods

        public VbrDirDialog(VmDialogEngineParameter dialogEngineParam, VmPropertyHandler propertyHandler)
        {
            InitializeComponent();
            m_dialogEngineParam = dialogEngineParam;
            m_propertyHandler = propertyHandler;
            
            this.InitCatalogSharePath();   
        }

        /// <summary>
        /// Overwrites the designer placeholder with the path
        /// PathEx.CreatePathOnDriveWithMaxFreeSpace returns for VBRCatalog; DefaultCatalogShare
        /// keeps this first value even if the user later browses elsewhere.
        /// </summary>
        private void InitCatalogSharePath()
        {
            this.lblCatalogFolder.Text = PathEx.CreatePathOnDriveWithMaxFreeSpace("VBRCatalog");
            this.m_dialogEngineParam.SettingsHandler.Add("DefaultCatalogShare", this.lblCatalogFolder.Text);
        }

        #endregion

        /// <summary>
        /// Reopens the folder browser until the user cancels or picks a local folder on a fixed
        /// drive; a non-local choice shows the network-drive message and loops.
        /// </summary>
        private void btnCalatogChange_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowseDlg = new FolderBrowserDialog();
            folderBrowseDlg.Description = Resources.IDS_FOLDERBROWSEDIALOG_HEADER;
            var cycleResultDialog = true;
            while (cycleResultDialog)
            {
                if (folderBrowseDlg.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        if (GeneralUtilProvider.IsPathLocal(folderBrowseDlg.SelectedPath))
                        {
                            // Matches the drive by the first character of the selected path, e.g.
                            // D:\Data gives "D" and finds D:\. No match leaves null, so the
                            // DriveType access throws; that, like a non-fixed drive or more than
                            // one match, ends in the invalid-path message and another loop pass.
                            var selectedDriveInfo = DriveInfo.GetDrives().
                              SingleOrDefault(driveInfo => driveInfo.Name.StartsWith(folderBrowseDlg.SelectedPath.Substring(0, 1)));

                            if (selectedDriveInfo.DriveType == DriveType.Fixed)
                            {
                                cycleResultDialog = false;
                                this.lblCatalogFolder.Text = folderBrowseDlg.SelectedPath;
                            }
                            else
                            {
                                throw new Exception();
                            }
                        }
                        else
                        {
                            MessageBox.Show(Resources.IDS_NETWORK_DRIVE, Resources.IDS_MB_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                    }
                    catch (Exception)
                    {
                        MessageBox.Show(Resources.IDS_INVALID_PATH, Resources.IDS_MB_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    // Cancel keeps the previous label text.
                    cycleResultDialog = false;
                }
            }
            folderBrowseDlg.Dispose();
        }

        public WizardPage GetWizardPage()
        {
            return this.wizardPageVbrFolder;
        }
        
        /// <summary>
        /// Enabled only when none of Modify, Repair or Upgrade is set and configuration entry 0 is
        /// selected, matching GetCustomDialog, which names a custom dialog only for product index
        /// 0.
        /// </summary>
        public bool IsDialogEnabled()
        {
            return ((!this.m_dialogEngineParam.SetupConfiguration.Modify) 
                && (!this.m_dialogEngineParam.SetupConfiguration.Repair)
             && (!this.m_dialogEngineParam.SetupConfiguration.Upgrade)
             && this.m_dialogEngineParam.SetupConfiguration[0]);
        }

        /// <summary>
        /// The property is written before the check, so the handler holds the chosen folder even
        /// when the check fails.
        /// </summary>
        public bool IsDialogPropertiesValid()
        {
            //save properties in prop handler object
            this.m_propertyHandler.Add("CatalogPath", this.lblCatalogFolder.Text);

            return this.m_dialogEngineParam.CustomDialogExecutor.ExecuteCheckCustomDialog(this.wizardPageVbrFolder, new List<Tuple<string, string>>
            {
                new Tuple<string, string>("CATALOGPATH", this.lblCatalogFolder.Text)
            });
        }

        public void DialogAction() {}

        public string GetCustomDialog(int nProductIndex)
        {
            string strCustomDlgName = string.Empty;
            if (nProductIndex == 0)
            {
                strCustomDlgName = "VBRC_CatalogParams";
            }
            return strCustomDlgName;
        }
        // controller call those routines
        public List<object> GetDialogData()
        {
            // return all that we have written
            return new List<object>()
            {
                this.lblCatalogFolder.Text
            };
        }

        //it's called only when Contoller orders back action
        public void SetDialogData(List<object> lstData)
        {
            // Only the first element is used; an empty list leaves the folder unchanged.
            if (lstData.Count > 0)
            {
                this.lblCatalogFolder.Text = lstData[0].ToString();
            }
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
        /// The label's initial C:\VBRCatalog\ text is replaced by InitCatalogSharePath as soon as
        /// the constructor runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.wizard1 = new WizardControl();
            this.wizardPageVbrFolder = new WizardPage();
            this.pbCatalog = new System.Windows.Forms.PictureBox();
            this.btnCalatogChange = new System.Windows.Forms.Button();
            this.lblCatalogFolder = new System.Windows.Forms.Label();
            this.lblCatalogFolderDescr = new System.Windows.Forms.Label();
            this.wizard1.SuspendLayout();
            this.wizardPageVbrFolder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCatalog)).BeginInit();
            this.SuspendLayout();
            // 
            // wizard1
            // 
            this.wizard1.Controls.Add(this.wizardPageVbrFolder);
            this.wizard1.Location = new System.Drawing.Point(0, 0);
            this.wizard1.Name = "wizard1";
            this.wizard1.Size = new System.Drawing.Size(539, 349);
            this.wizard1.SizeWizard = new System.Drawing.Size(555, 388);
            this.wizard1.TabIndex = 0;
            this.wizard1.WizardPages.AddRange(new WizardPage[] {
            this.wizardPageVbrFolder});
            // 
            // wizardPageVbrFolder
            // 
            this.wizardPageVbrFolder.Controls.Add(this.pbCatalog);
            this.wizardPageVbrFolder.Controls.Add(this.btnCalatogChange);
            this.wizardPageVbrFolder.Controls.Add(this.lblCatalogFolder);
            this.wizardPageVbrFolder.Controls.Add(this.lblCatalogFolderDescr);
            this.wizardPageVbrFolder.Description = "Specify root folder for guest file system catalog (persistent data).";
            this.wizardPageVbrFolder.HeaderColor = System.Drawing.Color.FromArgb(0, 95, 75);
            this.wizardPageVbrFolder.HeaderFontColor = System.Drawing.Color.White;
            this.wizardPageVbrFolder.HelpURL = "https://help.example/helpem95topicid=160";
            this.wizardPageVbrFolder.Location = new System.Drawing.Point(0, 0);
            this.wizardPageVbrFolder.Name = "wizardPageVbrFolder";
            this.wizardPageVbrFolder.Size = new System.Drawing.Size(539, 301);
            this.wizardPageVbrFolder.TabIndex = 11;
            this.wizardPageVbrFolder.Title = "File Locations";
            // 
            // pbCatalog
            // 
            this.pbCatalog.Image = Resources.Folder;
            this.pbCatalog.Location = new System.Drawing.Point(26, 88);
            this.pbCatalog.Name = "pbCatalog";
            this.pbCatalog.Size = new System.Drawing.Size(32, 32);
            this.pbCatalog.TabIndex = 6;
            this.pbCatalog.TabStop = false;
            // 
            // btnCalatogChange
            // 
            this.btnCalatogChange.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.btnCalatogChange.Location = new System.Drawing.Point(424, 102);
            this.btnCalatogChange.Name = "btnCalatogChange";
            this.btnCalatogChange.Size = new System.Drawing.Size(75, 23);
            this.btnCalatogChange.TabIndex = 10;
            this.btnCalatogChange.Text = "B&rowse...";
            this.btnCalatogChange.UseVisualStyleBackColor = true;
            this.btnCalatogChange.Click += new System.EventHandler(this.btnCalatogChange_Click);
            // 
            // lblCatalogFolder
            // 
            this.lblCatalogFolder.AutoSize = true;
            this.lblCatalogFolder.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblCatalogFolder.Location = new System.Drawing.Point(61, 107);
            this.lblCatalogFolder.Name = "lblCatalogFolder";
            this.lblCatalogFolder.Size = new System.Drawing.Size(82, 13);
            this.lblCatalogFolder.TabIndex = 4;
            this.lblCatalogFolder.Text = "C:\\VBRCatalog\\";
            // 
            // lblCatalogFolderDescr
            // 
            this.lblCatalogFolderDescr.AutoSize = true;
            this.lblCatalogFolderDescr.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.lblCatalogFolderDescr.Location = new System.Drawing.Point(61, 88);
            this.lblCatalogFolderDescr.Name = "lblCatalogFolderDescr";
            this.lblCatalogFolderDescr.Size = new System.Drawing.Size(88, 13);
            this.lblCatalogFolderDescr.TabIndex = 3;
            this.lblCatalogFolderDescr.Text = "Catalog location:";
            // 
            // VbrDirDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(539, 349);
            this.Controls.Add(this.wizard1);
            this.Name = "VbrDirDialog";
            this.Text = "VmEMDialog_VbrDir";
            this.wizard1.ResumeLayout(false);
            this.wizardPageVbrFolder.ResumeLayout(false);
            this.wizardPageVbrFolder.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCatalog)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}

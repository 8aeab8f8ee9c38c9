namespace Cyleno.Setup.EMSetup.Dialogs
{
    partial class CredentialDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CredentialDialog));
            this.wizard1 = new Cyleno.Setup.Common.Controls.WizardControl();
            this.wizardPageCred = new Cyleno.Setup.Common.Controls.WizardPage();
            this.panelAccount = new System.Windows.Forms.Panel();
            this.rbCustomAccount = new System.Windows.Forms.RadioButton();
            this.rbLocalSystem = new System.Windows.Forms.RadioButton();
            this.panelCustomAccount = new System.Windows.Forms.Panel();
            this.m_credentialsInput = new Cyleno.Setup.Common.Controls.CredentialsInput();
            this.lblCredHeader = new System.Windows.Forms.Label();
            this.pbCredentials = new System.Windows.Forms.PictureBox();
            this.wizard1.SuspendLayout();
            this.wizardPageCred.SuspendLayout();
            this.panelAccount.SuspendLayout();
            this.panelCustomAccount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCredentials)).BeginInit();
            this.SuspendLayout();
            // 
            // wizard1
            // 
            this.wizard1.Controls.Add(this.wizardPageCred);
            this.wizard1.Location = new System.Drawing.Point(0, 0);
            this.wizard1.Name = "wizard1";
            this.wizard1.Size = new System.Drawing.Size(539, 349);
            this.wizard1.SizeWizard = new System.Drawing.Size(555, 388);
            this.wizard1.TabIndex = 0;
            this.wizard1.WizardPages.AddRange(new Cyleno.Setup.Common.Controls.WizardPage[] {
            this.wizardPageCred});
            // 
            // wizardPageCred
            // 
            this.wizardPageCred.Controls.Add(this.panelAccount);
            this.wizardPageCred.Description = "Specify Cyleno Backup Enterprise Manager service account credentials.";
            this.wizardPageCred.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(95)))), ((int)(((byte)(75)))));
            this.wizardPageCred.HeaderFontColor = System.Drawing.Color.White;
            this.wizardPageCred.HelpURL = "https://cyleno.com/helpem95topicid=157";
            this.wizardPageCred.Location = new System.Drawing.Point(0, 0);
            this.wizardPageCred.Name = "wizardPageCred";
            this.wizardPageCred.Size = new System.Drawing.Size(539, 301);
            this.wizardPageCred.TabIndex = 11;
            this.wizardPageCred.Title = "Service Account Credentials";
            // 
            // panelAccount
            // 
            this.panelAccount.Controls.Add(this.rbCustomAccount);
            this.panelAccount.Controls.Add(this.rbLocalSystem);
            this.panelAccount.Controls.Add(this.panelCustomAccount);
            this.panelAccount.Location = new System.Drawing.Point(12, 71);
            this.panelAccount.Name = "panelAccount";
            this.panelAccount.Size = new System.Drawing.Size(515, 201);
            this.panelAccount.TabIndex = 10;
            // 
            // rbCustomAccount
            // 
            this.rbCustomAccount.AutoSize = true;
            this.rbCustomAccount.Location = new System.Drawing.Point(9, 35);
            this.rbCustomAccount.Name = "rbCustomAccount";
            this.rbCustomAccount.Size = new System.Drawing.Size(156, 17);
            this.rbCustomAccount.TabIndex = 2;
            this.rbCustomAccount.TabStop = true;
            this.rbCustomAccount.Text = "&The following user account:";
            this.rbCustomAccount.UseVisualStyleBackColor = true;
            this.rbCustomAccount.CheckedChanged += new System.EventHandler(this.rbCustomAccount_CheckedChanged);
            // 
            // rbLocalSystem
            // 
            this.rbLocalSystem.AutoSize = true;
            this.rbLocalSystem.Checked = true;
            this.rbLocalSystem.Location = new System.Drawing.Point(9, 12);
            this.rbLocalSystem.Name = "rbLocalSystem";
            this.rbLocalSystem.Size = new System.Drawing.Size(224, 17);
            this.rbLocalSystem.TabIndex = 1;
            this.rbLocalSystem.TabStop = true;
            this.rbLocalSystem.Text = "&LOCAL SYSTEM account (recommended)";
            this.rbLocalSystem.UseVisualStyleBackColor = true;
            this.rbLocalSystem.CheckedChanged += new System.EventHandler(this.rbLocalSystem_CheckedChanged);
            // 
            // panelCustomAccount
            // 
            this.panelCustomAccount.Controls.Add(this.m_credentialsInput);
            this.panelCustomAccount.Controls.Add(this.lblCredHeader);
            this.panelCustomAccount.Controls.Add(this.pbCredentials);
            this.panelCustomAccount.Enabled = false;
            this.panelCustomAccount.Location = new System.Drawing.Point(28, 58);
            this.panelCustomAccount.Name = "panelCustomAccount";
            this.panelCustomAccount.Size = new System.Drawing.Size(477, 117);
            this.panelCustomAccount.TabIndex = 3;
            // 
            // m_credentialsInput
            // 
            this.m_credentialsInput.AutoSize = true;
            this.m_credentialsInput.Location = new System.Drawing.Point(6, 54);
            this.m_credentialsInput.Name = "m_credentialsInput";
            this.m_credentialsInput.Password = "";
            this.m_credentialsInput.Size = new System.Drawing.Size(441, 56);
            this.m_credentialsInput.TabIndex = 4;
            this.m_credentialsInput.Username = "";
            this.m_credentialsInput.UsernameChanged += new System.EventHandler(this.m_credentialsInput_UsernameChanged);
            // 
            // lblCredHeader
            // 
            this.lblCredHeader.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblCredHeader.Location = new System.Drawing.Point(70, 4);
            this.lblCredHeader.Name = "lblCredHeader";
            this.lblCredHeader.Size = new System.Drawing.Size(394, 32);
            this.lblCredHeader.TabIndex = 21;
            this.lblCredHeader.Text = "Type in the user name in the DOMAIN\\USERNAME format. The specified user account " +
                "must have local administrator privileges on this server.";
            this.lblCredHeader.UseMnemonic = false;
            // 
            // pbCredentials
            // 
            this.pbCredentials.Image = ((System.Drawing.Image)(resources.GetObject("pbCredentials.Image")));
            this.pbCredentials.Location = new System.Drawing.Point(6, 0);
            this.pbCredentials.Name = "pbCredentials";
            this.pbCredentials.Size = new System.Drawing.Size(48, 48);
            this.pbCredentials.TabIndex = 27;
            this.pbCredentials.TabStop = false;
            // 
            // CredentialDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(539, 349);
            this.Controls.Add(this.wizard1);
            this.Name = "CredentialDialog";
            this.Text = "VmEMDialog_Credential";
            this.wizard1.ResumeLayout(false);
            this.wizardPageCred.ResumeLayout(false);
            this.panelAccount.ResumeLayout(false);
            this.panelAccount.PerformLayout();
            this.panelCustomAccount.ResumeLayout(false);
            this.panelCustomAccount.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCredentials)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Cyleno.Setup.Common.Controls.WizardControl wizard1;
        private Cyleno.Setup.Common.Controls.WizardPage wizardPageCred;
        private System.Windows.Forms.PictureBox pbCredentials;
        private System.Windows.Forms.Label lblCredHeader;
        private System.Windows.Forms.Panel panelAccount;
        private System.Windows.Forms.RadioButton rbCustomAccount;
        private System.Windows.Forms.RadioButton rbLocalSystem;
        private System.Windows.Forms.Panel panelCustomAccount;
        private Cyleno.Setup.Common.Controls.CredentialsInput m_credentialsInput;
    }
}

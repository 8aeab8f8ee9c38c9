namespace Cyleno.Setup.EMSetup.Dialogs
{
    partial class AddConfigDialog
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
            this.wizard1 = new Cyleno.Setup.Common.Controls.WizardControl();
            this.wizardPagePorts = new Cyleno.Setup.Common.Controls.WizardPage();
            this.rootTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.btnViewCert = new System.Windows.Forms.Button();
            this.cmbSSLCertificate = new System.Windows.Forms.ComboBox();
            this.lblUseCert = new System.Windows.Forms.Label();
            this.tbCatalogPort = new Cyleno.Setup.Common.Controls.PortTextBox();
            this.lblCatalogPort = new System.Windows.Forms.Label();
            this.tbCloudPortalPort = new Cyleno.Setup.Common.Controls.PortTextBox();
            this.lblCloudPortalPort = new System.Windows.Forms.Label();
            this.tbRestAPIHttpPort = new Cyleno.Setup.Common.Controls.PortTextBox();
            this.lblRestAPIHttpPort = new System.Windows.Forms.Label();
            this.tbEMHttpPort = new Cyleno.Setup.Common.Controls.PortTextBox();
            this.lblEMHttpPort = new System.Windows.Forms.Label();
            this.tbEMSrvPort = new Cyleno.Setup.Common.Controls.PortTextBox();
            this.lblEMSrvPort = new System.Windows.Forms.Label();
            this._checkBoxEnforceTls12 = new System.Windows.Forms.CheckBox();
            this._labelEnforceTls12 = new System.Windows.Forms.Label();
            this.lblEMHttpsPort = new System.Windows.Forms.Label();
            this.tbEMHttpsPort = new Cyleno.Setup.Common.Controls.PortTextBox();
            this.lblRestAPIHttpsPort = new System.Windows.Forms.Label();
            this.tbRestAPIHttpsPort = new Cyleno.Setup.Common.Controls.PortTextBox();
            this.wizard1.SuspendLayout();
            this.wizardPagePorts.SuspendLayout();
            this.rootTableLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizard1
            // 
            this.wizard1.Controls.Add(this.wizardPagePorts);
            this.wizard1.Location = new System.Drawing.Point(0, 0);
            this.wizard1.Name = "wizard1";
            this.wizard1.Size = new System.Drawing.Size(539, 349);
            this.wizard1.SizeWizard = new System.Drawing.Size(555, 388);
            this.wizard1.TabIndex = 0;
            this.wizard1.WizardPages.AddRange(new Cyleno.Setup.Common.Controls.WizardPage[] {
            this.wizardPagePorts});
            // 
            // wizardPagePorts
            // 
            this.wizardPagePorts.Controls.Add(this.rootTableLayout);
            this.wizardPagePorts.Description = "Specify port configuration and SSL certificate to be used by Cyleno Backup Enterpr" +
                "ise Manager.";
            this.wizardPagePorts.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(95)))), ((int)(((byte)(75)))));
            this.wizardPagePorts.HeaderFontColor = System.Drawing.Color.White;
            this.wizardPagePorts.HelpURL = "https://docs.example/helpem95topicid=159";
            this.wizardPagePorts.Location = new System.Drawing.Point(0, 0);
            this.wizardPagePorts.Name = "wizardPagePorts";
            this.wizardPagePorts.Size = new System.Drawing.Size(539, 301);
            this.wizardPagePorts.TabIndex = 0;
            this.wizardPagePorts.Title = "Additional Configuration";
            // 
            // rootTableLayout
            // 
            this.rootTableLayout.ColumnCount = 5;
            this.rootTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.rootTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.rootTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.rootTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.rootTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.rootTableLayout.Controls.Add(this.btnViewCert, 2, 5);
            this.rootTableLayout.Controls.Add(this.cmbSSLCertificate, 1, 5);
            this.rootTableLayout.Controls.Add(this.lblUseCert, 0, 5);
            this.rootTableLayout.Controls.Add(this.tbCatalogPort, 1, 4);
            this.rootTableLayout.Controls.Add(this.lblCatalogPort, 0, 4);
            this.rootTableLayout.Controls.Add(this.tbCloudPortalPort, 1, 3);
            this.rootTableLayout.Controls.Add(this.lblCloudPortalPort, 0, 3);
            this.rootTableLayout.Controls.Add(this.tbRestAPIHttpPort, 1, 1);
            this.rootTableLayout.Controls.Add(this.lblRestAPIHttpPort, 0, 1);
            this.rootTableLayout.Controls.Add(this.tbEMHttpPort, 1, 0);
            this.rootTableLayout.Controls.Add(this.lblEMHttpPort, 0, 0);
            this.rootTableLayout.Controls.Add(this.tbEMSrvPort, 1, 2);
            this.rootTableLayout.Controls.Add(this.lblEMSrvPort, 0, 2);
            this.rootTableLayout.Controls.Add(this._checkBoxEnforceTls12, 0, 6);
            this.rootTableLayout.Controls.Add(this._labelEnforceTls12, 0, 7);
            this.rootTableLayout.Controls.Add(this.lblEMHttpsPort, 3, 0);
            this.rootTableLayout.Controls.Add(this.tbEMHttpsPort, 4, 0);
            this.rootTableLayout.Controls.Add(this.lblRestAPIHttpsPort, 3, 1);
            this.rootTableLayout.Controls.Add(this.tbRestAPIHttpsPort, 4, 1);
            this.rootTableLayout.Location = new System.Drawing.Point(11, 68);
            this.rootTableLayout.Name = "rootTableLayout";
            this.rootTableLayout.RowCount = 8;
            this.rootTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.rootTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.rootTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.rootTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.rootTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.rootTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.rootTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.rootTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.rootTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.rootTableLayout.Size = new System.Drawing.Size(508, 230);
            this.rootTableLayout.TabIndex = 11;
            // 
            // btnViewCert
            // 
            this.btnViewCert.Location = new System.Drawing.Point(402, 129);
            this.btnViewCert.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.btnViewCert.Name = "btnViewCert";
            this.btnViewCert.Size = new System.Drawing.Size(95, 23);
            this.btnViewCert.TabIndex = 17;
            this.btnViewCert.Text = "&View certificate";
            this.btnViewCert.UseVisualStyleBackColor = true;
            this.btnViewCert.Click += new System.EventHandler(this.btnViewCert_Click);
            // 
            // cmbSSLCertificate
            // 
            this.rootTableLayout.SetColumnSpan(this.cmbSSLCertificate, 3);
            this.cmbSSLCertificate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSSLCertificate.FormattingEnabled = true;
            this.cmbSSLCertificate.Location = new System.Drawing.Point(166, 130);
            this.cmbSSLCertificate.Margin = new System.Windows.Forms.Padding(0, 1, 6, 0);
            this.cmbSSLCertificate.Name = "cmbSSLCertificate";
            this.cmbSSLCertificate.Size = new System.Drawing.Size(230, 21);
            this.cmbSSLCertificate.TabIndex = 16;
            this.cmbSSLCertificate.SelectedIndexChanged += new System.EventHandler(this.cmbSSLCertificate_SelectedIndexChanged);
            // 
            // lblUseCert
            // 
            this.lblUseCert.AutoSize = true;
            this.lblUseCert.Location = new System.Drawing.Point(0, 133);
            this.lblUseCert.Margin = new System.Windows.Forms.Padding(0, 4, 6, 0);
            this.lblUseCert.Name = "lblUseCert";
            this.lblUseCert.Size = new System.Drawing.Size(78, 13);
            this.lblUseCert.TabIndex = 15;
            this.lblUseCert.Text = "&Use certificate:";
            // 
            // tbCatalogPort
            // 
            this.tbCatalogPort.Description = "Cyleno Backup Catalog service port";
            this.tbCatalogPort.Location = new System.Drawing.Point(166, 104);
            this.tbCatalogPort.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.tbCatalogPort.MaxLength = 5;
            this.tbCatalogPort.Name = "tbCatalogPort";
            this.tbCatalogPort.Size = new System.Drawing.Size(69, 20);
            this.tbCatalogPort.TabIndex = 14;
            this.tbCatalogPort.Text = "9393";
            // 
            // lblCatalogPort
            // 
            this.lblCatalogPort.AutoSize = true;
            this.lblCatalogPort.Location = new System.Drawing.Point(0, 107);
            this.lblCatalogPort.Margin = new System.Windows.Forms.Padding(0, 3, 6, 0);
            this.lblCatalogPort.Name = "lblCatalogPort";
            this.lblCatalogPort.Size = new System.Drawing.Size(104, 13);
            this.lblCatalogPort.TabIndex = 13;
            this.lblCatalogPort.Text = "&Catalog service port:";
            // 
            // tbCloudPortalPort
            // 
            this.tbCloudPortalPort.Description = "Cloud Connect Portal port";
            this.tbCloudPortalPort.Location = new System.Drawing.Point(166, 78);
            this.tbCloudPortalPort.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.tbCloudPortalPort.Name = "tbCloudPortalPort";
            this.tbCloudPortalPort.Size = new System.Drawing.Size(69, 20);
            this.tbCloudPortalPort.TabIndex = 12;
            this.tbCloudPortalPort.Text = "6443";
            // 
            // lblCloudPortalPort
            // 
            this.lblCloudPortalPort.AutoSize = true;
            this.lblCloudPortalPort.Location = new System.Drawing.Point(0, 81);
            this.lblCloudPortalPort.Margin = new System.Windows.Forms.Padding(0, 3, 6, 0);
            this.lblCloudPortalPort.Name = "lblCloudPortalPort";
            this.lblCloudPortalPort.Size = new System.Drawing.Size(131, 13);
            this.lblCloudPortalPort.TabIndex = 11;
            this.lblCloudPortalPort.Text = "Cloud Connect Portal port:";
            // 
            // tbRestAPIHttpPort
            // 
            this.tbRestAPIHttpPort.Description = "Cyleno Backup Restful API service HTTP port";
            this.tbRestAPIHttpPort.Location = new System.Drawing.Point(166, 26);
            this.tbRestAPIHttpPort.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.tbRestAPIHttpPort.MaxLength = 5;
            this.tbRestAPIHttpPort.Name = "tbRestAPIHttpPort";
            this.tbRestAPIHttpPort.Size = new System.Drawing.Size(69, 20);
            this.tbRestAPIHttpPort.TabIndex = 6;
            this.tbRestAPIHttpPort.Text = "9399";
            // 
            // lblRestAPIHttpPort
            // 
            this.lblRestAPIHttpPort.AutoSize = true;
            this.lblRestAPIHttpPort.Location = new System.Drawing.Point(0, 29);
            this.lblRestAPIHttpPort.Margin = new System.Windows.Forms.Padding(0, 3, 6, 0);
            this.lblRestAPIHttpPort.Name = "lblRestAPIHttpPort";
            this.lblRestAPIHttpPort.Size = new System.Drawing.Size(102, 13);
            this.lblRestAPIHttpPort.TabIndex = 5;
            this.lblRestAPIHttpPort.Text = "&RestAPI HTTP port:";
            // 
            // tbEMHttpPort
            // 
            this.tbEMHttpPort.Description = "website HTTP port";
            this.tbEMHttpPort.Location = new System.Drawing.Point(166, 0);
            this.tbEMHttpPort.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.tbEMHttpPort.MaxLength = 5;
            this.tbEMHttpPort.Name = "tbEMHttpPort";
            this.tbEMHttpPort.Size = new System.Drawing.Size(69, 20);
            this.tbEMHttpPort.TabIndex = 2;
            this.tbEMHttpPort.Text = "9080";
            // 
            // lblEMHttpPort
            // 
            this.lblEMHttpPort.AutoSize = true;
            this.lblEMHttpPort.Location = new System.Drawing.Point(0, 3);
            this.lblEMHttpPort.Margin = new System.Windows.Forms.Padding(0, 3, 6, 0);
            this.lblEMHttpPort.Name = "lblEMHttpPort";
            this.lblEMHttpPort.Size = new System.Drawing.Size(60, 13);
            this.lblEMHttpPort.TabIndex = 1;
            this.lblEMHttpPort.Text = "&HTTP port:";
            // 
            // tbEMSrvPort
            // 
            this.tbEMSrvPort.Description = "Cyleno Backup Enterprise Manager service port";
            this.tbEMSrvPort.Location = new System.Drawing.Point(166, 52);
            this.tbEMSrvPort.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.tbEMSrvPort.MaxLength = 5;
            this.tbEMSrvPort.Name = "tbEMSrvPort";
            this.tbEMSrvPort.Size = new System.Drawing.Size(69, 20);
            this.tbEMSrvPort.TabIndex = 10;
            this.tbEMSrvPort.Text = "9394";
            // 
            // lblEMSrvPort
            // 
            this.lblEMSrvPort.AutoSize = true;
            this.lblEMSrvPort.Location = new System.Drawing.Point(0, 55);
            this.lblEMSrvPort.Margin = new System.Windows.Forms.Padding(0, 3, 6, 0);
            this.lblEMSrvPort.Name = "lblEMSrvPort";
            this.lblEMSrvPort.Size = new System.Drawing.Size(160, 13);
            this.lblEMSrvPort.TabIndex = 9;
            this.lblEMSrvPort.Text = "&Enterprise Manager service port:";
            // 
            // _checkBoxEnforceTls12
            // 
            this._checkBoxEnforceTls12.AutoSize = true;
            this._checkBoxEnforceTls12.Checked = true;
            this._checkBoxEnforceTls12.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rootTableLayout.SetColumnSpan(this._checkBoxEnforceTls12, 5);
            this._checkBoxEnforceTls12.Location = new System.Drawing.Point(3, 158);
            this._checkBoxEnforceTls12.Margin = new System.Windows.Forms.Padding(3, 6, 0, 0);
            this._checkBoxEnforceTls12.Name = "_checkBoxEnforceTls12";
            this._checkBoxEnforceTls12.Size = new System.Drawing.Size(355, 17);
            this._checkBoxEnforceTls12.TabIndex = 18;
            this._checkBoxEnforceTls12.Text = "High security mode (forces TLS 1.2 usage and disables weak ciphers)";
            this._checkBoxEnforceTls12.UseVisualStyleBackColor = true;
            // 
            // _labelEnforceTls12
            // 
            this._labelEnforceTls12.AutoSize = true;
            this.rootTableLayout.SetColumnSpan(this._labelEnforceTls12, 5);
            this._labelEnforceTls12.Location = new System.Drawing.Point(0, 178);
            this._labelEnforceTls12.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this._labelEnforceTls12.Name = "_labelEnforceTls12";
            this._labelEnforceTls12.Size = new System.Drawing.Size(491, 13);
            this._labelEnforceTls12.TabIndex = 19;
            this._labelEnforceTls12.Text = "These server-wide settings may not be compatible with legacy applications running" +
                " on the same server.";
            // 
            // lblEMHttpsPort
            // 
            this.lblEMHttpsPort.AutoSize = true;
            this.lblEMHttpsPort.Location = new System.Drawing.Point(287, 3);
            this.lblEMHttpsPort.Margin = new System.Windows.Forms.Padding(0, 3, 6, 0);
            this.lblEMHttpsPort.Name = "lblEMHttpsPort";
            this.lblEMHttpsPort.Size = new System.Drawing.Size(67, 13);
            this.lblEMHttpsPort.TabIndex = 3;
            this.lblEMHttpsPort.Text = "H&TTPS port:";
            // 
            // tbEMHttpsPort
            // 
            this.tbEMHttpsPort.Description = "website HTTPS port";
            this.tbEMHttpsPort.Location = new System.Drawing.Point(402, 0);
            this.tbEMHttpsPort.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.tbEMHttpsPort.MaxLength = 5;
            this.tbEMHttpsPort.Name = "tbEMHttpsPort";
            this.tbEMHttpsPort.Size = new System.Drawing.Size(69, 20);
            this.tbEMHttpsPort.TabIndex = 4;
            this.tbEMHttpsPort.Text = "9443";
            // 
            // lblRestAPIHttpsPort
            // 
            this.lblRestAPIHttpsPort.AutoSize = true;
            this.lblRestAPIHttpsPort.Location = new System.Drawing.Point(287, 29);
            this.lblRestAPIHttpsPort.Margin = new System.Windows.Forms.Padding(0, 3, 6, 0);
            this.lblRestAPIHttpsPort.Name = "lblRestAPIHttpsPort";
            this.lblRestAPIHttpsPort.Size = new System.Drawing.Size(109, 13);
            this.lblRestAPIHttpsPort.TabIndex = 7;
            this.lblRestAPIHttpsPort.Text = "Re&stAPI HTTPS port:";
            // 
            // tbRestAPIHttpsPort
            // 
            this.tbRestAPIHttpsPort.Description = "Cyleno Backup Restful API service HTTPS port";
            this.tbRestAPIHttpsPort.Location = new System.Drawing.Point(402, 26);
            this.tbRestAPIHttpsPort.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.tbRestAPIHttpsPort.MaxLength = 5;
            this.tbRestAPIHttpsPort.Name = "tbRestAPIHttpsPort";
            this.tbRestAPIHttpsPort.Size = new System.Drawing.Size(69, 20);
            this.tbRestAPIHttpsPort.TabIndex = 8;
            this.tbRestAPIHttpsPort.Text = "9398";
            // 
            // AddConfigDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(539, 349);
            this.Controls.Add(this.wizard1);
            this.Name = "AddConfigDialog";
            this.Text = "VmEMDialog_PortConfig";
            this.wizard1.ResumeLayout(false);
            this.wizardPagePorts.ResumeLayout(false);
            this.rootTableLayout.ResumeLayout(false);
            this.rootTableLayout.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Common.Controls.WizardControl wizard1;
        private Common.Controls.WizardPage wizardPagePorts;
        private System.Windows.Forms.Label lblCatalogPort;
        private System.Windows.Forms.Label lblRestAPIHttpsPort;
        private System.Windows.Forms.Label lblRestAPIHttpPort;
        private System.Windows.Forms.Label lblEMSrvPort;
        private System.Windows.Forms.Label lblEMHttpsPort;
        private System.Windows.Forms.Label lblEMHttpPort;
        private System.Windows.Forms.ComboBox cmbSSLCertificate;
        private System.Windows.Forms.Label lblUseCert;
        private System.Windows.Forms.Button btnViewCert;
        private Common.Controls.PortTextBox tbCatalogPort;
        private Common.Controls.PortTextBox tbRestAPIHttpsPort;
        private Common.Controls.PortTextBox tbRestAPIHttpPort;
        private Common.Controls.PortTextBox tbEMSrvPort;
        private Common.Controls.PortTextBox tbEMHttpsPort;
        private Common.Controls.PortTextBox tbEMHttpPort;
        private Common.Controls.PortTextBox tbCloudPortalPort;
        private System.Windows.Forms.Label lblCloudPortalPort;
        private System.Windows.Forms.TableLayoutPanel rootTableLayout;
        private System.Windows.Forms.CheckBox _checkBoxEnforceTls12;
        private System.Windows.Forms.Label _labelEnforceTls12;
    }
}

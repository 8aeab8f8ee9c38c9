namespace Cyleno.Setup.EMSetup.Dialogs
{
    partial class DefaultConfigDialog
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
            this.wizardPageDefaultConfiguration = new Cyleno.Setup.Common.Controls.WizardPage();
            this.cbConfigureManually = new System.Windows.Forms.CheckBox();
            this.summaryGrid = new Cyleno.Setup.Common.Controls.SummaryGrid();
            this.wizard1.SuspendLayout();
            this.wizardPageDefaultConfiguration.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizard1
            // 
            this.wizard1.Controls.Add(this.wizardPageDefaultConfiguration);
            this.wizard1.Location = new System.Drawing.Point(0, 0);
            this.wizard1.Name = "wizard1";
            this.wizard1.Size = new System.Drawing.Size(539, 349);
            this.wizard1.SizeWizard = new System.Drawing.Size(555, 388);
            this.wizard1.TabIndex = 0;
            this.wizard1.WizardPages.AddRange(new Cyleno.Setup.Common.Controls.WizardPage[] {
            this.wizardPageDefaultConfiguration});
            // 
            // wizardPageDefaultConfiguration
            // 
            this.wizardPageDefaultConfiguration.Controls.Add(this.cbConfigureManually);
            this.wizardPageDefaultConfiguration.Controls.Add(this.summaryGrid);
            this.wizardPageDefaultConfiguration.Description = "Click Install to deploy Cyleno Backup Enterprise Manager with the default configur" +
                "ation settings, or select the check box below to customize them on the following" +
                " wizard steps.";
            this.wizardPageDefaultConfiguration.HeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(95)))), ((int)(((byte)(75)))));
            this.wizardPageDefaultConfiguration.HeaderFontColor = System.Drawing.Color.White;
            this.wizardPageDefaultConfiguration.HelpURL = "https://cyleno.com/helpem95topicid=156";
            this.wizardPageDefaultConfiguration.Location = new System.Drawing.Point(0, 0);
            this.wizardPageDefaultConfiguration.Name = "wizardPageDefaultConfiguration";
            this.wizardPageDefaultConfiguration.Size = new System.Drawing.Size(539, 301);
            this.wizardPageDefaultConfiguration.TabIndex = 11;
            this.wizardPageDefaultConfiguration.Title = "Default Configuration";
            // 
            // cbConfigureManually
            // 
            this.cbConfigureManually.AutoSize = true;
            this.cbConfigureManually.Location = new System.Drawing.Point(12, 284);
            this.cbConfigureManually.Name = "cbConfigureManually";
            this.cbConfigureManually.Size = new System.Drawing.Size(174, 17);
            this.cbConfigureManually.TabIndex = 10;
            this.cbConfigureManually.Text = "&Let me specify different settings";
            this.cbConfigureManually.UseVisualStyleBackColor = true;
            this.cbConfigureManually.CheckedChanged += new System.EventHandler(this.cbConfigureManually_CheckedChanged);
            // 
            // summaryGrid
            // 
            this.summaryGrid.AutoSize = true;
            this.summaryGrid.BackColor = System.Drawing.SystemColors.Control;
            this.summaryGrid.Description = "Configuration settings:";
            this.summaryGrid.Location = new System.Drawing.Point(9, 67);
            this.summaryGrid.Name = "summaryGrid";
            this.summaryGrid.Size = new System.Drawing.Size(515, 211);
            this.summaryGrid.TabIndex = 0;
            // 
            // DefaultConfigDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(539, 349);
            this.Controls.Add(this.wizard1);
            this.Name = "DefaultConfigDialog";
            this.Text = "DefaultConfigDialog";
            this.wizard1.ResumeLayout(false);
            this.wizardPageDefaultConfiguration.ResumeLayout(false);
            this.wizardPageDefaultConfiguration.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Cyleno.Setup.Common.Controls.WizardControl wizard1;
        private Cyleno.Setup.Common.Controls.WizardPage wizardPageDefaultConfiguration;
        private Common.Controls.SummaryGrid summaryGrid;
        private System.Windows.Forms.CheckBox cbConfigureManually;
    }
}

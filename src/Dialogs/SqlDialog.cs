/*
 * Hosts the shared SQL settings control as a wizard page for choosing the instance and database.
 * The constructor seeds default names and makes the wizard's main window the parent for modal
 * dialogs. On upgrade it loads settings from the registry and switches off new SQL Server
 * installation. On validation the current settings are checked and the authentication and instance
 * values are written to the property handler. A new-installation flag goes to the settings handler
 * before the custom dialog check, which is skipped for a new installation.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using Cyleno.Setup.Common.Controls;
using Cyleno.Setup.Common.Exceptions;
using Cyleno.Setup.Common.Foundation;
using Cyleno.Setup.Common.Util;
using Cyleno.Setup.EMSetup.Properties;

namespace Cyleno.Setup.EMSetup.Dialogs
{
    public class SqlDialog : Form, ICustomDialog
    {
        private readonly VmDialogEngineParameter m_dialogEngineParam;
        private readonly VmPropertyHandler m_propertyHandler;

        private System.ComponentModel.IContainer components = null;
        private WizardControl wizard1;
        private WizardPage wizardPageSQL;
        private SqlSettingsPage sqlSettingsPage;
        
        public SqlDialog(VmDialogEngineParameter dialogEngineParam, EMDialogEngine emDialogEngine, VmPropertyHandler propertyHandler)
        {
            m_dialogEngineParam = dialogEngineParam;
            m_propertyHandler = propertyHandler;

            InitializeComponent();

            // These defaults are assigned after InitializeComponent, which sets them to null, and
            // before Initialize is called.
            this.sqlSettingsPage.DefaultDatabaseName = "CylenoBackupReporting";
            this.sqlSettingsPage.DefaultInstanceName = EMSetupConstants.Defaults.SqlInstanceName;
            this.sqlSettingsPage.ModalDialogParent = m_dialogEngineParam.WizardController.MainFormHandle;
            this.sqlSettingsPage.Initialize();

            // On upgrade the page is filled from the registry copy and the option for a new SQL
            // Server installation is switched off.
            if (m_dialogEngineParam.SetupConfiguration.Upgrade)
            {
                var settingsSerializer = new SqlSettingsRegistrySerializer();
                var loadedSettings = settingsSerializer.Deserialize();

                sqlSettingsPage.SetLoadedSettings(loadedSettings);
                sqlSettingsPage.IsNewSqlInstallEnabled = false;
            }
        }

        public WizardPage GetWizardPage()
        {
            return wizardPageSQL;
        }

        public bool IsDialogEnabled()
        {
            // Unlike the license and catalog pages, this one checks neither Upgrade nor any
            // component selection, so it shows whenever neither Modify nor Repair is set.
            return ((!this.m_dialogEngineParam.SetupConfiguration.Modify)
                && (!this.m_dialogEngineParam.SetupConfiguration.Repair));
        }

        /// <summary>
        /// Only SQLValidationException becomes a message and a false result; other exceptions
        /// propagate. Auth properties are stored before instance properties, and nothing is stored
        /// when validation fails.
        /// </summary>
        public bool IsDialogPropertiesValid()
        {
            try
            {
                SqlSettings sqlSettings = sqlSettingsPage.GetCurrentSettings();
                SQLValidator.ValidateSqlSettings(sqlSettings);
                
                ProcessAuthProperties(sqlSettings);
                return ProcessInstanceProperties(sqlSettings);
            }
            catch (SQLValidationException ex)
            {
                MessageBox.Show(ex.Message, Resources.IDS_MB_CAPTION, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        private bool ProcessInstanceProperties(SqlSettings sqlSettings)
        {
            this.m_dialogEngineParam.SettingsHandler.Add("Sql2012Sp4Or2016Sp2", sqlSettings.IsNewSqlInstallation);

            this.m_propertyHandler.Add("WebSqlDB", sqlSettings.Database);
            this.m_propertyHandler.Add("WebSqlSrv", sqlSettings.Instance);

            // Short-circuits: a new SQL installation returns true without running the custom
            // dialog check.
            return sqlSettings.IsNewSqlInstallation || this.m_dialogEngineParam.CustomDialogExecutor.ExecuteCheckCustomDialog(this.wizardPageSQL);
        }

        private void ProcessAuthProperties(SqlSettings sqlSettings)
        {
            this.m_propertyHandler.Add("WebSqlAuth", sqlSettings.IsSqlAuth ? EMSetupConstants.SqlAuthEnabled : EMSetupConstants.SqlAuthDisabled);
            this.m_propertyHandler.Add("WebSqlUser", sqlSettings.SqlUser);
            this.m_propertyHandler.Add("WebSqlPwd", sqlSettings.SqlPassword);
        }

        public void DialogAction() {}

        public string GetCustomDialog(int nProductIndex)
        {
            string strCustomDlgName = string.Empty;
            if ((int)VbrEmComponents.VBREM == nProductIndex)
            {
                strCustomDlgName = "VBREM_SQLSettings";
            }
            return strCustomDlgName;
        }

        /// <summary>
        /// Back navigation has no data to restore here, and SetDialogData ignores its input.
        /// </summary>
        public List<object> GetDialogData()
        {
            //empty
            return new List<object>();
        }

        public void SetDialogData(List<object> lstData)
        {
            //empty as well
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

        private void InitializeComponent()
        {
            this.wizard1 = new WizardControl();
            this.wizardPageSQL = new WizardPage();
            this.sqlSettingsPage = new SqlSettingsPage();
            this.wizard1.SuspendLayout();
            this.wizardPageSQL.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizard1
            // 
            this.wizard1.Controls.Add(this.wizardPageSQL);
            this.wizard1.Location = new System.Drawing.Point(0, 0);
            this.wizard1.Name = "wizard1";
            this.wizard1.Size = new System.Drawing.Size(539, 349);
            this.wizard1.SizeWizard = new System.Drawing.Size(555, 388);
            this.wizard1.TabIndex = 0;
            this.wizard1.WizardPages.AddRange(new WizardPage[] {
            this.wizardPageSQL});
            // 
            // wizardPageSQL
            // 
            this.wizardPageSQL.Controls.Add(this.sqlSettingsPage);
            this.wizardPageSQL.Description = "Choose SQL Server instance to create Cyleno Backup Enterprise Manager databases on.";
            this.wizardPageSQL.HeaderColor = System.Drawing.Color.FromArgb(0, 95, 75);
            this.wizardPageSQL.HeaderFontColor = System.Drawing.Color.White;
            this.wizardPageSQL.HelpURL = "https://help.example/helpem95topicid=158";
            this.wizardPageSQL.Location = new System.Drawing.Point(0, 0);
            this.wizardPageSQL.Name = "wizardPageSQL";
            this.wizardPageSQL.Size = new System.Drawing.Size(539, 301);
            this.wizardPageSQL.TabIndex = 11;
            this.wizardPageSQL.Title = "SQL Server Instance";
            // 
            // sqlSettingsPage
            // 
            this.sqlSettingsPage.DatabaseLabelText = "&Cyleno Backup Enterprise Manager database:";
            this.sqlSettingsPage.DefaultDatabaseName = null;
            this.sqlSettingsPage.DefaultInstanceName = null;
            this.sqlSettingsPage.ExistingInstanceCaption = "label1";
            this.sqlSettingsPage.IsDatabaseBrowseAllowed = false;
            this.sqlSettingsPage.IsMixedAuthInstallAllowed = true;
            this.sqlSettingsPage.IsNewSqlInstallEnabled = true;
            this.sqlSettingsPage.IsNewSqlInstallSupported = true;
            this.sqlSettingsPage.Location = new System.Drawing.Point(33, 66);
            this.sqlSettingsPage.ModalDialogParent = null;
            this.sqlSettingsPage.ModalDialogsCaption = Resources.IDS_MB_CAPTION;
            this.sqlSettingsPage.Name = "sqlSettingsPage";
            this.sqlSettingsPage.Size = new System.Drawing.Size(500, 231);
            this.sqlSettingsPage.SuiteIcon = Resources.SuiteIcon;
            this.sqlSettingsPage.TabIndex = 0;
            // 
            // SqlDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(539, 349);
            this.Controls.Add(this.wizard1);
            this.Name = "SqlDialog";
            this.Text = "VmBRDialog_Sql";
            this.wizard1.ResumeLayout(false);
            this.wizardPageSQL.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}

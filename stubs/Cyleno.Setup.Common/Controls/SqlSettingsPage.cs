// Stand-in for the SQL Server settings control of the maker's setup library (not available here).
using System;
using System.Drawing;
using System.Windows.Forms;
using Cyleno.Setup.Common.Util;

namespace Cyleno.Setup.Common.Controls
{
    /// <summary>
    /// Chooses a new local SQL Server instance or an existing one, the authentication and the
    /// database name.
    /// </summary>
    public class SqlSettingsPage : UserControl
    {
        private readonly PictureBox m_suiteIcon = new PictureBox { Left = 0, Top = 0, Size = new Size(48, 48), SizeMode = PictureBoxSizeMode.Zoom };
        private readonly Panel m_instancePanel = new Panel { Left = 56, Top = 0, Size = new Size(444, 76) };
        private readonly RadioButton m_newInstance = new RadioButton { Name = "rbNewInstance", Left = 0, Top = 0, Width = 440 };
        private readonly RadioButton m_existingInstance = new RadioButton { Name = "rbExistingInstance", Left = 0, Top = 24, Width = 440, Text = "Use an e&xisting instance of SQL Server:" };
        private readonly Label m_existingInstanceCaption = new Label { Left = 18, Top = 53, Width = 120 };
        private readonly TextBox m_instance = new TextBox { Name = "tbInstance", Left = 144, Top = 50, Width = 290 };
        private readonly Panel m_authPanel = new Panel { Left = 56, Top = 80, Size = new Size(444, 100) };
        private readonly RadioButton m_windowsAuth = new RadioButton { Name = "rbWindowsAuth", Left = 0, Top = 0, Width = 440, Text = "&Windows authentication" };
        private readonly RadioButton m_sqlAuth = new RadioButton { Name = "rbSqlAuth", Left = 0, Top = 22, Width = 440, Text = "SQL Server &authentication" };
        private readonly TextBox m_login = new TextBox { Name = "tbLogin", Left = 144, Top = 46, Width = 290 };
        private readonly TextBox m_password = new TextBox { Name = "tbPassword", Left = 144, Top = 72, Width = 290, UseSystemPasswordChar = true };
        private readonly Label m_databaseCaption = new Label { Left = 56, Top = 189, Width = 260 };
        private readonly TextBox m_database = new TextBox { Name = "tbDatabase", Left = 320, Top = 186, Width = 170 };
        private bool m_isNewSqlInstallEnabled = true;

        public SqlSettingsPage()
        {
            m_instancePanel.Controls.AddRange(new Control[] { m_newInstance, m_existingInstance, m_existingInstanceCaption, m_instance });
            m_authPanel.Controls.AddRange(new Control[]
            {
                m_windowsAuth, m_sqlAuth,
                new Label { Text = "&Login:", Left = 18, Top = 49, Width = 120 }, m_login,
                new Label { Text = "&Password:", Left = 18, Top = 75, Width = 120 }, m_password
            });
            Controls.AddRange(new Control[] { m_suiteIcon, m_instancePanel, m_authPanel, m_databaseCaption, m_database });
            m_newInstance.CheckedChanged += (sender, e) => UpdateState();
            m_sqlAuth.CheckedChanged += (sender, e) => UpdateState();
            m_windowsAuth.Checked = true;
        }

        public string DefaultInstanceName { get; set; }
        public string DefaultDatabaseName { get; set; }
        public bool IsNewSqlInstallSupported { get; set; }
        public bool IsDatabaseBrowseAllowed { get; set; }
        public bool IsMixedAuthInstallAllowed { get; set; }
        public IWin32Window ModalDialogParent { get; set; }
        public string ModalDialogsCaption { get; set; }

        /// <summary>
        /// Turning this off leaves only an existing instance to choose.
        /// </summary>
        public bool IsNewSqlInstallEnabled
        {
            get { return m_isNewSqlInstallEnabled; }
            set
            {
                m_isNewSqlInstallEnabled = value;
                m_newInstance.Enabled = IsNewSqlInstallOffered;
                if (!IsNewSqlInstallOffered && m_newInstance.Checked)
                {
                    m_existingInstance.Checked = true;
                }
            }
        }

        public string ExistingInstanceCaption
        {
            get { return m_existingInstanceCaption.Text; }
            set { m_existingInstanceCaption.Text = value; }
        }

        public string DatabaseLabelText
        {
            get { return m_databaseCaption.Text; }
            set { m_databaseCaption.Text = value; }
        }

        public Image SuiteIcon
        {
            get { return m_suiteIcon.Image; }
            set { m_suiteIcon.Image = value; }
        }

        private bool IsNewSqlInstallOffered
        {
            get { return IsNewSqlInstallSupported && m_isNewSqlInstallEnabled; }
        }

        /// <summary>
        /// Applies the default instance and database names.
        /// </summary>
        public void Initialize()
        {
            m_newInstance.Text = string.Format("&Install new instance of SQL Server ({0}\\{1})", Environment.MachineName, DefaultInstanceName);
            m_newInstance.Enabled = IsNewSqlInstallOffered;
            m_newInstance.Checked = IsNewSqlInstallOffered;
            m_existingInstance.Checked = !IsNewSqlInstallOffered;
            m_database.Text = DefaultDatabaseName;
            UpdateState();
        }

        public void SetLoadedSettings(SqlSettings settings)
        {
            if (settings == null)
            {
                return;
            }

            m_existingInstance.Checked = true;
            m_instance.Text = settings.Instance;
            m_sqlAuth.Checked = settings.IsSqlAuth;
            m_windowsAuth.Checked = !settings.IsSqlAuth;
            m_login.Text = settings.SqlUser;
            m_database.Text = settings.Database;
        }

        public SqlSettings GetCurrentSettings()
        {
            string server = Environment.MachineName, instance = DefaultInstanceName;
            if (!m_newInstance.Checked)
            {
                string[] parts = m_instance.Text.Trim().Split(new[] { '\\' }, 2);
                server = parts[0];
                instance = parts.Length > 1 ? parts[1] : string.Empty;
            }

            string database = m_database.Text.Trim();
            SqlSettings settings = m_sqlAuth.Checked
                ? SqlSettings.CreateSqlAuth(server, instance, database, m_login.Text.Trim())
                : SqlSettings.CreateWinAuth(server, instance, database);
            settings.SqlPassword = m_sqlAuth.Checked ? m_password.Text : string.Empty;
            settings.IsNewSqlInstallation = m_newInstance.Checked;
            return settings;
        }

        private void UpdateState()
        {
            m_instance.Enabled = !m_newInstance.Checked;
            m_login.Enabled = m_password.Enabled = m_sqlAuth.Checked;
        }
    }
}

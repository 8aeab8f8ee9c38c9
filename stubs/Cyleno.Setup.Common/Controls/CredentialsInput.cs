// Stand-in for the credentials control of the maker's setup library (not available here).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Cyleno.Setup.Common.Controls
{
    /// <summary>
    /// A user name, chosen from a list or typed in, and a password.
    /// </summary>
    public class CredentialsInput : UserControl
    {
        private readonly ComboBox m_username = new ComboBox { Name = "cbUsername", Left = 90, Top = 0, Width = 340 };
        private readonly TextBox m_password = new TextBox { Name = "tbPassword", Left = 90, Top = 30, Width = 340, UseSystemPasswordChar = true };

        public event EventHandler UsernameChanged;

        public CredentialsInput()
        {
            Controls.Add(new Label { Text = "&Username:", Left = 0, Top = 3, Width = 88 });
            Controls.Add(m_username);
            Controls.Add(new Label { Text = "&Password:", Left = 0, Top = 33, Width = 88 });
            Controls.Add(m_password);
            m_username.TextChanged += (sender, e) => UsernameChanged?.Invoke(this, EventArgs.Empty);
        }

        public string Username
        {
            get { return m_username.Text; }
            set { m_username.Text = value; }
        }

        public string Password
        {
            get { return m_password.Text; }
            set { m_password.Text = value; }
        }

        /// <summary>
        /// The user name shown.
        /// </summary>
        public override string Text
        {
            get { return Username; }
            set { Username = value; }
        }

        /// <summary>
        /// The window that owns the dialogs of this control.
        /// </summary>
        public IntPtr ParentHandle { get; set; }

        public void PopulateUseranmes(IEnumerable<string> usernames)
        {
            m_username.Items.Clear();
            m_username.Items.AddRange(usernames.Cast<object>().ToArray());
        }

        public void AddUsernameOrSelectExisting(string username)
        {
            object existing = m_username.Items.Cast<object>()
                .FirstOrDefault(item => string.Equals(item.ToString(), username, StringComparison.OrdinalIgnoreCase));
            if (existing == null)
            {
                m_username.Items.Add(username);
                existing = username;
            }
            m_username.SelectedItem = existing;
            m_username.Text = existing.ToString();
        }
    }
}

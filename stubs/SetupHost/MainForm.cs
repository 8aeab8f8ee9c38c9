// Stand-in for the setup host (the real host is not available): the wizard window and its steps.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cyleno.Setup.Common.Controls;
using Cyleno.Setup.Common.Foundation;
using Cyleno.Setup.MsiLibrary;

namespace Cyleno.Setup.SetupHost
{
    /// <summary>
    /// The wizard window. Steps are numbered 0 for the component page, 1 to n for the plug-in's
    /// custom pages in index order, and n + 1 for the summary; Install follows the summary.
    /// </summary>
    internal sealed class MainForm : Form, IWizardController
    {
        private static readonly string[] ProductNames = { "Catalog service", "Enterprise Manager", "Cloud Connect portal" };

        private readonly IDialogEngine m_engine;
        private readonly Panel m_pageArea = new Panel { Location = new Point(8, 8), Size = new Size(539, 301) };
        private readonly Button m_back = new Button { Text = "< &Back", Location = new Point(302, 350), Size = new Size(75, 23) };
        private readonly Button m_next = new Button { Text = "&Next >", Location = new Point(383, 350), Size = new Size(75, 23) };
        private readonly Button m_install = new Button { Text = "&Install", Location = new Point(383, 350), Size = new Size(75, 23), Visible = false };
        private readonly Button m_cancel = new Button { Text = "Cancel", Location = new Point(472, 350), Size = new Size(75, 23) };
        private readonly WizardPage m_componentPage = new WizardPage { Title = "Components", Description = "Choose the components to install." };
        private readonly List<CheckBox> m_productBoxes = new List<CheckBox>();
        private readonly WizardPage m_summaryPage = new WizardPage { Title = "Ready to Install", Description = "Review the settings, then click Install.", Padding = new Padding(12, 70, 12, 12) };
        private readonly SummaryGrid m_summaryGrid = new SummaryGrid { Description = "Ready to install:", Dock = DockStyle.Fill };
        private readonly Stack<int> m_history = new Stack<int>();
        private readonly Dictionary<ICustomDialog, List<object>> m_savedData = new Dictionary<ICustomDialog, List<object>>();
        private VmDialogEngineParameter m_parameter;
        private List<ICustomDialog> m_customDialogs;
        private WizardPagePallete m_pallete;
        private int m_step;

        public MainForm(IDialogEngine engine)
        {
            m_engine = engine;

            // Laid out for a 6x13 font, as the plug-in's pages are, so that both scale alike when
            // the system font differs (Mono's default font is wider).
            SuspendLayout();
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Text = "Setup";
            ClientSize = new Size(555, 388);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;

            for (int product = 0; product < ProductNames.Length; product++)
            {
                var box = new CheckBox { Text = ProductNames[product], Checked = true, AutoSize = true, Location = new Point(30, 80 + product * 28) };
                m_productBoxes.Add(box);
                m_componentPage.Controls.Add(box);
            }
            m_summaryPage.Controls.Add(m_summaryGrid);

            m_back.Click += (sender, e) => ShowStep(m_history.Pop(), true);
            m_next.Click += (sender, e) => Next();
            m_install.Click += (sender, e) => Next();
            m_cancel.Click += (sender, e) => Close();
            Controls.Add(m_pageArea);
            Controls.Add(new Label { BorderStyle = BorderStyle.Fixed3D, Location = new Point(0, 330), Size = new Size(555, 2) });
            Controls.AddRange(new Control[] { m_back, m_next, m_install, m_cancel });
            ResumeLayout(false);
        }

        public IWin32Window MainFormHandle
        {
            get { return this; }
        }

        public bool ProceedToInstall { get; set; }

        public void SetNextButtonState(bool enabled)
        {
            m_next.Enabled = enabled;
        }

        /// <summary>
        /// With Next hidden, Install takes its place: it accepts the page and goes to install
        /// when the page sets ProceedToInstall.
        /// </summary>
        public void SetNextButtonMode(NextButtonMode mode)
        {
            m_next.Visible = mode == NextButtonMode.Enabled;
            m_next.Enabled = mode == NextButtonMode.Enabled;
            m_install.Visible = mode == NextButtonMode.Hidden;
        }

        /// <summary>
        /// Takes the custom pages from the initialized engine and shows the first step; the
        /// component page is left out unless the setting CustomSetupEnabled is "True".
        /// </summary>
        public void Start(VmDialogEngineParameter parameter)
        {
            m_parameter = parameter;
            m_pallete = m_engine.GetPagePallete();
            m_customDialogs = m_engine.GetWizardPagesList()
                .Where(page => page.CustomDialog != null)
                .OrderBy(page => page.Index)
                .Select(page => page.CustomDialog)
                .ToList();

            bool customSetup = m_parameter.SettingsHandler.GetString("CustomSetupEnabled") == "True";
            ShowStep(customSetup ? 0 : NextStep(0), false);
        }

        private bool IsSummary(int step)
        {
            return step > m_customDialogs.Count;
        }

        private ICustomDialog CustomDialog(int step)
        {
            return step > 0 && !IsSummary(step) ? m_customDialogs[step - 1] : null;
        }

        /// <summary>
        /// The step after this one, skipping custom pages that are not enabled now.
        /// </summary>
        private int NextStep(int step)
        {
            step++;
            while (CustomDialog(step) != null && !CustomDialog(step).IsDialogEnabled())
            {
                step++;
            }
            return step;
        }

        private void ShowStep(int step, bool back)
        {
            m_step = step;
            ICustomDialog dialog = CustomDialog(step);
            WizardPage page = step == 0 ? m_componentPage : IsSummary(step) ? m_summaryPage : dialog.GetWizardPage();
            page.HeaderColor = m_pallete.HeaderBackground;
            page.HeaderFontColor = m_pallete.HeaderForeground;
            page.Dock = DockStyle.Fill;
            m_pageArea.Controls.Clear();
            m_pageArea.Controls.Add(page);

            m_back.Enabled = m_history.Count > 0;
            m_next.Text = IsSummary(step) ? "&Install" : "&Next >";
            SetNextButtonMode(NextButtonMode.Enabled);
            if (IsSummary(step))
            {
                m_summaryGrid.SummaryData = m_engine.GetSummaryInfo();
            }
            else if (dialog != null)
            {
                dialog.DialogAction();
                List<object> data;
                if (back && m_savedData.TryGetValue(dialog, out data))
                {
                    dialog.SetDialogData(data);
                }
            }
        }

        private void Next()
        {
            ICustomDialog dialog = CustomDialog(m_step);
            if (m_step == 0)
            {
                for (int product = 0; product < m_productBoxes.Count; product++)
                {
                    m_parameter.SetupConfiguration[product] = m_productBoxes[product].Checked;
                }
            }
            else if (dialog != null)
            {
                if (!dialog.IsDialogPropertiesValid())
                {
                    return;
                }
                m_savedData[dialog] = dialog.GetDialogData();
            }

            if (IsSummary(m_step) || (dialog != null && ProceedToInstall))
            {
                Install();
                return;
            }
            m_history.Push(m_step);
            ShowStep(NextStep(m_step), false);
        }

        /// <summary>
        /// Prints the package's properties as the engine has them, and the parameter of the SQL
        /// Server prerequisite, then closes the window.
        /// </summary>
        private void Install()
        {
            foreach (string name in VmMsiInstall.PackageProperties)
            {
                Console.WriteLine(name + "=" + m_engine.GetPropertyValue(name));
            }
            List<object> prereq = m_engine.GetInstallStagePrereqParameter("Sql2012Sp4Or2016Sp2");
            Console.WriteLine("Sql2012Sp4Or2016Sp2: " + (prereq == null ? "(none)" : string.Join(", ", prereq)));
            Close();
        }
    }
}

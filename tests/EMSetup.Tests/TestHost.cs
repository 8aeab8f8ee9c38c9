/*
 * Hosts the setup plug-in's dialog engine in a Windows Forms window and builds machine state for
 * it to read. TestHost wires a VmDialogEngineParameter to itself as wizard controller and
 * initializes the engine. A test then opens one custom page at a time and runs its validation
 * under a timer that clears message boxes and file or folder dialogs. Machine writes registry
 * values under HKEY_LOCAL_MACHINE and empty database files in a temporary folder, and removes what
 * it recorded when disposed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Cyleno.Setup.Common.Foundation;
using Cyleno.Setup.EMSetup;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EMSetup.Tests
{
    /// <summary>
    /// Joins the plug-in as the setup host does: the engine parameter with the stand-ins, the
    /// engine's Initialize, and the custom pages shown in this window.
    /// </summary>
    internal sealed class TestHost : Form, IWizardController
    {
        public readonly EMDialogEngine Engine = new EMDialogEngine();
        public readonly VmDialogEngineParameter Parameter;
        public readonly List<string> Messages = new List<string>();
        public string FileToOpen;
        public bool NextEnabled = true;
        public NextButtonMode NextMode;

        public TestHost(params int[] products) : this(new VmSetupConfiguration(3), products)
        {
        }

        public TestHost(VmSetupConfiguration setup, params int[] products)
        {
            foreach (int product in products)
            {
                setup[product] = true;
            }
            Parameter = new VmDialogEngineParameter
            {
                SettingsHandler = new VmSettingsHandler(),
                SetupConfiguration = setup,
                PackageHandleProvider = new VmPackageHandleProvider(),
                WizardController = this
            };
            // The executor takes the parameter itself, so it is attached once the object exists;
            // rootdir is added before Initialize runs.
            Parameter.CustomDialogExecutor = new VmCustomDialogExecutor(Engine, Parameter);
            Parameter.SettingsHandler.Add("rootdir", Engine.GetDefaultPath());
            Engine.Initialize(Parameter, 3);
            Show();
        }

        public IWin32Window MainFormHandle => this;
        public bool ProceedToInstall { get; set; }
        public void SetNextButtonState(bool enabled) => NextEnabled = enabled;
        public void SetNextButtonMode(NextButtonMode mode) => NextMode = mode;

        /// <summary>
        /// Shows the custom page of that type and runs its DialogAction.
        /// </summary>
        public T Page<T>() where T : ICustomDialog
        {
            // Single throws unless exactly one page of that type is registered; the previous
            // page's controls are removed before this one is added.
            T dialog = Engine.GetWizardPagesList().Select(page => page.CustomDialog).OfType<T>().Single();
            Controls.Clear();
            Controls.Add(dialog.GetWizardPage());
            dialog.DialogAction();
            return dialog;
        }

        /// <summary>
        /// Validation runs under Dismissing so its message boxes are recorded instead of blocking
        /// the test.
        /// </summary>
        public bool Next(ICustomDialog dialog) => Dismissing(dialog.IsDialogPropertiesValid);

        public string Property(string name) => Engine.GetPropertyValue(name);

        /// <summary>
        /// Runs the action, closing each message box it shows and keeping its text, and answering
        /// an open-file dialog with FileToOpen and a folder dialog with its first folder.
        /// </summary>
        public T Dismissing<T>(Func<T> action)
        {
            // A Windows Forms timer ticks on this thread only while messages are pumped, which the
            // modal loop of a box shown by action provides.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    // ToList copies the matches first because closing a box removes it from
                    // Application.OpenForms; the text is read from the private msgbox_text field.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        Messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                        box.Close();
                    }
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "DialogForm" && f.Visible).ToList())
                    {
                        // A form with a TreeView is treated as a folder dialog: its first node is
                        // chosen and OK pressed.
                        TreeView folders = dialog.Controls.OfType<TreeView>().SingleOrDefault();
                        if (folders != null)
                        {
                            folders.SelectedNode = folders.Nodes[0];
                            dialog.Controls.OfType<Button>().Single(button => button.Text == "OK").PerformClick();
                            continue;
                        }
                        // The exact-type test skips ComboBox subclasses; the empty one receives
                        // FileToOpen.
                        dialog.Controls.OfType<ComboBox>().Single(box => box.GetType() == typeof(ComboBox) && box.Text == "").Text = FileToOpen;
                        dialog.Controls.OfType<Button>().Single(button => button.Text == "Open").PerformClick();
                    }
                };
                timer.Start();
                return action();
            }
        }

        public static TControl Find<TControl>(ICustomDialog dialog, string name) where TControl : Control
        {
            // Controls.Find with true searches nested containers; Single needs exactly one match,
            // and the cast fails on another type.
            return (TControl)dialog.GetWizardPage().Controls.Find(name, true).Single();
        }
    }

    /// <summary>
    /// Registry entries that stand in for the machine's installed software; removed on dispose.
    /// </summary>
    internal sealed class Machine : IDisposable
    {
        private const string SqlKey = @"SOFTWARE\Microsoft\Microsoft SQL Server";
        private readonly List<string> m_keys = new List<string>();
        private readonly List<string> m_instances = new List<string>();
        /// <summary>
        /// Created only by SqlInstance, which is why Dispose checks that it exists.
        /// </summary>
        private readonly string m_folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public void Set(string key, string name, string value)
        {
            using (RegistryKey created = Registry.LocalMachine.CreateSubKey(key))
            {
                created.SetValue(name, value);
            }
            m_keys.Add(key);
        }

        /// <summary>
        /// A local SQL Server instance holding these databases; returns MACHINE\instance.
        /// </summary>
        public string SqlInstance(string name, params string[] databases)
        {
            // For name X the id is MSSQL.TestX; SQLDataRoot points at m_folder\MSSQL.TestX, and
            // files go in its DATA subfolder. A repeated name adds files beside the old ones.
            string id = "MSSQL.Test" + name;
            string data = Directory.CreateDirectory(Path.Combine(m_folder, id, "DATA")).FullName;
            foreach (string database in databases)
            {
                File.WriteAllText(Path.Combine(data, database + ".mdf"), string.Empty);
            }
            Set(SqlKey + @"\" + id + @"\Setup", "SQLDataRoot", Path.Combine(m_folder, id));
            // The shared Instance Names\SQL key is not recorded; only this instance's value is
            // deleted in Dispose.
            using (RegistryKey names = Registry.LocalMachine.CreateSubKey(SqlKey + @"\Instance Names\SQL"))
            {
                names.SetValue(name, id);
            }
            m_instances.Add(name);
            return Environment.MachineName + "\\" + name;
        }

        public void Dispose()
        {
            foreach (string key in m_keys)
            {
                // False ignores keys already gone, which covers keys recorded twice.
                Registry.LocalMachine.DeleteSubKeyTree(key, false);
            }
            using (RegistryKey names = Registry.LocalMachine.OpenSubKey(SqlKey + @"\Instance Names\SQL", true))
            {
                // OpenSubKey yields null when the key is absent, so the null-conditional call
                // skips every name.
                m_instances.ForEach(name => names?.DeleteValue(name, false));
            }
            if (Directory.Exists(m_folder))
            {
                Directory.Delete(m_folder, true);
            }
        }
    }
}

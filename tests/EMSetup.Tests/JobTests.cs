using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Cyleno.Setup.Common.Controls;
using Cyleno.Setup.Common.Foundation;
using Cyleno.Setup.EMSetup;
using Cyleno.Setup.EMSetup.Dialogs;
using Cyleno.Setup.EMSetup.Properties;
using Xunit;

namespace EMSetup.Tests
{
    /// <summary>
    /// One test for each job of the plug-in, through the engine and its pages.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// A resolved local account is expected in this form. The service-account tests type "ROOT"
        /// and also "root" and expect this same lower-case value both times, so the stored name
        /// does not keep the typed case.
        /// </summary>
        private static readonly string LocalRoot = Environment.MachineName + @"\root";

        [Fact]
        public void LoadThePlugIn()
        {
            using (var host = new TestHost(1))
            {
                List<VmWizardPageInfo> pages = host.Engine.GetWizardPagesList();
                // There are 14 pages, indexed 0 to 13 with no gaps. The two lists below split them
                // into 8 predefined and 6 custom pages, so every page is exactly one of the two.
                Assert.Equal(Enumerable.Range(0, 14), pages.Select(page => page.Index));
                Assert.Equal(new[] { 0, 1, 2, 4, 5, 11, 12, 13 }, pages.Where(page => page.PredefinedDialog != null).Select(page => page.Index));
                Assert.Equal(new[] { 3, 6, 7, 8, 9, 10 }, pages.Where(page => page.CustomDialog != null).Select(page => page.Index));
                // These types follow the custom indexes 3, 6, 7, 8, 9 and 10 in order, so
                // LicPathDialog is page 3 and VbrDirDialog is page 10.
                Assert.Equal(new[] { typeof(LicPathDialog), typeof(DefaultConfigDialog), typeof(CredentialDialog), typeof(SqlDialog), typeof(AddConfigDialog), typeof(VbrDirDialog) },
                    pages.Where(page => page.CustomDialog != null).Select(page => page.CustomDialog.GetType()));
                // Loading the engine alone sets this, since no page has been visited yet.
                Assert.Equal("True", host.Parameter.SettingsHandler.GetString("CustomSetupEnabled"));
                Assert.Equal(@"Cyleno\Backup and Replication\", host.Engine.GetDefaultPath());
                Assert.True(host.Engine.LaunchCondition());
                Assert.Equal("https://help.example/helpem95topicid=154", host.Engine.GetHelpUrlForPredefinedDialog(VmPredefinedDialog.VmSummaryDialog));
                // A page without a help link gives null, not an empty string.
                Assert.Null(host.Engine.GetHelpUrlForPredefinedDialog(VmPredefinedDialog.VmEulaDialog));
                Assert.Equal(Color.FromArgb(0, 95, 75), host.Engine.GetPagePallete().HeaderBackground);
                Assert.Equal(Tuple.Create("VBR Suite", "10.0.0"), host.Engine.GetThirdPartyLicenseOptions());
            }
        }

        [Fact]
        public void LicencePageStoresTheFileAndIsRefused()
        {
            using (var host = new TestHost(1))
            {
                var page = host.Page<LicPathDialog>();
                Assert.True(page.IsDialogEnabled());
                // Next stays disabled until a licence file has been chosen.
                Assert.False(host.NextEnabled);

                host.FileToOpen = Path.Combine(Path.GetTempPath(), "em.lic");
                File.WriteAllText(host.FileToOpen, "licence");
                host.Dismissing(() => { TestHost.Find<Button>(page, "btnLicFileBrowse").PerformClick(); return true; });
                Assert.True(host.NextEnabled);

                // The page is refused with exactly one message, yet the path and the extracted
                // flag "1" stay stored afterwards.
                Assert.False(host.Next(page));
                Assert.Single(host.Messages);
                Assert.Equal(host.FileToOpen, host.Property("WebLicFile"));
                Assert.Equal("1", host.Property("REGISTRYLICENSEEXTRACTED"));
                File.Delete(host.FileToOpen);
            }
        }

        [Fact]
        public void DefaultConfigurationWritesTheDefaultsAndInstalls()
        {
            using (var host = new TestHost(0, 1, 2))
            {
                var page = host.Page<DefaultConfigDialog>();
                Assert.True(page.IsDialogEnabled());
                // While manual configuration is off, Next is hidden and this page leads to the
                // install.
                Assert.Equal(NextButtonMode.Hidden, host.NextMode);
                Assert.Equal(11, TestHost.Find<SummaryGrid>(page, "summaryGrid").SummaryData.Count);

                var manually = TestHost.Find<CheckBox>(page, "cbConfigureManually");
                manually.Checked = true;
                Assert.Equal(NextButtonMode.Enabled, host.NextMode);
                // The manual pass runs first: it moves on without installing and leaves WebSqlSrv
                // empty. This proves the defaults are written only by the pass below.
                Assert.True(host.Next(page));
                Assert.False(host.ProceedToInstall);
                Assert.Equal("", host.Property("WebSqlSrv"));

                manually.Checked = false;
                Assert.True(host.Next(page));
                Assert.True(host.ProceedToInstall);
                Assert.Equal("1", host.Property("WebServiceAccountType"));
                Assert.Equal(host.Parameter.SettingsHandler.GetString("DefaultCatalogShare"), host.Property("CatalogPath"));
                // The same 9393 default is expected again on the ports page and in the summary.
                Assert.Equal("9393", host.Property("CatalogServicePort"));
                Assert.Equal("6443", host.Property("CloudSSLPort"));
                Assert.Equal(Environment.MachineName + "\\" + EMSetupConstants.Defaults.SqlInstanceName, host.Property("WebSqlSrv"));
                Assert.Equal("1", host.Property("WebEnforceTls12"));
                Assert.Equal("True", host.Parameter.SettingsHandler.GetString("Sql2012Sp4Or2016Sp2"));
            }
        }

        [Fact]
        public void ServiceAccountPageWritesLocalSystemOrAResolvedUser()
        {
            using (var host = new TestHost(1))
            {
                var page = host.Page<CredentialDialog>();
                // The default account needs no input: it writes type "1" and an empty user name.
                Assert.True(host.NextEnabled);
                Assert.True(host.Next(page));
                Assert.Equal("1", host.Property("CatalogSrvAccountType"));
                Assert.Equal("", host.Property("WebServiceUser"));

                TestHost.Find<RadioButton>(page, "rbCustomAccount").Checked = true;
                // With a custom account chosen, Next stays disabled until the credentials are
                // filled in.
                Assert.False(host.NextEnabled);
                var credentials = TestHost.Find<CredentialsInput>(page, "m_credentialsInput");
                credentials.Username = "ROOT";
                credentials.Password = "secret";
                Assert.True(host.NextEnabled);
                Assert.True(host.Next(page));
                Assert.Empty(host.Messages);
                // The asserts mix Catalog and Web properties, so the page must write the same
                // account to both sets.
                Assert.Equal("2", host.Property("WebServiceAccountType"));
                Assert.Equal(LocalRoot, host.Property("CatalogServiceUser"));
                Assert.Equal("secret", host.Property("WebServicePwd"));
            }
        }

        [Fact]
        public void SqlPageWritesTheChosenInstance()
        {
            using (var machine = new Machine())
            using (var host = new TestHost(1))
            {
                var page = host.Page<SqlDialog>();
                // The untouched page means a new instance under the default name, Windows
                // authentication ("0") and the prerequisite setting "True".
                Assert.True(host.Next(page));
                Assert.Equal(Environment.MachineName + "\\" + EMSetupConstants.Defaults.SqlInstanceName, host.Property("WebSqlSrv"));
                Assert.Equal("CylenoBackupReporting", host.Property("WebSqlDB"));
                Assert.Equal("0", host.Property("WebSqlAuth"));
                Assert.Equal("True", host.Parameter.SettingsHandler.GetString("Sql2012Sp4Or2016Sp2"));

                // The instance is registered on this machine so that it is among the local
                // instances when the page is checked.
                string instance = machine.SqlInstance("REPORTS");
                TestHost.Find<RadioButton>(page, "rbExistingInstance").Checked = true;
                TestHost.Find<TextBox>(page, "tbInstance").Text = instance;
                TestHost.Find<RadioButton>(page, "rbSqlAuth").Checked = true;
                TestHost.Find<TextBox>(page, "tbLogin").Text = "sa";
                TestHost.Find<TextBox>(page, "tbPassword").Text = "pw";
                Assert.True(host.Next(page));
                Assert.Equal(instance, host.Property("WebSqlSrv"));
                Assert.Equal("1", host.Property("WebSqlAuth"));
                Assert.Equal("sa", host.Property("WebSqlUser"));
                Assert.Equal("pw", host.Property("WebSqlPwd"));
                // Choosing an existing instance turns the prerequisite setting from "True" to
                // "False".
                Assert.Equal("False", host.Parameter.SettingsHandler.GetString("Sql2012Sp4Or2016Sp2"));
            }
        }

        [Fact]
        public void PortsPageWritesThePortsTheCertificateAndTls()
        {
            using (var certificate = new StoreCertificate())
            using (var host = new TestHost(0, 1))
            {
                var page = host.Page<AddConfigDialog>();
                Assert.True(TestHost.Find<PortTextBox>(page, "tbCatalogPort").Visible);
                Assert.False(TestHost.Find<PortTextBox>(page, "tbCloudPortalPort").Visible);
                var certificates = TestHost.Find<ComboBox>(page, "cmbSSLCertificate");
                // With no certificate chosen, the combo shows the generate-new entry.
                Assert.Equal(Resources.IDS_SSL_GENERATE_NEW_COMBO, certificates.Text);

                // The combo's value is the certificate hash. WebSSLName receives that hash, while
                // CertificateDisplayName keeps the text shown in the combo.
                certificates.SelectedValue = certificate.Hash;
                TestHost.Find<CheckBox>(page, "_checkBoxEnforceTls12").Checked = false;
                Assert.True(host.Next(page));
                Assert.Equal(certificate.Hash, host.Property("WebSSLName"));
                Assert.Equal(certificates.Text, host.Parameter.SettingsHandler.GetString("CertificateDisplayName"));
                // The default is "1", as the default-configuration test expects, so unchecking
                // must write "0".
                Assert.Equal("0", host.Property("WebEnforceTls12"));
                Assert.Equal("9393", host.Property("CatalogServicePort"));

                // The data is captured after Next. Then the port is set to "1" and the combo goes
                // back to index 0. SetDialogData must restore both. The restored 9394 is the
                // page's own value, never typed by this test.
                List<object> data = page.GetDialogData();
                var servicePort = TestHost.Find<PortTextBox>(page, "tbEMSrvPort");
                servicePort.Text = "1";
                certificates.SelectedIndex = 0;
                page.SetDialogData(data);
                Assert.Equal("9394", servicePort.Text);
                Assert.Equal(certificate.Hash, certificates.SelectedValue);
            }
        }

        [Fact]
        public void ViewCertificateOpensTheChosenCertificate()
        {
            using (var certificate = new StoreCertificate())
            using (var host = new TestHost(1))
            {
                var page = host.Page<AddConfigDialog>();
                var view = TestHost.Find<Button>(page, "btnViewCert");
                // View stays disabled until a certificate is chosen.
                Assert.False(view.Enabled);
                TestHost.Find<ComboBox>(page, "cmbSSLCertificate").SelectedValue = certificate.Hash;
                Assert.True(view.Enabled);
                // Mono has no certificate window: reaching it with the chosen certificate throws.
                Assert.Throws<NotImplementedException>(() => view.PerformClick());
            }
        }

        [Fact]
        public void CatalogFolderPageStoresTheFolderOnTheLargestDrive()
        {
            using (var host = new TestHost(0))
            {
                var page = host.Page<VbrDirDialog>();
                Assert.True(page.IsDialogEnabled());
                // The drive with the most free space among ready fixed drives: OrderBy then Last
                // takes the maximum, and a tie goes to the later drive. Last throws
                // InvalidOperationException on a machine with no such drive.
                DriveInfo largest = DriveInfo.GetDrives().Where(d => d.DriveType == DriveType.Fixed && d.IsReady).OrderBy(d => d.AvailableFreeSpace).Last();
                string folder = host.Parameter.SettingsHandler.GetString("DefaultCatalogShare");
                // StartsWith rather than Equal, so the default folder may carry more after
                // "VBRCatalog".
                Assert.StartsWith(Path.Combine(largest.RootDirectory.FullName, "VBRCatalog"), folder);

                Assert.True(host.Next(page));
                Assert.Equal(folder, host.Property("CatalogPath"));
                host.Dismissing(() => { TestHost.Find<Button>(page, "btnCalatogChange").PerformClick(); return true; });
                Assert.True(host.Next(page));
                Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), host.Property("CatalogPath"));

                // A relative folder name is refused with a single message.
                page.SetDialogData(new List<object> { "VBRCatalog" });
                Assert.False(host.Next(page));
                Assert.Single(host.Messages);
            }
        }

        [Fact]
        public void SummaryShowsTheLiveValues()
        {
            using (var host = new TestHost(0, 1))
            {
                var credentials = host.Page<CredentialDialog>();
                TestHost.Find<RadioButton>(credentials, "rbCustomAccount").Checked = true;
                TestHost.Find<CredentialsInput>(credentials, "m_credentialsInput").Username = "root";
                // The summary is built from what each Next stored, so only these two pages are
                // passed.
                Assert.True(host.Next(credentials));
                Assert.True(host.Next(host.Page<AddConfigDialog>()));

                // Single() requires one value in each row, so a row with several values throws
                // here. The web UI row instead packs both ports into one value, as "9080 (HTTP),
                // 9443 (HTTPS)".
                Dictionary<string, string> summary = host.Engine.GetSummaryInfo().ToDictionary(item => item.Caption, item => item.Values.Single());
                Assert.Equal(@"Cyleno\Backup and Replication\", summary[Resources.SummaryInstalldir]);
                Assert.Equal("9393", summary[Resources.SummaryCatalogPort]);
                Assert.Equal(LocalRoot, summary[Resources.SummaryServiceAccount]);
                Assert.Equal("9080 (HTTP), 9443 (HTTPS)", summary[Resources.SummaryWebUiPorts]);
                Assert.Equal(Resources.GenerateNewSSL, summary[Resources.SummaryCertificate]);
                // With this host, the cloud SSL port row is left out entirely, not shown empty.
                Assert.False(summary.ContainsKey(Resources.SummaryCloudSSLPort));
            }
        }

        [Fact]
        public void InstallStagePrereqGivesTheSqlLoginOrTheServiceAccount()
        {
            using (var host = new TestHost(1))
            {
                var credentials = host.Page<CredentialDialog>();
                TestHost.Find<RadioButton>(credentials, "rbCustomAccount").Checked = true;
                TestHost.Find<CredentialsInput>(credentials, "m_credentialsInput").Username = "root";
                TestHost.Find<CredentialsInput>(credentials, "m_credentialsInput").Password = "secret";
                Assert.True(host.Next(credentials));
                // The order is instance name, two flags, login, password. Under Windows
                // authentication the service account's name and password fill the last two items.
                Assert.Equal(new object[] { EMSetupConstants.Defaults.SqlInstanceName, false, false, LocalRoot, "secret" },
                    host.Engine.GetInstallStagePrereqParameter("Sql2012Sp4Or2016Sp2"));

                var sql = host.Page<SqlDialog>();
                TestHost.Find<RadioButton>(sql, "rbSqlAuth").Checked = true;
                TestHost.Find<TextBox>(sql, "tbLogin").Text = "sa";
                TestHost.Find<TextBox>(sql, "tbPassword").Text = "pw";
                Assert.True(host.Next(sql));
                // After SQL authentication, the third item turns true and the SQL login and
                // password replace the service account.
                Assert.Equal(new object[] { EMSetupConstants.Defaults.SqlInstanceName, false, true, "sa", "pw" },
                    host.Engine.GetInstallStagePrereqParameter("Sql2012Sp4Or2016Sp2"));
                // An unknown parameter name gives null, not an empty list.
                Assert.Null(host.Engine.GetInstallStagePrereqParameter("InstallNewSql"));
            }
        }

        [Fact]
        public void PropertyValuesAreWhatThePagesStored()
        {
            using (var host = new TestHost(1))
            {
                // An unset property reads as an empty string, not null.
                Assert.Equal("", host.Engine.GetPropertyValue("WebServiceAccountType"));
                Assert.True(host.Next(host.Page<CredentialDialog>()));
                Assert.Equal("1", host.Engine.GetPropertyValue("WebServiceAccountType"));
            }
        }

        [Fact]
        public void UninstallRunsTheRegisteredUninstaller()
        {
            // A random name keeps runs from finding each other's marker.
            string marker = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            using (var machine = new Machine())
            {
                string entry = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{EMSetup.Tests}";
                machine.Set(entry, "DisplayName", "Cyleno Backup & Replication");
                machine.Set(entry, "UninstallString", "/bin/touch " + marker);
                new EMDialogEngine().ExecuteUninstall();
            }
            // This is checked right after ExecuteUninstall returns, so it holds only if the
            // uninstaller has finished by then.
            Assert.True(File.Exists(marker));
            File.Delete(marker);
        }
    }

    /// <summary>
    /// The test certificate in the LocalMachine store, as the dialog opens it; removed on dispose.
    /// </summary>
    internal sealed class StoreCertificate : IDisposable
    {
        private readonly X509Certificate2 m_certificate = new X509Certificate2(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TestCertificate.der"));

        public StoreCertificate()
        {
            Change(store => store.Add(m_certificate));
        }

        /// <summary>
        /// This is the SHA-1 hash as upper-case hex. The tests use it as the combo value and as the
        /// expected WebSSLName.
        /// </summary>
        public string Hash => m_certificate.GetCertHashString();

        public void Dispose()
        {
            Change(store => store.Remove(m_certificate));
        }

        private static void Change(Action<X509Store> change)
        {
            // This constructor opens the "My" store, the LocalMachine personal store in which the
            // certificate check looks.
            var store = new X509Store(StoreLocation.LocalMachine);
            store.Open(OpenFlags.ReadWrite);
            change(store);
            store.Close();
        }
    }
}

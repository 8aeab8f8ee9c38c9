/*
 * Drives the setup plug-in's pages through TestHost and checks what they refuse, which messages
 * they show and which engine properties stay unwritten. Each test builds a TestHost, sometimes
 * after Machine has made registry entries and files, and opens a page with Page so its
 * DialogAction runs. It then edits controls found by name and calls Next or IsDialogEnabled. The
 * host's Messages and Property values show whether a refused page wrote anything.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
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
    /// The checks and error paths that the pages rest on.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void DefaultConfigurationIsRefusedWhenAPortIsBusyOrTheReportingDatabaseExists()
        {
            using (var machine = new Machine())
            using (var host = new TestHost(1))
            {
                var page = host.Page<DefaultConfigDialog>();
                // Listening on the default HTTP port makes it busy for the first check; Stop in
                // finally frees it before the SQL half, even if the assertion fails.
                var listener = new TcpListener(IPAddress.Loopback, int.Parse(EMSetupConstants.Defaults.HttpPort));
                listener.Start();
                try
                {
                    Assert.False(page.IsDialogEnabled());
                }
                finally
                {
                    listener.Stop();
                }

                // An instance with the default name whose DATA folder holds only master.mdf leaves
                // the page enabled, so the instance existing alone is not enough to refuse it.
                machine.SqlInstance(EMSetupConstants.Defaults.SqlInstanceName, "master");
                Assert.True(page.IsDialogEnabled());
                // The same instance gains a file named after the default database beside
                // master.mdf, and that disables the page.
                machine.SqlInstance(EMSetupConstants.Defaults.SqlInstanceName, EMSetupConstants.Defaults.DbName);
                Assert.False(page.IsDialogEnabled());
            }
        }

        [Fact]
        public void UnknownAccountShowsTheLookupMessageAndWritesNothing()
        {
            using (var host = new TestHost(1))
            {
                var page = host.Page<CredentialDialog>();
                TestHost.Find<RadioButton>(page, "rbCustomAccount").Checked = true;
                TestHost.Find<CredentialsInput>(page, "m_credentialsInput").Username = @"OTHERDOMAIN\root";
                Assert.False(host.Next(page));
                // Single proves exactly one message box was shown, holding the resource text
                // formatted with the entered name.
                Assert.Equal(string.Format(Resources.IDS_ACCOUNT_LOOKUP_FAILED, @"OTHERDOMAIN\root"), host.Messages.Single());
                // The empty value shows the failed Next wrote no account type.
                Assert.Equal("", host.Property("WebServiceAccountType"));
            }
        }

        [Fact]
        public void ServiceAccountPageIsPresetFromTheInstalledServiceOnUpgrade()
        {
            using (var machine = new Machine())
            using (var host = new TestHost(new VmSetupConfiguration(3) { Upgrade = true }, 1))
            {
                // The service's ObjectName is written after the host is built but before Page runs
                // DialogAction, and the page still shows it.
                machine.Set(@"SYSTEM\CurrentControlSet\Services\Cyleno Backup Enterprise Manager", "ObjectName", @".\root");
                var page = host.Page<CredentialDialog>();
                Assert.False(TestHost.Find<RadioButton>(page, "rbLocalSystem").Enabled);
                Assert.True(TestHost.Find<RadioButton>(page, "rbCustomAccount").Checked);
                Assert.Equal(@".\root", TestHost.Find<CredentialsInput>(page, "m_credentialsInput").Username);
                Assert.True(host.NextEnabled);
            }
        }

        [Fact]
        public void SqlPageKeepsInvalidSettingsAndInstancesThePackageRejects()
        {
            using (var host = new TestHost(1))
            {
                var page = host.Page<SqlDialog>();
                TestHost.Find<RadioButton>(page, "rbExistingInstance").Checked = true;
                Assert.False(host.Next(page));
                Assert.Equal("", host.Property("WebSqlAuth"));

                // This instance is one Machine never registered, paired with a database name
                // containing a slash; Next fails and WebSqlAuth stays empty.
                TestHost.Find<TextBox>(page, "tbInstance").Text = Environment.MachineName + @"\MISSING";
                TestHost.Find<TextBox>(page, "tbDatabase").Text = "bad/name";
                Assert.False(host.Next(page));
                Assert.Equal("", host.Property("WebSqlAuth"));

                // With a valid database name Next is still refused, yet WebSqlAuth now reads "0",
                // so settings were written before the instance was rejected.
                TestHost.Find<TextBox>(page, "tbDatabase").Text = "Reports";
                Assert.False(host.Next(page));
                Assert.Equal("0", host.Property("WebSqlAuth"));
                Assert.Equal(3, host.Messages.Count);
            }
        }

        [Fact]
        public void SqlPageLoadsTheSavedSettingsOnUpgrade()
        {
            using (var machine = new Machine())
            {
                // Unlike the service test, these values exist before TestHost is constructed, so
                // they are in place when Initialize runs.
                const string saved = @"SOFTWARE\Cyleno\Cyleno Backup Reporting";
                machine.Set(saved, "SqlServerName", "DB1");
                machine.Set(saved, "SqlInstanceName", "REPORTS");
                machine.Set(saved, "SqlDatabaseName", "Reporting");
                machine.Set(saved, "SqlLogin", "sa");
                using (var host = new TestHost(new VmSetupConfiguration(3) { Upgrade = true }, 1))
                {
                    var page = host.Page<SqlDialog>();
                    Assert.False(TestHost.Find<RadioButton>(page, "rbNewInstance").Enabled);
                    // Server and instance are joined with a backslash: DB1 and REPORTS give
                    // DB1\REPORTS.
                    Assert.Equal(@"DB1\REPORTS", TestHost.Find<TextBox>(page, "tbInstance").Text);
                    Assert.True(TestHost.Find<RadioButton>(page, "rbSqlAuth").Checked);
                    Assert.Equal("sa", TestHost.Find<TextBox>(page, "tbLogin").Text);
                    Assert.Equal("Reporting", TestHost.Find<TextBox>(page, "tbDatabase").Text);
                }
            }
        }

        [Fact]
        public void PortsPageKeepsDuplicateInvalidAndBusyPorts()
        {
            using (var host = new TestHost(1))
            {
                var page = host.Page<AddConfigDialog>();
                var http = TestHost.Find<PortTextBox>(page, "tbEMHttpPort");
                http.Text = "9443";
                Assert.False(host.Next(page));
                Assert.Equal(Resources.IDS_SAME_PORTS, host.Messages.Last());

                // 70000 is above 65535, the highest TCP port; the message names the field by its
                // Description.
                http.Text = "70000";
                Assert.False(host.Next(page));
                Assert.Contains(http.Description, host.Messages.Last());

                // Port 0 makes the system pick a free port, which stays busy while the listener
                // runs.
                var listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                try
                {
                    http.Text = ((IPEndPoint)listener.LocalEndpoint).Port.ToString();
                    Assert.False(host.Next(page));
                    Assert.Contains(http.Description, host.Messages.Last());
                }
                finally
                {
                    listener.Stop();
                }
                Assert.Equal(3, host.Messages.Count);
                // None of the three refusals wrote WebEnforceTls12.
                Assert.Equal("", host.Property("WebEnforceTls12"));
            }
        }
    }
}

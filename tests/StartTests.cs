/*
 * Checks that the joined main window shows its expected tabs, version and Support links, and that
 * the COM port list depends on whether a module peer is listening. Each ModulePeer points
 * FTDI_STUB_PORTS at its own live port, so the refresh test first points COM3 at a closed port.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

namespace VelmeTro.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Recursively yields every descendant control, each before its own children, so links
        /// nested at any depth are counted.
        /// </summary>
        private static IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(All(child)));
        }

        [Fact]
        public void JoinedMainWindowShowsItsTabsAndTheVersionOnSupport()
        {
            using (ModulePeer peer = new ModulePeer())
            using (App app = new App())
            {
                Assert.Equal(new[] { "Application", "GNSS", "Data usage estimation", "Support" },
                    app.Find<TabControl>("tabControl1").TabPages.Cast<TabPage>().Select(page => page.Text));
                Assert.Equal(new[] { "Navigation", "Satellite" },
                    app.Find<TabControl>("tabControl2").TabPages.Cast<TabPage>().Select(page => page.Text));
                Assert.StartsWith("Version 1.0.0", app.Find<Label>("labelSwVersion").Text);
                // The Support tab's links: updates, manuals, product page, support and feedback.
                Assert.Equal(5, All(app.Find<TabPage>("tabPageAbout")).OfType<LinkLabel>().Count());
            }
        }

        [Fact]
        public void RefreshListsComPortOnlyWhileAPeerListens()
        {
            // Port 0 lets the system choose a free port; stopping the listener leaves a port where
            // nothing listens.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int deadPort = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            System.Environment.SetEnvironmentVariable("FTDI_STUB_PORTS", "COM3=localhost:" + deadPort);

            using (App app = new App())
            {
                ComboBox ports = app.Find<ComboBox>("cB_COMPort");
                Button refresh = app.Find<Button>("btnRefreshPorts");
                Assert.Empty(ports.Items);

                // The new peer overwrites FTDI_STUB_PORTS with its own listening port.
                using (new ModulePeer())
                {
                    refresh.PerformClick();
                    Ui.WaitFor(() => ports.Items.Count > 0);
                    Assert.Equal(new[] { "COM3" }, ports.Items.Cast<string>());
                }

                // The peer's listener is stopped now, so COM3 must drop out within WaitFor's 5000
                // ms default.
                refresh.PerformClick();
                Ui.WaitFor(() => ports.Items.Count == 0);
            }
        }
    }
}

/*
 * Exercises the GNSS tabs of the running app against a peer that pushes %IGNSSEVU events carrying
 * NMEA sentences. Each test calls ConnectAndSettle to connect, let the start-up queries finish and
 * open the wanted sub-tab once. It then sends sentences and polls the controls, because the views
 * refresh on a timer rather than on each event. The navigation fields and the satellite grid are
 * checked again after the Connect button disconnects. Expect, Text, Rows and ToolTipOfLinkQuality
 * only read controls, the last one through reflection on a private field.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using GNSS;
using Xunit;

namespace VelmeTro.Tests
{
    public class GnssTests
    {
        /// <summary>
        /// South and west make the expected texts negative: 4807.0380 S is -(48 + 7.038/60) =
        /// -48.1173 degrees. Altitude 545.5 plus geoid height 46.5 gives the expected "592m".
        /// </summary>
        private const string Gga = "GPGGA,123519,4807.0380,S,01131.0000,W,1,08,0.9,545.5,M,46.5,M,,";
        /// <summary>
        /// Fix mode 3 with satellites 01, 12 and 18 used, then PDOP 1.5, HDOP 0.9 and VDOP 1.2. The
        /// used list is what marks rows True in the satellite grid.
        /// </summary>
        private const string Gsa = "GPGSA,A,3,01,12,18,,,,,,,,,,1.5,0.9,1.2";
        private const string Rmc = "GPRMC,123519,A,4807.0380,S,01131.0000,W,022.4,084.4,230324,,,A";
        /// <summary>
        /// Sent after RMC, so its 36.0 km/h (36 / 3.6 = 10 m/s) and true course 54.7 are what the
        /// fields show. RMC's 22.4 knots would not give 10 m/s.
        /// </summary>
        private const string Vtg = "GPVTG,054.7,T,034.4,M,019.4,N,036.0,K,A";
        /// <summary>
        /// Gives 23 March 2024, 12:35:20 UTC, one second after RMC's 12:35:19, so the labels follow
        /// the ZDA time.
        /// </summary>
        private const string Zda = "GPZDA,123520,23,03,2024,00,00";

        [Fact]
        public void NmeaEventsFromTheModuleFillTheNavigationTabUntilDisconnect()
        {
            using (ModulePeer peer = new ModulePeer())
            using (App app = new App())
            {
                ConnectAndSettle(app, peer, "tabPage_gnss_nav");
                foreach (string body in new[] { Gga, Gsa, Rmc, Vtg, Zda })
                {
                    peer.Send(ModulePeer.GnssEvent(body));
                }

                DateTime utc = new DateTime(2024, 3, 23, 12, 35, 20);
                // Course and speed expectations are formatted with the current culture, as the
                // view does, so the test holds under any decimal separator.
                Expect(app, new Dictionary<string, string>
                {
                    ["textBoxLatitude"] = "-48.1173°", ["textBoxLongitude"] = "-11.5167°", ["textBoxAltitude"] = "592m",
                    ["textBoxCourse"] = 54.7.ToString() + "°", ["textBoxSpeed"] = 10.0.ToString("N6") + "m/s", ["textBoxNrSatellites"] = "8",
                    ["textBoxFixMode"] = "Fix3D", ["textBoxLinkQuality"] = "Excellent",
                    ["labelUtcDate"] = "Date: " + utc.ToLongDateString(), ["labelUtcTime"] = "Time: " + utc.ToLongTimeString(),
                });
                // PDOP 1.5 lies in the Excellent band (over 1, up to 2), and the tooltip carries
                // the PDOP value itself.
                Assert.Contains(1.5.ToString(), ToolTipOfLinkQuality(app));
                ListBox output = app.Find<ListBox>("navigationRX");
                // One output line per sentence, five so far. They are in words by default: the GGA
                // line holds the signed latitude but not the raw "$GPGGA".
                Assert.Equal(5, output.Items.Count);
                Assert.Contains(output.Items.Cast<string>(), line => line.Contains("GGA") && line.Contains("-48.1173") && !line.Contains("$GPGGA"));

                // A broken checksum is dropped; the ZDA after it shows it has passed.
                string bad = ModulePeer.Nmea("GPGGA,123521,1000.0000,N,01000.0000,E,1,08,0.9,10.0,M,1.0,M,,");
                // The event is wrapped by hand so the wrong checksum survives. The two checksum
                // digits of a valid sentence are swapped for "00".
                peer.Send("%IGNSSEVU: \"NMEA\",\"" + bad.Substring(0, bad.Length - 2) + "00\r\n\"\r\n");
                peer.Send(ModulePeer.GnssEvent("GPZDA,123530,23,03,2024,00,00"));
                // The ZDA's 12:35:30 showing means the bad GGA before it has been handled.
                Ui.WaitFor(() => Text(app, "labelUtcTime") == "Time: " + utc.AddSeconds(10).ToLongTimeString(), 2500);
                // Lets at least one more one-second tick pass, so a GGA taken from the bad
                // sentence would have reached the fields.
                Ui.Pump(1100);
                Assert.Equal("-48.1173°", Text(app, "textBoxLatitude"));
                Assert.Equal("592m", Text(app, "textBoxAltitude"));
                // Six lines: the ZDA added one, the dropped GGA none.
                Assert.Equal(6, output.Items.Count);

                // The Connect button toggles, so clicking it while connected disconnects, and
                // every navigation field falls back to "No fix".
                app.Find<Button>("btn_Connect").PerformClick();
                Dictionary<string, string> noFix = new[] { "textBoxLatitude", "textBoxLongitude", "textBoxAltitude", "textBoxCourse", "textBoxSpeed", "textBoxFixMode", "textBoxLinkQuality" }
                    .ToDictionary(box => box, box => "No fix");
                noFix["labelUtcDate"] = "Date: No fix";
                noFix["labelUtcTime"] = "Time: No fix";
                Expect(app, noFix);
            }
        }

        [Fact]
        public void OutputListShowsSentencesInWordsOrRawAndNothingWhileHidden()
        {
            using (ModulePeer peer = new ModulePeer())
            using (App app = new App())
            {
                ConnectAndSettle(app, peer, "tabPage_gnss_nav");
                // The checkbox Click handlers are private, so Ui.CallPrivate invokes them as a
                // user click would.
                NavigationView view = (NavigationView)app.MainView.GetNavigationView();
                ListBox output = app.Find<ListBox>("navigationRX");

                peer.Send(ModulePeer.GnssEvent(Gga));
                Ui.WaitFor(() => output.Items.Count == 1);
                // The first line is in the default interpreted form.
                Assert.DoesNotContain("$GPGGA", (string)output.Items[0]);

                Ui.CallPrivate(view, "CheckBoxRaw_Click", EventArgs.Empty);
                Ui.WaitFor(() => app.Find<CheckBox>("checkBoxRaw").Checked);
                peer.Send(ModulePeer.GnssEvent(Vtg));
                Ui.WaitFor(() => output.Items.Count == 2);
                // Raw mode shows the full sentence, with "$" and checksum, after a bracketed
                // prefix, hence the check on what follows "] ".
                Assert.EndsWith("] " + ModulePeer.Nmea(Vtg), (string)output.Items[1]);

                Ui.CallPrivate(view, "CheckboxEnableOutput_Click", EventArgs.Empty);
                Ui.WaitFor(() => !app.Find<CheckBox>("checkboxEnableOutput").Checked);
                peer.Send(ModulePeer.GnssEvent(Gsa));
                peer.Send(ModulePeer.GnssEvent(Zda));
                // Waits for GSA and ZDA to reach the fields, which proves both were processed
                // while output was off and the list stayed at two lines.
                Ui.WaitFor(() => Text(app, "textBoxFixMode") == "Fix3D" && Text(app, "labelUtcTime") != "Time: No fix", 2500);
                Assert.Equal(2, output.Items.Count);
            }
        }

        [Fact]
        public void SatelliteTabListsEachSystemsReportWithUsedSatellitesUntilDisconnect()
        {
            using (ModulePeer peer = new ModulePeer())
            using (App app = new App())
            {
                ConnectAndSettle(app, peer, "tabPage2");
                // The grid is the first control of the satellite view.
                DataGridView grid = (DataGridView)((SatelliteView)app.MainView.GetSatelliteView()).Controls[0];

                // Two GPS parts with six satellites in all, then a one-part GLONASS report. PRN 15
                // has an empty SNR, which shows as a blank cell in its row.
                peer.Send(ModulePeer.GnssEvent("GPGSV,2,1,06,01,40,083,46,02,17,308,41,12,07,344,39,14,22,228,45"));
                peer.Send(ModulePeer.GnssEvent("GPGSV,2,2,06,15,05,050,,18,60,120,30"));
                peer.Send(ModulePeer.GnssEvent("GLGSV,1,1,02,65,30,100,35,66,45,200,40"));
                peer.Send(ModulePeer.GnssEvent(Gsa));
                // Rows read PRN, system, elevation, azimuth, SNR, used. PRNs 1, 12 and 18 are True
                // from Gsa. Ordinal sorting puts "2 ..." after "18 ...".
                Ui.WaitFor(() => Rows(grid).Length == 8 && Rows(grid).Contains("1 Gps 40 83 46 True"), 2500);
                Assert.Equal(new[] { "1 Gps 40 83 46 True", "12 Gps 7 344 39 True", "14 Gps 22 228 45 False", "15 Gps 5 50  False", "18 Gps 60 120 30 True",
                    "2 Gps 17 308 41 False", "65 Glonass 30 100 35 False", "66 Glonass 45 200 40 False" }, Rows(grid).OrderBy(r => r, StringComparer.Ordinal));

                // A new single-part GPS report replaces every GPS row while the GLONASS rows stay.
                // PRN 12 is still marked used from the earlier GSA.
                peer.Send(ModulePeer.GnssEvent("GPGSV,1,1,02,03,10,010,20,12,20,020,25"));
                Ui.WaitFor(() => Rows(grid).Length == 4, 2500);
                Assert.Equal(new[] { "12 Gps 20 20 25 True", "3 Gps 10 10 20 False", "65 Glonass 30 100 35 False", "66 Glonass 45 200 40 False" },
                    Rows(grid).OrderBy(r => r, StringComparer.Ordinal));

                app.Find<Button>("btn_Connect").PerformClick();
                // Disconnecting empties the grid.
                Ui.WaitFor(() => Rows(grid).Length == 0, 2500);
            }
        }

        /// <summary>
        /// Connects and waits until the start-up queries are answered, so events are not taken
        /// for a reply. Opening the GNSS sub-tab once, as the user does, gives its view handles,
        /// so the timers update it through the UI thread; back on the Application tab the
        /// Connect button takes clicks again.
        /// </summary>
        private static void ConnectAndSettle(App app, ModulePeer peer, string page)
        {
            app.Connect();
            // These are the five start-up queries. Waiting for them keeps GNSS events from
            // arriving while a reply is still expected.
            Ui.WaitFor(() => new[] { "AT", "AT+GSN=1", "AT+CPIN?", "AT+CEREG=2", "AT+CEREG?" }.All(peer.Received.Contains));
            Ui.Pump(500);
            TabControl main = app.Find<TabControl>("tabControl1");
            main.SelectedTab = app.Find<TabPage>("tabPage_gnss");
            app.Find<TabControl>("tabControl2").SelectedTab = app.Find<TabPage>(page);
            // The view inside the sub-tab gets its handle only once the tab is shown.
            Ui.WaitFor(() => app.Find<TabPage>(page).Controls[0].Controls[0].IsHandleCreated);
            main.SelectedTab = app.Find<TabPage>("tabApplication");
            Ui.Pump(100);
        }

        /// <summary>
        /// Waits up to 2.5 s (the view timer ticks each second) for the fields to show the texts,
        /// then names each that does not.
        /// </summary>
        private static void Expect(App app, Dictionary<string, string> texts)
        {
            try
            {
                // The timeout is swallowed so the assertion below can report which fields differ.
                Ui.WaitFor(() => texts.All(t => Text(app, t.Key) == t.Value), 2500);
            }
            catch (Exception)
            {
            }

            // Prefixing the key puts the field name into the failure message.
            Assert.All(texts, t => Assert.Equal(t.Key + " " + t.Value, t.Key + " " + Text(app, t.Key)));
        }

        private static string Text(App app, string name)
        {
            return app.Find<Control>(name).Text;
        }

        private static string ToolTipOfLinkQuality(App app)
        {
            NavigationView view = (NavigationView)app.MainView.GetNavigationView();
            ToolTip tip = (ToolTip)typeof(NavigationView).GetField("toolTipLinkQuality", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(view);
            return tip.GetToolTip(app.Find<TextBox>("textBoxLinkQuality"));
        }

        private static string[] Rows(DataGridView grid)
        {
            // The grid's new-row placeholder is skipped. Convert.ToString turns a null SNR into an
            // empty string, which gives the double space in "15 Gps 5 50  False". InvariantCulture
            // keeps numbers locale-independent.
            return grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow)
                .Select(r => string.Join(" ", r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value, CultureInfo.InvariantCulture)))).ToArray();
        }
    }
}

/*
 * Tests the NMEA parser and the navigation model and presenter directly, without the app.
 * Sentences are framed with ModulePeer.Nmea into the "$...*checksum" form, and Parse<T> asserts
 * the concrete message type returned. Round cuts doubles to six places so degree conversions
 * compare exactly. FakeNavigationView records only the link-quality text, which is enough for the
 * presenter's link-quality bands.
 */
using System;
using System.Globalization;
using System.Linq;
using GNSS;
using NmeaParser;
using NmeaParser.Nmea;
using Xunit;

namespace VelmeTro.Tests
{
    public class NmeaParserTests
    {
        [Fact]
        public void ParseAcceptsOnlyDollarSentencesWithTheRightChecksum()
        {
            string gga = ModulePeer.Nmea("GPGGA,123519,4807.038,N,01131.000,E,1,08,0.9,545.8,M,46.9,M,,"); // checksum 4B
            // A trailing CRLF is accepted.
            Assert.Equal("GPGGA", NmeaMessage.Parse(gga + "\r\n").MessageType);
            // A lower-case hex checksum is accepted too.
            Assert.IsType<Gga>(NmeaMessage.Parse(gga.Substring(0, gga.Length - 2) + gga.Substring(gga.Length - 2).ToLowerInvariant()));

            // A wrong checksum, an altered body, a missing "$" and a one-digit checksum all throw
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => NmeaMessage.Parse(gga.Substring(0, gga.Length - 2) + "00"));
            Assert.Throws<ArgumentException>(() => NmeaMessage.Parse(gga.Replace("4807", "4808")));
            Assert.Throws<ArgumentException>(() => NmeaMessage.Parse(gga.Substring(1)));
            Assert.Throws<ArgumentException>(() => NmeaMessage.Parse(gga.Substring(0, gga.Length - 3)));
        }

        [Fact]
        public void PositionSentencesGiveSignedDegreesAndNaNForEmptyFields()
        {
            // 4807.0380 N is 48 + 7.038/60 = 48.1173 and 01131.0000 E is 11 + 31/60 = 11.516667.
            // Quality 2 is DgpsFix. The GN talker is read like GP.
            Gga gga = Parse<Gga>("GNGGA,123519,4807.0380,N,01131.0000,E,2,08,0.9,545.4,M,46.9,M,,");
            Assert.Equal(new[] { 48.1173, 11.516667, 545.4, 46.9, 8 }, Round(gga.Latitude, gga.Longitude, gga.Altitude, gga.HeightOfGeoid, gga.NumberOfSatellites));
            Assert.Equal(Gga.GpsQualityIndicator.DgpsFix, gga.Quality);

            // Empty numeric fields come back as NaN, and an empty satellite count as 0.
            Gga empty = Parse<Gga>("GPGGA,,,,,,0,,,,M,,M,,");
            Assert.True(double.IsNaN(empty.Latitude) && double.IsNaN(empty.Longitude) && double.IsNaN(empty.Altitude) && double.IsNaN(empty.HeightOfGeoid));
            Assert.Equal(Gga.GpsQualityIndicator.FixNotAvailable, empty.Quality);
            Assert.Equal(0, empty.NumberOfSatellites);

            // S and W negate: 33 + 51.5/60 = 33.858333 and 151 + 12.6/60 = 151.21.
            Gll gll = Parse<Gll>("GLGLL,3351.5000,S,15112.6000,W,225444,A,A");
            Assert.Equal(new[] { -33.858333, -151.21 }, Round(gll.Latitude, gll.Longitude));
            // Status A is active and V is not.
            Assert.True(gll.DataActive);
            Assert.False(Parse<Gll>("GPGLL,3351.5000,S,15112.6000,W,225444,V,N").DataActive);

            // Mode "NA" reads as Autonomous and "NN" as FixNotAvailable; W makes the longitude
            // negative.
            Gns gns = Parse<Gns>("GNGNS,123519,4807.0380,N,01131.0000,W,NA,08,0.9,545.4,46.9,,");
            Assert.Equal(-11.516667, gns.Longitude, 6);
            Assert.Equal(Gns.DataStatus.Autonomous, gns.Status);
            Assert.Equal(Gns.DataStatus.FixNotAvailable, Parse<Gns>("GNGNS,123519,,,,,NN,00,,,,,").Status);

            // 10 knots × 1.852 = 18.52 km/h. Time 123519.50 with date 230324 gives 12:35:19.500 on
            // 23 March 2024, of kind Utc.
            Rmc rmc = Parse<Rmc>("GPRMC,123519.50,A,4807.0380,S,01131.0000,E,010.0,084.4,230324,003.1,W,A");
            Assert.True(rmc.Active);
            Assert.Equal(new[] { -48.1173, 11.516667, 18.52, 84.4 }, Round(rmc.Latitude, rmc.Longitude, rmc.SpeedKmH, rmc.Course));
            Assert.Equal(new DateTime(2024, 3, 23, 12, 35, 19, 500, DateTimeKind.Utc), rmc.FixTime);
            Assert.False(Parse<Rmc>("GPRMC,123519,V,,,,,,,,,,N").Active);
        }

        [Fact]
        public void FixModeDirectionAndTimeSentencesReadTheirFields()
        {
            // Empty slots are skipped, so the used list holds only 4, 5, 9 and 12.
            Gsa gsa = Parse<Gsa>("GPGSA,A,3,04,05,,09,12,,,,,,,,2.5,1.3,2.1");
            Assert.Equal(Gsa.Mode.Fix3D, gsa.FixMode);
            Assert.Equal(new[] { 4, 5, 9, 12 }, gsa.SatellitesUsed);
            Assert.Equal(new[] { 2.5, 1.3, 2.1 }, new[] { gsa.Pdop, gsa.Hdop, gsa.Vdop });
            // Fix mode 1 is NotAvailable, and an empty PDOP is NaN.
            Gsa noFix = Parse<Gsa>("GLGSA,A,1,,,,,,,,,,,,,,,");
            Assert.Equal(Gsa.Mode.NotAvailable, noFix.FixMode);
            Assert.Empty(noFix.SatellitesUsed);
            Assert.True(double.IsNaN(noFix.Pdop));

            // Speed is taken from the km/h field, 10.2, not from the knots.
            Vtg vtg = Parse<Vtg>("GPVTG,054.7,T,034.4,M,005.5,N,010.2,K,A");
            Assert.Equal(new[] { 54.7, 10.2 }, Round(vtg.Course, vtg.SpeedInKMH));
            Assert.Equal(Vtg.VTGMode.Autonomous, vtg.Mode);
            Assert.Equal(Vtg.VTGMode.OutputDataNotValid, Parse<Vtg>("GPVTG,,T,,M,,N,,K,N").Mode);
            // Without a mode field the mode defaults to Autonomous.
            Assert.Equal(Vtg.VTGMode.Autonomous, Parse<Vtg>("GPVTG,054.7,T,034.4,M,005.5,N,010.2,K").Mode);

            // The fractional ".00" is accepted and the result is UTC.
            Assert.Equal(new DateTime(2024, 3, 23, 12, 35, 19, DateTimeKind.Utc), Parse<Zda>("GNZDA,123519.00,23,03,2024,00,00").FixDateTime);
            // An empty ZDA gives DateTime.MinValue.
            Assert.Equal(DateTime.MinValue, Parse<Zda>("GPZDA,,,,,,").FixDateTime);
        }

        [Fact]
        public void UnknownTypesStayPlainMessagesShownAsSentWhileKnownTypesAreShownInWords()
        {
            string txt = ModulePeer.Nmea("GPTXT,01,01,02,ANTSTATUS=OK");
            NmeaMessage message = NmeaMessage.Parse(txt + "\r\n");
            // An unknown type stays a plain NmeaMessage, and ToString returns the sentence without
            // the CRLF.
            Assert.Equal(typeof(NmeaMessage), message.GetType());
            Assert.Equal("GPTXT", message.MessageType);
            Assert.Equal(txt, message.ToString());

            // Known types render in words: no "$", but the signed latitude and altitude.
            string words = NmeaMessage.Parse(ModulePeer.Nmea("GPGGA,123519,4807.0380,S,01131.0000,E,1,08,0.9,545.4,M,46.9,M,,")).ToString();
            Assert.DoesNotContain("$", words);
            Assert.Contains("-48.1173", words);
            Assert.Contains("545.4", words);
        }

        [Fact]
        public void GsvPartsCarryTheirPlaceAndSatellitesWithTheSystemOfTheTalker()
        {
            // An empty SNR reads as -1 (PRN 2), while an empty azimuth reads as NaN (PRN 18).
            Gsv first = Parse<Gsv>("GPGSV,2,1,06,01,40,083,46,02,17,308,,12,07,344,39,14,22,228,45");
            Gsv last = Parse<Gsv>("GPGSV,2,2,06,15,05,050,30,18,60,,20,1");
            // TotalMessages and MessageNumber are read through IMultiPartMessage and through the
            // class alike.
            Assert.Equal(new[] { 2, 1, 2, 2 }, new[] { ((IMultiPartMessage)first).TotalMessages, first.MessageNumber, last.TotalMessages, ((IMultiPartMessage)last).MessageNumber });
            Assert.Equal(new[] { "1 40 83 46 Gps", "2 17 308 -1 Gps", "12 7 344 39 Gps", "14 22 228 45 Gps" }, first.SVs.Select(Sv));
            // A Gsv also enumerates its satellites directly.
            Assert.Equal(new[] { "15 5 50 30 Gps", "18 60 NaN 20 Gps" }, last.Cast<SatelliteVehicle>().Select(Sv));

            Assert.All(Parse<Gsv>("GLGSV,1,1,02,65,30,100,35,66,45,200,40").SVs, sv => Assert.Equal("Glonass", sv.System.ToString()));
            // Under the GN talker the system comes from each PRN: 05 Gps, 40 Waas, 70 Glonass, 120
            // Unknown.
            Assert.Equal(new[] { "Gps", "Waas", "Glonass", "Unknown" },
                Parse<Gsv>("GNGSV,1,1,04,05,10,100,20,40,10,100,20,70,10,100,20,120,10,100,20").SVs.Select(sv => sv.System.ToString()));
        }

        [Fact]
        public void NavigationModelConvertsSpeedKeepsAltitudeAndReplacesSatellitesPerSystem()
        {
            NavigationModel model = new NavigationModel();
            // A fresh model has NaN location and PDOP, MinValue time and fix mode NotAvailable.
            Assert.True(new[] { model.Location.Latitude, model.Location.Altitude, model.Location.Speed, model.PositionDOP }.All(double.IsNaN));
            Assert.Equal(DateTime.MinValue, model.UtcDateTime);
            Assert.Equal(Gsa.Mode.NotAvailable, model.FixMode);

            model.UpdateLocation(48.1, 11.5, 592);
            // The two-argument update keeps the earlier altitude of 592.
            model.UpdateLocation(-33.9, -151.2);
            // 36 km/h is stored as 10 m/s.
            model.UpdateDirection(270, 36);
            System.Device.Location.GeoCoordinate at = model.Location;
            Assert.Equal(new[] { -33.9, -151.2, 592, 270, 10 }, Round(at.Latitude, at.Longitude, at.Altitude, at.Course, at.Speed));

            // The flags mark the first and last part. After a first part alone nothing is in view;
            // the last GPS part publishes 1, 2, 12, 14 and 15, and the GLONASS report adds 65 and
            // 66.
            model.UpdateSatelliteInformation(Parse<Gsv>("GPGSV,2,1,05,01,40,083,46,02,17,308,41,12,07,344,39,14,22,228,45").SVs, true, false);
            Assert.Empty(model.SatellitesInView);
            model.UpdateSatelliteInformation(Parse<Gsv>("GPGSV,2,2,05,15,05,050,30").SVs, false, true);
            model.UpdateSatelliteInformation(Parse<Gsv>("GLGSV,1,1,02,65,30,100,35,66,45,200,40").SVs, true, true);
            Assert.Equal(new[] { 1, 2, 12, 14, 15, 65, 66 }, model.SatellitesInView.Select(sv => sv.PRN).OrderBy(p => p));
            // A new complete GPS report replaces only the GPS satellites.
            model.UpdateSatelliteInformation(Parse<Gsv>("GPGSV,1,1,01,03,10,010,20").SVs, true, true);
            Assert.Equal(new[] { 3, 65, 66 }, model.SatellitesInView.Select(sv => sv.PRN).OrderBy(p => p));

            int[] used = { 3, 65 };
            model.UpdateUsedSatellites(used);
            // The model keeps its own copy, so changing the caller's array afterwards has no
            // effect.
            used[0] = 99;
            Assert.Equal(new[] { 3, 65 }, model.UsedSatellites);
        }

        [Fact]
        public void LinkQualityFollowsThePositionDopBoundaries()
        {
            NavigationModel model = new NavigationModel();
            FakeNavigationView view = new FakeNavigationView();
            NavigationPresenter presenter = new NavigationPresenter(view, model);
            presenter.Dispose();

            // Bands: NaN is No fix, up to 1 Ideal, up to 2 Excellent, up to 5 Good, up to 10
            // Moderate, above that Poor; each boundary is tested on both sides.
            var cases = new[] { (double.NaN, "No fix"), (1.0, "Ideal"), (1.01, "Excellent"), (2.0, "Excellent"), (2.01, "Good"), (5.0, "Good"), (5.01, "Moderate"), (10.0, "Moderate"), (10.01, "Poor") };
            foreach (var (pdop, quality) in cases)
            {
                model.PositionDOP = pdop;
                Ui.CallPrivate(presenter, "UpdateLocationView", EventArgs.Empty);
                // The PDOP goes into both strings so a failure names the case.
                Assert.Equal(quality + " at " + pdop, view.Quality + " at " + pdop);
            }
        }

        private static T Parse<T>(string body) where T : NmeaMessage
        {
            return Assert.IsType<T>(NmeaMessage.Parse(ModulePeer.Nmea(body)));
        }

        private static double[] Round(params double[] values)
        {
            return values.Select(v => Math.Round(v, 6)).ToArray();
        }

        private static string Sv(SatelliteVehicle sv)
        {
            // InvariantCulture keeps the expected strings locale-independent, with NaN and -1
            // printed as they are.
            return string.Format(CultureInfo.InvariantCulture, "{0} {1} {2} {3} {4}", sv.PRN, sv.Elevation, sv.Azimuth, sv.SignalToNoiseRatio, sv.System);
        }

        private sealed class FakeNavigationView : INavigationView
        {
#pragma warning disable 67 // the presenter subscribes; nothing raises them here
            public event EventHandler<EventArgs> ShowLocatioOnMaps, ViewActivated, ViewDeactivated, ToggleOutput, ToggleInterpreteOutput,
                CopySelectionToClipboard, ToggleLogging, OpenLogFile;
#pragma warning restore 67

            /// <summary>
            /// The last quality text the presenter pushed.
            /// </summary>
            public string Quality { get; private set; }

            public void ShowLinkQuality(string linkQuality) => this.Quality = linkQuality;

            public void ShowError(string errorMessage) { }
            public void NavOutput(string text) { }
            public string GetSelectedNavigationOutput() => string.Empty;
            public void EnableNavOutput(bool enable) { }
            public void EnableNavInterpreteOutput(bool enable) { }
            public void ShowLocation(string latitude, string longitude, string altitude) { }
            public void ShowNumberOfSatellites(int numberOfSatellites) { }
            public void ShowFixMode(string fixMode) { }
            public void ShowDOP(string verticalDOP, string horizontalDOP, string positionDOP) { }
            public void ShowDateTime(string date, string time) { }
            public void ShowDirection(string course, string speedInKmH) { }
        }
    }
}

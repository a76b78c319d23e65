using NmeaParser.Nmea.Gps;

namespace NmeaParser.Nmea
{
    /// <summary>
    /// One satellite in view, as reported by GSV.
    /// </summary>
    public class SatelliteVehicle
    {
        /// <summary>
        /// The system comes from the talker (GP, GL, GA), otherwise from the PRN range.
        /// </summary>
        internal SatelliteVehicle(string talker, int prn, double elevation, double azimuth, int signalToNoiseRatio)
        {
            this.PRN = prn;
            this.Elevation = elevation;
            this.Azimuth = azimuth;
            this.SignalToNoiseRatio = signalToNoiseRatio;
            switch (talker)
            {
                case "GP": this.System = SatelliteSystem.Gps; break;
                case "GL": this.System = SatelliteSystem.Glonass; break;
                case "GA": this.System = SatelliteSystem.Galileo; break;
                default:
                    if (prn >= 1 && prn <= 32)
                    {
                        this.System = SatelliteSystem.Gps;
                    }
                    else if (prn >= 33 && prn <= 64)
                    {
                        this.System = SatelliteSystem.Waas;
                    }
                    else if (prn >= 65 && prn <= 96)
                    {
                        this.System = SatelliteSystem.Glonass;
                    }
                    else
                    {
                        this.System = SatelliteSystem.Unknown;
                    }
                    break;
            }
        }

        public int PRN { get; }

        /// <summary>
        /// Elevation in degrees; NaN when empty.
        /// </summary>
        public double Elevation { get; }

        /// <summary>
        /// Azimuth in degrees from true north; NaN when empty.
        /// </summary>
        public double Azimuth { get; }

        /// <summary>
        /// SNR in dB-Hz; -1 when empty (satellite not tracked).
        /// </summary>
        public int SignalToNoiseRatio { get; }

        public SatelliteSystem System { get; }

        public override string ToString()
        {
            return NmeaMessage.Format("PRN {0} ({1}) elevation {2}°, azimuth {3}°, SNR {4}",
                this.PRN, this.System, this.Elevation, this.Azimuth, this.SignalToNoiseRatio);
        }
    }
}

using System;

namespace NmeaParser.Nmea
{
    /// <summary>
    /// GGA: fix time, position and fix quality. Empty numbers are NaN; an empty satellite count is 0.
    /// </summary>
    public class Gga : NmeaMessage
    {
        internal Gga(string messageType, string[] messageParts)
            : base(messageType, messageParts)
        {
            this.FixTime = this.Time(0);
            this.Latitude = this.Degrees(1);
            this.Longitude = this.Degrees(3);
            this.Quality = (GpsQualityIndicator)this.Int(5, 0);
            this.NumberOfSatellites = this.Int(6, 0);
            this.Hdop = this.Double(7);
            this.Altitude = this.Double(8);
            this.HeightOfGeoid = this.Double(10);
        }

        public enum GpsQualityIndicator
        {
            FixNotAvailable = 0,
            GpsFix = 1,
            DgpsFix = 2,
            PpsFix = 3,
            Rtk = 4,
            FloatRtk = 5,
            Estimated = 6,
            ManualInput = 7,
            Simulation = 8
        }

        public TimeSpan FixTime { get; }

        public double Latitude { get; }

        public double Longitude { get; }

        public GpsQualityIndicator Quality { get; }

        public int NumberOfSatellites { get; }

        public double Hdop { get; }

        /// <summary>
        /// Altitude above mean sea level in metres.
        /// </summary>
        public double Altitude { get; }

        /// <summary>
        /// Geoid height above the WGS84 ellipsoid in metres.
        /// </summary>
        public double HeightOfGeoid { get; }

        public override string ToString()
        {
            return Format("GGA: Time {0:hh\\:mm\\:ss}, Latitude {1:0.######}°, Longitude {2:0.######}°, Quality {3}, Satellites {4}, HDOP {5}, Altitude {6} m, Geoid height {7} m",
                this.FixTime, this.Latitude, this.Longitude, this.Quality, this.NumberOfSatellites, this.Hdop, this.Altitude, this.HeightOfGeoid);
        }
    }
}

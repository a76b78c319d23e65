using System;

namespace NmeaParser.Nmea
{
    /// <summary>
    /// GNS: multi-system fix data. Empty numbers are NaN; an empty satellite count is 0.
    /// </summary>
    public class Gns : NmeaMessage
    {
        /// <summary>
        /// The mode letters, one per satellite system (e.g. "AN": GPS autonomous, GLONASS no fix).
        /// </summary>
        private readonly string modeIndicator;

        internal Gns(string messageType, string[] messageParts)
            : base(messageType, messageParts)
        {
            this.Latitude = this.Degrees(1);
            this.Longitude = this.Degrees(3);
            this.modeIndicator = this.Field(5);
            this.Status = DataStatus.FixNotAvailable;
            foreach (char mode in this.modeIndicator)
            {
                if (mode != 'N')
                {
                    this.Status = ToStatus(mode);
                    break;
                }
            }

            this.NumberOfSatellites = this.Int(6, 0);
            this.Hdop = this.Double(7);
            this.Altitude = this.Double(8);
        }

        public enum DataStatus
        {
            FixNotAvailable,
            Autonomous,
            Differential,
            Precise,
            Rtk,
            FloatRtk,
            Estimated,
            Manual,
            Simulator
        }

        public double Latitude { get; }

        public double Longitude { get; }

        /// <summary>
        /// FixNotAvailable when every mode letter is N, else the first other letter's status.
        /// </summary>
        public DataStatus Status { get; }

        public int NumberOfSatellites { get; }

        public double Hdop { get; }

        /// <summary>
        /// Altitude above mean sea level in metres.
        /// </summary>
        public double Altitude { get; }

        public override string ToString()
        {
            return Format("GNS: Latitude {0:0.######}°, Longitude {1:0.######}°, Status {2} (mode {3}), Satellites {4}, HDOP {5}, Altitude {6} m",
                this.Latitude, this.Longitude, this.Status, this.modeIndicator, this.NumberOfSatellites, this.Hdop, this.Altitude);
        }

        private static DataStatus ToStatus(char mode)
        {
            switch (mode)
            {
                case 'A': return DataStatus.Autonomous;
                case 'D': return DataStatus.Differential;
                case 'P': return DataStatus.Precise;
                case 'R': return DataStatus.Rtk;
                case 'F': return DataStatus.FloatRtk;
                case 'E': return DataStatus.Estimated;
                case 'M': return DataStatus.Manual;
                case 'S': return DataStatus.Simulator;
                default: throw new FormatException("Unknown GNS mode letter: " + mode);
            }
        }
    }
}

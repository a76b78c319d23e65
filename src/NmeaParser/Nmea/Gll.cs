/*
 * Reads one GLL sentence into position, time and a validity flag, using the field readers of
 * NmeaMessage, whose constructor runs first.
 */
using System;

namespace NmeaParser.Nmea
{
    /// <summary>
    /// GLL: geographic position with time and status.
    /// </summary>
    public class Gll : NmeaMessage
    {
        internal Gll(string messageType, string[] messageParts)
            : base(messageType, messageParts)
        {
            this.Latitude = this.Degrees(0);
            this.Longitude = this.Degrees(2);
            this.FixTime = this.Time(4);
            // Only an exact capital "A" counts as valid; "V", an empty field or any other text
            // gives false.
            this.DataActive = this.Field(5) == "A";
        }

        public double Latitude { get; }

        public double Longitude { get; }

        public TimeSpan FixTime { get; }

        /// <summary>
        /// True when the status is A (valid).
        /// </summary>
        public bool DataActive { get; }

        /// <summary>
        /// The colons in hh\:mm\:ss are escaped because TimeSpan custom formats require it.
        /// </summary>
        public override string ToString()
        {
            return Format("GLL: Latitude {0:0.######}°, Longitude {1:0.######}°, Time {2:hh\\:mm\\:ss}, {3}",
                this.Latitude, this.Longitude, this.FixTime, this.DataActive ? "Data valid" : "Data not valid");
        }
    }
}

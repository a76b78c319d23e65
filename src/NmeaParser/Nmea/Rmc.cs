using System;

namespace NmeaParser.Nmea
{
    /// <summary>
    /// RMC: recommended minimum data: time, status, position, speed and course. Empty numbers are NaN.
    /// </summary>
    public class Rmc : NmeaMessage
    {
        internal Rmc(string messageType, string[] messageParts)
            : base(messageType, messageParts)
        {
            this.Active = this.Field(1) == "A";
            this.Latitude = this.Degrees(2);
            this.Longitude = this.Degrees(4);
            this.SpeedKmH = this.Double(6) * 1.852;
            this.Course = this.Double(7);

            string date = this.Field(8);
            if (date.Length == 0)
            {
                this.FixTime = DateTime.MinValue;
            }
            else if (date.Length != 6)
            {
                throw new FormatException("Malformed RMC date: " + date);
            }
            else
            {
                int value = this.Int(8, 0);
                this.FixTime = new DateTime(2000 + value % 100, value / 100 % 100, value / 10000, 0, 0, 0, DateTimeKind.Utc) + this.Time(0);
            }
        }

        /// <summary>
        /// True when the status is A (valid).
        /// </summary>
        public bool Active { get; }

        public double Latitude { get; }

        public double Longitude { get; }

        /// <summary>
        /// Speed over ground in km/h (sent in knots).
        /// </summary>
        public double SpeedKmH { get; }

        /// <summary>
        /// Course over ground in degrees from true north.
        /// </summary>
        public double Course { get; }

        /// <summary>
        /// UTC date and time (DateTimeKind.Utc), years taken as 20yy; DateTime.MinValue when the
        /// date is empty.
        /// </summary>
        public DateTime FixTime { get; }

        public override string ToString()
        {
            return Format("RMC: Time {0:yyyy-MM-dd HH:mm:ss} UTC, {1}, Latitude {2:0.######}°, Longitude {3:0.######}°, Speed {4:0.##} km/h, Course {5}°",
                this.FixTime, this.Active ? "Active" : "Void", this.Latitude, this.Longitude, this.SpeedKmH, this.Course);
        }
    }
}

using System;

namespace NmeaParser.Nmea
{
    /// <summary>
    /// ZDA: UTC date and time.
    /// </summary>
    public class Zda : NmeaMessage
    {
        internal Zda(string messageType, string[] messageParts)
            : base(messageType, messageParts)
        {
            if (this.Field(1).Length == 0 || this.Field(2).Length == 0 || this.Field(3).Length == 0)
            {
                this.FixDateTime = DateTime.MinValue;
            }
            else
            {
                this.FixDateTime = new DateTime(this.Int(3, 0), this.Int(2, 0), this.Int(1, 0), 0, 0, 0, DateTimeKind.Utc) + this.Time(0);
            }
        }

        /// <summary>
        /// UTC date and time (DateTimeKind.Utc); DateTime.MinValue when the date fields are empty.
        /// </summary>
        public DateTime FixDateTime { get; }

        public override string ToString()
        {
            return this.FixDateTime == DateTime.MinValue
                ? "ZDA: Date and time not available"
                : Format("ZDA: {0:yyyy-MM-dd HH:mm:ss} UTC", this.FixDateTime);
        }
    }
}

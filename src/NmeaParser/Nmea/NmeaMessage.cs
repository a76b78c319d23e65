using System;
using System.Globalization;

namespace NmeaParser.Nmea
{
    /// <summary>
    /// An NMEA 0183 sentence. Types without their own class parse to this class, whose ToString
    /// gives the sentence itself.
    /// </summary>
    public class NmeaMessage
    {
        private string sentence;

        internal NmeaMessage(string messageType, string[] messageParts)
        {
            this.MessageType = messageType;
            this.MessageParts = messageParts;
        }

        /// <summary>
        /// Talker and sentence type, the text between '$' and the first comma, e.g. "GPGGA".
        /// </summary>
        public string MessageType { get; }

        /// <summary>
        /// The fields after the message type, without the checksum.
        /// </summary>
        public string[] MessageParts { get; }

        /// <summary>
        /// Parses "$TTSSS,...*hh". Trailing CR, LF and white space are ignored. Throws
        /// ArgumentException for a missing '$' or a missing or wrong checksum, and FormatException
        /// for a malformed field of a known type.
        /// </summary>
        public static NmeaMessage Parse(string sentence)
        {
            if (sentence == null)
            {
                throw new ArgumentNullException(nameof(sentence));
            }

            string trimmed = sentence.Trim();
            if (!trimmed.StartsWith("$", StringComparison.Ordinal))
            {
                throw new ArgumentException("NMEA sentence does not start with '$'.", nameof(sentence));
            }

            int star = trimmed.LastIndexOf('*');
            if (star < 0 || star != trimmed.Length - 3 || !Uri.IsHexDigit(trimmed[star + 1]) || !Uri.IsHexDigit(trimmed[star + 2]))
            {
                throw new ArgumentException("NMEA sentence has no checksum.", nameof(sentence));
            }

            int checksum = 0;
            for (int i = 1; i < star; i++)
            {
                checksum ^= trimmed[i];
            }

            if (!string.Equals(checksum.ToString("X2", CultureInfo.InvariantCulture), trimmed.Substring(star + 1), StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("NMEA sentence has a wrong checksum.", nameof(sentence));
            }

            string[] fields = trimmed.Substring(1, star - 1).Split(',');
            string type = fields[0];
            string[] parts = new string[fields.Length - 1];
            Array.Copy(fields, 1, parts, 0, parts.Length);

            NmeaMessage message;
            switch (type.Length >= 3 ? type.Substring(type.Length - 3) : type)
            {
                case "GGA": message = new Gga(type, parts); break;
                case "GSA": message = new Gsa(type, parts); break;
                case "GSV": message = new Gsv(type, parts); break;
                case "GNS": message = new Gns(type, parts); break;
                case "GLL": message = new Gll(type, parts); break;
                case "ZDA": message = new Zda(type, parts); break;
                case "VTG": message = new Vtg(type, parts); break;
                case "RMC": message = new Rmc(type, parts); break;
                default: message = new NmeaMessage(type, parts); break;
            }

            message.sentence = trimmed;
            return message;
        }

        public override string ToString()
        {
            return this.sentence;
        }

        /// <summary>
        /// The field at index, or "" when the sentence is shorter.
        /// </summary>
        internal string Field(int index)
        {
            return index < this.MessageParts.Length ? this.MessageParts[index] : string.Empty;
        }

        /// <summary>
        /// The field as a number; empty gives NaN.
        /// </summary>
        internal double Double(int index)
        {
            string value = this.Field(index);
            return value.Length == 0 ? double.NaN : double.Parse(value, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The field as an integer; empty gives emptyValue.
        /// </summary>
        internal int Int(int index, int emptyValue)
        {
            string value = this.Field(index);
            return value.Length == 0 ? emptyValue : int.Parse(value, NumberStyles.Integer, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A position "ddmm.mmmm" or "dddmm.mmmm" at index with its N/S/E/W letter at index + 1, in
        /// signed decimal degrees (S and W negative); empty gives NaN.
        /// </summary>
        internal double Degrees(int index)
        {
            double value = this.Double(index);
            double degrees = Math.Floor(value / 100);
            degrees += (value - degrees * 100) / 60;
            string hemisphere = this.Field(index + 1);
            return hemisphere == "S" || hemisphere == "W" ? -degrees : degrees;
        }

        /// <summary>
        /// A UTC time of day "hhmmss" or "hhmmss.ss"; empty gives TimeSpan.Zero.
        /// </summary>
        internal TimeSpan Time(int index)
        {
            string value = this.Field(index);
            if (value.Length == 0)
            {
                return TimeSpan.Zero;
            }

            if (value.Length < 6)
            {
                throw new FormatException("Malformed NMEA time: " + value);
            }

            int hours = int.Parse(value.Substring(0, 2), NumberStyles.None, CultureInfo.InvariantCulture);
            int minutes = int.Parse(value.Substring(2, 2), NumberStyles.None, CultureInfo.InvariantCulture);
            double seconds = double.Parse(value.Substring(4), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture);
            return new TimeSpan(hours, minutes, 0) + TimeSpan.FromSeconds(seconds);
        }

        /// <summary>
        /// Formats with the invariant culture.
        /// </summary>
        internal static string Format(string format, params object[] args)
        {
            return string.Format(CultureInfo.InvariantCulture, format, args);
        }
    }
}

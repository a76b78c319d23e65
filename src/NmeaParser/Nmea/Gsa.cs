/*
 * Parses a GSA sentence into the fix mode, the PRNs of the satellites used and three
 * dilution-of-precision values. All of them are read once in the constructor through the base
 * class's Field, Int and Double helpers, and the get-only properties keep a Gsa unchanged after
 * parsing.
 */
using System.Collections.Generic;

namespace NmeaParser.Nmea
{
    /// <summary>
    /// GSA: fix mode, satellites used in the fix and the DOP values (NaN when empty).
    /// </summary>
    public class Gsa : NmeaMessage
    {
        internal Gsa(string messageType, string[] messageParts)
            : base(messageType, messageParts)
        {
            // Field 1 holds the mode, and an empty field gives NotAvailable (1). A number outside
            // 1 to 3 is still cast, so FixMode can hold a value with no name.
            this.FixMode = (Mode)this.Int(1, (int)Mode.NotAvailable);
            List<int> used = new List<int>();
            // Fields 2 to 13 are the twelve PRN slots, and empty slots are skipped rather than
            // stored as 0. For example, "5,12,,,,,,,,,," gives SatellitesUsed {5, 12}.
            for (int i = 2; i < 14; i++)
            {
                if (this.Field(i).Length > 0)
                {
                    used.Add(this.Int(i, 0));
                }
            }

            this.SatellitesUsed = used.ToArray();
            // An empty DOP field gives NaN, and so does a sentence that ends before field 14.
            this.Pdop = this.Double(14);
            this.Hdop = this.Double(15);
            this.Vdop = this.Double(16);
        }

        public enum Mode
        {
            NotAvailable = 1,
            Fix2D = 2,
            Fix3D = 3
        }

        public Mode FixMode { get; }

        /// <summary>
        /// PRNs of the satellites used in the fix.
        /// </summary>
        public int[] SatellitesUsed { get; }

        public double Pdop { get; }

        public double Hdop { get; }

        public double Vdop { get; }

        public override string ToString()
        {
            return Format("GSA: Fix mode {0}, Satellites used {1}, PDOP {2}, HDOP {3}, VDOP {4}",
                this.FixMode, string.Join(" ", this.SatellitesUsed), this.Pdop, this.Hdop, this.Vdop);
        }
    }
}

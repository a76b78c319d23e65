/*
 * Parses one GSV sentence: the number of parts, this part's number, the satellites-in-view total,
 * and up to four satellite groups, each turned into a SatelliteVehicle tagged with the talker. A
 * Gsv holds only its own part. The class enumerates its SVs list, so a caller can foreach over a
 * Gsv directly.
 */
using System.Collections;
using System.Collections.Generic;

namespace NmeaParser.Nmea
{
    /// <summary>
    /// GSV: one part of the satellites-in-view report, with up to four satellites.
    /// </summary>
    public class Gsv : NmeaMessage, IMultiPartMessage
    {
        internal Gsv(string messageType, string[] messageParts)
            : base(messageType, messageParts)
        {
            this.TotalMessages = this.Int(0, 0);
            this.MessageNumber = this.Int(1, 0);
            this.SVsInView = this.Int(2, 0);
            // The talker is the first two letters of the type. For example, "GLGSV" gives "GL",
            // which SatelliteVehicle uses to choose the system before falling back to PRN ranges.
            string talker = messageType.Length >= 2 ? messageType.Substring(0, 2) : string.Empty;
            this.SVs = new List<SatelliteVehicle>();

            // Groups of four fields; a lone trailing field (the NMEA 4.1 signal id) is left out.
            for (int i = 3; i + 4 <= messageParts.Length; i += 4)
            {
                // A group whose PRN field is empty is skipped. With 9 parts the loop reads one
                // group at fields 3 to 6. With 20 parts it reads four groups at 3, 7, 11 and 15,
                // leaving field 19 out.
                if (this.Field(i).Length > 0)
                {
                    // An empty SNR becomes -1, and an empty elevation or azimuth becomes NaN.
                    this.SVs.Add(new SatelliteVehicle(talker, this.Int(i, 0), this.Double(i + 1), this.Double(i + 2), this.Int(i + 3, -1)));
                }
            }
        }

        public int TotalMessages { get; }

        public int MessageNumber { get; }

        public int SVsInView { get; }

        public List<SatelliteVehicle> SVs { get; }

        public IEnumerator<SatelliteVehicle> GetEnumerator()
        {
            return this.SVs.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public override string ToString()
        {
            return Format("GSV: Message {0} of {1}, Satellites in view {2}: {3}",
                this.MessageNumber, this.TotalMessages, this.SVsInView, string.Join("; ", this.SVs));
        }
    }
}

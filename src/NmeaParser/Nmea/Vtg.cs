using System;

namespace NmeaParser.Nmea
{
    /// <summary>
    /// VTG: course and speed over ground. Empty numbers are NaN.
    /// </summary>
    public class Vtg : NmeaMessage
    {
        internal Vtg(string messageType, string[] messageParts)
            : base(messageType, messageParts)
        {
            this.Course = this.Double(0);
            this.SpeedInKMH = this.Double(6);
            switch (this.Field(8))
            {
                case "":
                case "A": this.Mode = VTGMode.Autonomous; break;
                case "D": this.Mode = VTGMode.Differential; break;
                case "E": this.Mode = VTGMode.Estimated; break;
                case "M": this.Mode = VTGMode.Manual; break;
                case "S": this.Mode = VTGMode.Simulator; break;
                case "N": this.Mode = VTGMode.OutputDataNotValid; break;
                default: throw new FormatException("Unknown VTG mode: " + this.Field(8));
            }
        }

        public enum VTGMode
        {
            Autonomous,
            Differential,
            Estimated,
            Manual,
            Simulator,
            OutputDataNotValid
        }

        /// <summary>
        /// Course over ground in degrees from true north.
        /// </summary>
        public double Course { get; }

        public double SpeedInKMH { get; }

        /// <summary>
        /// From the mode letter; Autonomous when it is absent.
        /// </summary>
        public VTGMode Mode { get; }

        public override string ToString()
        {
            return Format("VTG: Course {0}°, Speed {1} km/h, Mode {2}", this.Course, this.SpeedInKMH, this.Mode);
        }
    }
}

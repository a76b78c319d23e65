#region Usings


#endregion

namespace NmeaParser.Nmea.Gps
{
    /// <summary>
    ///     A type of known GPS satellite.
    /// </summary>
    public enum SatelliteSystem
    {
        /// <summary>
        ///     An invalid or unkown satellite type.
        /// </summary>
        Unknown,

        /// <summary>
        ///     A GPS satellite.
        /// </summary>
        Gps,

        /// <summary>
        ///     A WAAS satellite.
        /// </summary>
        Waas,

        /// <summary>
        ///     A GLONASS satellite.
        /// </summary>
        Glonass,

        /// <summary>
        ///     A Galileo satellite.
        /// </summary>
        Galileo
    }
}

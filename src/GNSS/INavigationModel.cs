using System;
using System.Collections.Generic;
using System.Device.Location;
using NmeaParser.Nmea;

namespace GNSS
{
    /// <summary>
    /// The receiver state gathered from the NMEA sentences. Safe to write and read from different threads.
    /// </summary>
    internal interface INavigationModel
    {
        /// <summary>
        /// A copy of the current position, course and speed; NaN where unknown.
        /// </summary>
        GeoCoordinate Location { get; }

        double PositionDOP { get; set; }

        double HorizontalDOP { get; set; }

        double VerticalDOP { get; set; }

        /// <summary>
        /// DateTime.MinValue until a time has been received.
        /// </summary>
        DateTime UtcDateTime { get; set; }

        Gsa.Mode FixMode { get; set; }

        int NumberOfSatellitesUsed { get; set; }

        /// <summary>
        /// A copy of the satellites in view from the last complete report.
        /// </summary>
        List<SatelliteVehicle> SatellitesInView { get; }

        /// <summary>
        /// A copy of the PRNs of the satellites used in the fix.
        /// </summary>
        int[] UsedSatellites { get; }

        void UpdateLocation(double latitude, double longitude, double altitude);

        /// <summary>
        /// Keeps the altitude.
        /// </summary>
        void UpdateLocation(double latitude, double longitude);

        /// <summary>
        /// Speed is given in km/h and stored in m/s.
        /// </summary>
        void UpdateDirection(double course, double speedInKmh);

        /// <summary>
        /// first starts a new list, every call appends svs to it, last publishes it as the satellites in view.
        /// </summary>
        void UpdateSatelliteInformation(List<SatelliteVehicle> svs, bool first, bool last);

        void UpdateUsedSatellites(int[] ids);
    }
}

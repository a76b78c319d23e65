/*
 * Keeps the latest receiver state, written from NMEA sentences on one thread and read by
 * timer-driven presenters on others. One private lock guards every field. Getters return copies (a
 * new GeoCoordinate, a new list, a cloned array), so a reader never holds an object the writer is
 * still changing. Satellite reports come in parts that collect in a pending list and are merged
 * into the published list only when the last part arrives.
 */
using System;
using System.Collections.Generic;
using System.Device.Location;
using NmeaParser.Nmea;

namespace GNSS
{
    /// <summary>
    /// Written by the receive thread and read by the view timers, so every member takes the lock.
    /// </summary>
    internal class NavigationModel : INavigationModel
    {
        /// <summary>
        /// Private, so no outside code can take the same lock and stall the writer.
        /// </summary>
        private readonly object sync = new object();
        /// <summary>
        /// Changed in place by the update methods and never handed out; a GeoCoordinate built with
        /// no arguments starts with every part unknown (NaN).
        /// </summary>
        private readonly GeoCoordinate location = new GeoCoordinate();
        private double positionDOP = double.NaN;
        private double horizontalDOP = double.NaN;
        private double verticalDOP = double.NaN;
        private DateTime utcDateTime = DateTime.MinValue;
        private Gsa.Mode fixMode = Gsa.Mode.NotAvailable;
        private int numberOfSatellitesUsed;
        private List<SatelliteVehicle> satellitesInView = new List<SatelliteVehicle>();
        /// <summary>
        /// Holds the parts of a report that is still arriving; it is never returned, so a
        /// half-received report cannot reach the view.
        /// </summary>
        private List<SatelliteVehicle> pendingSatellites = new List<SatelliteVehicle>();
        private int[] usedSatellites = new int[0];

        public GeoCoordinate Location
        {
            get
            {
                lock (this.sync)
                {
                    // Copied under the lock, so position, course and speed all come from the same
                    // moment.
                    return new GeoCoordinate(this.location.Latitude, this.location.Longitude, this.location.Altitude,
                        this.location.Course, this.location.Speed);
                }
            }
        }

        public double PositionDOP
        {
            get { lock (this.sync) { return this.positionDOP; } }
            set { lock (this.sync) { this.positionDOP = value; } }
        }

        public double HorizontalDOP
        {
            get { lock (this.sync) { return this.horizontalDOP; } }
            set { lock (this.sync) { this.horizontalDOP = value; } }
        }

        public double VerticalDOP
        {
            get { lock (this.sync) { return this.verticalDOP; } }
            set { lock (this.sync) { this.verticalDOP = value; } }
        }

        public DateTime UtcDateTime
        {
            get { lock (this.sync) { return this.utcDateTime; } }
            set { lock (this.sync) { this.utcDateTime = value; } }
        }

        public Gsa.Mode FixMode
        {
            get { lock (this.sync) { return this.fixMode; } }
            set { lock (this.sync) { this.fixMode = value; } }
        }

        public int NumberOfSatellitesUsed
        {
            get { lock (this.sync) { return this.numberOfSatellitesUsed; } }
            set { lock (this.sync) { this.numberOfSatellitesUsed = value; } }
        }

        public List<SatelliteVehicle> SatellitesInView
        {
            // A new list, so the caller can enumerate it while later reports change the stored
            // one.
            get { lock (this.sync) { return new List<SatelliteVehicle>(this.satellitesInView); } }
        }

        public int[] UsedSatellites
        {
            get { lock (this.sync) { return (int[])this.usedSatellites.Clone(); } }
        }

        public void UpdateLocation(double latitude, double longitude, double altitude)
        {
            lock (this.sync)
            {
                this.location.Latitude = latitude;
                this.location.Longitude = longitude;
                this.location.Altitude = altitude;
            }
        }

        /// <summary>
        /// Leaves the last altitude in place, for a sentence without altitude such as GLL.
        /// </summary>
        public void UpdateLocation(double latitude, double longitude)
        {
            lock (this.sync)
            {
                this.location.Latitude = latitude;
                this.location.Longitude = longitude;
            }
        }

        public void UpdateDirection(double course, double speedInKmh)
        {
            lock (this.sync)
            {
                this.location.Course = course;
                // Converts km/h to the m/s that GeoCoordinate.Speed uses: 36 km/h / 3.6 = 10 m/s.
                this.location.Speed = speedInKmh / 3.6;
            }
        }

        public void UpdateSatelliteInformation(List<SatelliteVehicle> svs, bool first, bool last)
        {
            lock (this.sync)
            {
                // Discards any unfinished earlier report.
                if (first)
                {
                    this.pendingSatellites = new List<SatelliteVehicle>();
                }

                this.pendingSatellites.AddRange(svs);

                if (last)
                {
                    // A report covers one system (GPGSV, GLGSV): it replaces that system's satellites,
                    // and an empty report replaces them all.
                    this.satellitesInView.RemoveAll(sv => this.pendingSatellites.Count == 0 || this.pendingSatellites.Exists(p => p.System == sv.System));
                    // Example: with 3 GPS and 2 GLONASS satellites stored, a GPS report of 4
                    // satellites removes the 3 GPS entries and adds 4, which leaves 6.
                    this.satellitesInView.AddRange(this.pendingSatellites);
                    // Fresh list, so the next report starts empty even if its first part is not
                    // marked first.
                    this.pendingSatellites = new List<SatelliteVehicle>();
                }
            }
        }

        public void UpdateUsedSatellites(int[] ids)
        {
            lock (this.sync)
            {
                // Cloned, so later writes to the caller's array do not change the stored PRNs.
                this.usedSatellites = (int[])ids.Clone();
            }
        }
    }
}

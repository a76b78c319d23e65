// Stands in for GeoCoordinate of the .NET Framework's System.Device assembly, which Mono does not have.

namespace System.Device.Location
{
    /// <summary>
    /// A position with altitude (m), course (degrees) and speed (m/s). NaN marks an unknown value.
    /// </summary>
    public class GeoCoordinate
    {
        public GeoCoordinate()
        {
            this.Latitude = double.NaN;
            this.Longitude = double.NaN;
            this.Altitude = double.NaN;
            this.Course = double.NaN;
            this.Speed = double.NaN;
        }

        public GeoCoordinate(double latitude, double longitude, double altitude, double course, double speed)
        {
            this.Latitude = latitude;
            this.Longitude = longitude;
            this.Altitude = altitude;
            this.Course = course;
            this.Speed = speed;
        }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public double Altitude { get; set; }

        public double Course { get; set; }

        public double Speed { get; set; }
    }
}

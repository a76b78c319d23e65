using System.Collections.Generic;
using NmeaParser.Nmea;

namespace GNSS
{
    public interface ISatelliteView
    {
        /// <summary>
        /// Replaces all rows with the given satellites; a PRN in usedSatellites is marked as used in the fix.
        /// </summary>
        void ShowSatellites(List<SatelliteVehicle> satellites, int[] usedSatellites);
    }
}

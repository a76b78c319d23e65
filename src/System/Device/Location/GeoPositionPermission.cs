/*
 * Public permission state for location access: unknown, granted or denied.
 */
namespace System.Device.Location
{
    public enum GeoPositionPermission
    {
        Unknown = 0,
        Granted = 1,
        Denied = 2,
    }
}

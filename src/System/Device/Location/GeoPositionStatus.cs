/*
 * Public status values that a position watcher reports, from ready to disabled.
 */
namespace System.Device.Location
{
    public enum GeoPositionStatus
    {
        Ready = 0,
        Initializing = 1,
        NoData = 2,
        Disabled = 3,
    }
}

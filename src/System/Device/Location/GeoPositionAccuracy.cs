/*
 * Public accuracy levels a caller can request: default or high.
 */
namespace System.Device.Location
{
    public enum GeoPositionAccuracy
    {
        Default = 0,
        High = 1,
    }
}

/*
 * Contract for turning a coordinate into a civic address, either directly or through a completion
 * event.
 */
using System;

namespace System.Device.Location
{
    public interface ICivicAddressResolver
    {
        CivicAddress ResolveAddress(GeoCoordinate coordinate);

        void ResolveAddressAsync(GeoCoordinate coordinate);

        event EventHandler<ResolveAddressCompletedEventArgs> ResolveAddressCompleted;
    }
}

/*
 * COM interop view of a latitude and longitude report that extends the base location report. Each
 * method is marked PreserveSig, so it returns the native HRESULT as an int and delivers its value
 * through the out parameter instead of throwing on failure.
 */
#pragma warning disable 108

using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;

namespace System.Device.Location.Internal
{
    // Defines the ILatLongReport COM interface from the Windows Location Platform.
    // https://msdn.microsoft.com/en-us/library/windows/desktop/dd318003(v=vs.85).aspx

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("7FED806D-0EF8-4F07-80AC-36A0BEAE3134")]
    internal interface ILatLongReport : ILocationReport
    {
        /// <summary>
        /// The three base methods are declared again, in the base order and before the new ones,
        /// because a COM interface in .NET must list its inherited methods itself for the vtable
        /// slots to line up.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        new int GetSensorID(ref Guid sensorId);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        new int GetTimestamp(out SYSTEMTIME timestamp);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        new int GetValue([In]ref PROPERTYKEY propertyKey, [Out] PROPVARIANT value);

        // ILatLongReport properties (code assumes all these properties are available)
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GetLatitude(out double latitude);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GetLongitude(out double longitude);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GetErrorRadius(out double errorRadius);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GetAltitude(out double altitude);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GetAltitudeError(out double altitudeError);
    }
}

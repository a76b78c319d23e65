/*
 * Base COM report interface that gives the sensor ID, the report timestamp as a SYSTEMTIME, and
 * any property by key as a PROPVARIANT. The method order must match the native interface, and
 * ILatLongReport repeats these three methods in the same order.
 */
#pragma warning disable 1591

using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;

namespace System.Device.Location.Internal
{
    // Defines the ILocationReport COM interface from the Windows Location Platform.
    // https://msdn.microsoft.com/en-us/library/windows/desktop/dd318003(v=vs.85).aspx

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("C8B7F7EE-75D0-4DB9-B62D-7A0F369CA456")]
    internal interface ILocationReport
    {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GetSensorID(ref Guid sensorId);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GetTimestamp(out SYSTEMTIME timestamp);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GetValue([In]ref PROPERTYKEY propertyKey, [Out] PROPVARIANT value);
    }
}

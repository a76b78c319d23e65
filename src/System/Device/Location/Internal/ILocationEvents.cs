/*
 * Callback interface that the location platform calls with new reports and status changes for a
 * report type. Its methods lack PreserveSig, so an exception thrown by a managed implementation
 * reaches the native caller as a failure HRESULT.
 */
#pragma warning disable 1591

using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace System.Device.Location.Internal
{
    // Defines the ILocationEvents COM interface from the Windows Location Platform.
    // https://msdn.microsoft.com/en-us/library/windows/desktop/dd318003(v=vs.85).aspx

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("CAE02BBF-798B-4508-A207-35A7906DC73D")]
    internal interface ILocationEvents
    {
        void OnPositionChanged([In]ref Guid reportType,
                               [MarshalAs(UnmanagedType.Interface)] ILocationReport locationReport);

        void OnPositionStatusChanged([In]ref Guid reportType, [In] ReportStatus newStatus);
    }
}

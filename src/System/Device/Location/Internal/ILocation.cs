/*
 * COM interop declarations for the location object: the report status and accuracy enums, and the
 * ILocation interface used to register for reports, read them, query or set their interval and
 * accuracy, and request permission. Every method takes the report type as a GUID by reference.
 * Because of PreserveSig, each returns its HRESULT as an int, so callers must check the result
 * themselves.
 */
#pragma warning disable 1591

using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;

namespace System.Device.Location.Internal
{
    /// <summary>
    /// Marshalled as its underlying int, so each value must keep the number the native API uses.
    /// </summary>
    internal enum ReportStatus
    {
        NotSupported = 0,
        Error = 1,
        AccessDenied = 2,
        Initializing = 3,
        Running = 4,
    }

    /// <summary>
    /// Also marshalled as an int, so 0 and 1 must stay as they are.
    /// </summary>
    internal enum DesiredAccuracy
    {
        DefaultAccuracy = 0,
        HighAccuracy = 1,
    }

    // Defines the ILocation COM interface from the Windows Location Platform.
    // https://msdn.microsoft.com/en-us/library/windows/desktop/dd318003(v=vs.85).aspx

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("AB2ECE69-56D9-4F28-B525-DE1B0EE44237")]
    internal interface ILocation
    {
        /// <summary>
        /// pEvents is passed as a COM interface, and the platform calls it back with reports of the
        /// given type.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int RegisterForReport([In, MarshalAs(UnmanagedType.Interface)] ILocationEvents pEvents,
                              [In]ref Guid reportType,
                              [In] uint dwMinReportInterval);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        int UnregisterForReport([In]ref Guid reportType);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GetReport([In]ref Guid reportType,
                      [MarshalAs(UnmanagedType.Interface)] out ILocationReport locationReport);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GetReportStatus([In]ref Guid reportType, ref ReportStatus reportStatus);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GetReportInterval([In]ref Guid reportType, ref uint reportInterval);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        int SetReportInterval([In]ref Guid reportType, [In] uint milliseconds);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GetDesiredAccuracy([In]ref Guid reportType, ref DesiredAccuracy desiredAccuracy);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        int SetDesiredAccuracy([In]ref Guid reportType, [In] DesiredAccuracy desiredAccuracy);

        /// <summary>
        /// pReportTypes refers to the first of count GUIDs, and fModal is a native BOOL passed as
        /// an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int RequestPermissions([In] IntPtr hParent, [In]ref Guid pReportTypes, [In] uint count, [In] int fModal);
    }
}

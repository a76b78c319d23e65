/*
 * Sequential layout of eight 16-bit fields, 16 bytes with 2-byte packing, so the struct matches
 * the native SYSTEMTIME that GetTimestamp fills in; the field order must not change.
 */
using System.Runtime.InteropServices;

namespace System.Device.Location.Internal
{
    // Defines the SYSTEMTIME structure from the Windows Location Platform.
    // https://msdn.microsoft.com/en-us/library/windows/desktop/ms724950(v=vs.85).aspx

    [StructLayout(LayoutKind.Sequential, Pack = 2)]
    internal struct SYSTEMTIME
    {
        public ushort wYear;
        public ushort wMonth;
        public ushort wDayOfWeek;
        public ushort wDay;
        public ushort wHour;
        public ushort wMinute;
        public ushort wSecond;
        public ushort wMilliseconds;
    }
}

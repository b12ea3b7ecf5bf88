/*
 * Sequential layout keeps the eight 16-bit fields in declaration order. That lets the struct be
 * handed to native time calls that expect the Windows SYSTEMTIME layout, field for field.
 */
using System.Runtime.InteropServices;

namespace Telvenor.CeOrtak
{
    /// <summary>
    /// Windows SYSTEMTIME yapısı (AlpConvert.WinCESetSystemTime).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SYSTEMTIME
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

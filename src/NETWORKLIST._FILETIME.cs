/*
 * Two 32-bit halves; combine them as ((ulong)dwHighDateTime << 32) | dwLowDateTime.
 */
namespace NETWORKLIST
{
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, Pack=4), ComVisible(true)]
    public struct _FILETIME
    {
        public uint dwLowDateTime;
        public uint dwHighDateTime;
    }
}

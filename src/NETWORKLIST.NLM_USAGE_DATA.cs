/*
 * A usage figure plus a time, 12 bytes under sequential layout with Pack=4.
 */
namespace NETWORKLIST
{
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, Pack=4), ComVisible(true)]
    public struct NLM_USAGE_DATA
    {
        public uint UsageInMegabytes;
        public _FILETIME LastSyncTime;
    }
}

/*
 * Sequential layout with Pack=4: a 256-element inline ushort array (512 bytes), then three 4-byte
 * fields, 524 bytes in all.
 */
namespace NETWORKLIST
{
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, Pack=4), ComVisible(true)]
    public struct NLM_SIMULATED_PROFILE_INFO
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x100)]
        public ushort[] ProfileName;
        public NLM_CONNECTION_COST cost;
        public uint UsageInMegabytes;
        public uint DataLimitInMegabytes;
    }
}

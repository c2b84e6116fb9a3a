/*
 * Fixed 128-byte (0x80) inline buffer of address bytes, with no padding.
 */
namespace NETWORKLIST
{
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, Pack=1), ComVisible(true)]
    public struct NLM_SOCKADDR
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst=0x80)]
        public byte[] data;
    }
}

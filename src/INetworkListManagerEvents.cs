/*
 * Declares a vtable-bound callback interface with one slot, which reports overall connectivity as
 * NLM_CONNECTIVITY bits, with no network or connection GUID.
 */
namespace NETWORKLIST
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("DCB00001-570F-4A9B-8D69-199FDBA5723B"), TypeLibType(TypeLibTypeFlags.FOleAutomation), ComVisible(true)]
    public interface INetworkListManagerEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ConnectivityChanged([In] NLM_CONNECTIVITY newConnectivity);
    }
}

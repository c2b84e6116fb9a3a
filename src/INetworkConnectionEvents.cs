/*
 * Declares a vtable-bound callback interface that reports connectivity and property changes for
 * each connection GUID.
 */
namespace NETWORKLIST
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("DCB00007-570F-4A9B-8D69-199FDBA5723B"), TypeLibType(TypeLibTypeFlags.FOleAutomation), ComVisible(true)]
    public interface INetworkConnectionEvents
    {
        /// <summary>
        /// newConnectivity is a bit combination; for example, 0x40 | 0x2 = 0x42 means IPv4 internet
        /// plus IPv6 no traffic.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void NetworkConnectionConnectivityChanged([In] Guid connectionId, [In] NLM_CONNECTIVITY newConnectivity);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void NetworkConnectionPropertyChanged([In] Guid connectionId, [In] NLM_CONNECTION_PROPERTY_CHANGE Flags);
    }
}

/*
 * Declares the top-level network list manager. Through it, callers get enumerators, or single
 * networks and connections by GUID, read overall connectivity, and set or clear a simulated cost
 * profile. Each call runs natively, and a failing HRESULT is thrown as an exception.
 */
namespace NETWORKLIST
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Dual interface: calls go through the vtable, so the order of declarations must match the
    /// native layout, and members must keep their own DispIds.
    /// </summary>
    [ComImport, Guid("DCB00000-570F-4A9B-8D69-199FDBA5723B"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), ComVisible(true)]
    public interface INetworkListManager
    {
        /// <summary>
        /// Flags filters what the enumerator returns; NLM_ENUM_NETWORK_ALL is 3, the union of
        /// connected (1) and disconnected (2).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IEnumNetworks GetNetworks([In] NLM_ENUM_NETWORK Flags);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        [return: MarshalAs(UnmanagedType.Interface)]
        INetwork GetNetwork([In] Guid gdNetworkId);

        [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IEnumNetworkConnections GetNetworkConnections();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        INetworkConnection GetNetworkConnection([In] Guid gdNetworkConnectionId);

        /// <summary>
        /// Both bool getters are marshaled as VARIANT_BOOL, because no MarshalAs overrides the COM
        /// default.
        /// </summary>
        [DispId(5)]
        bool IsConnectedToInternet { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] get; }

        [DispId(6)]
        bool IsConnected { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)] get; }

        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        NLM_CONNECTIVITY GetConnectivity();

        /// <summary>
        /// The struct is copied in only, as 524 bytes: 256 ushort values, the cost and two uints.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetSimulatedProfileInfo([In] ref NLM_SIMULATED_PROFILE_INFO pSimulatedInfo);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)]
        void ClearSimulatedProfileInfo();
    }
}

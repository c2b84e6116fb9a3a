/*
 * Binds the native network list manager object to one managed class. Creating it with new
 * activates the native object by its class GUID, and every method, property and event goes to
 * native code. The class implements the INetworkListManager, INetworkCostManager and IPropertyBag
 * methods directly, and its event members cover the five callback interfaces named in
 * ComSourceInterfaces. Callers query connectivity or cost, then subscribe to events to learn of
 * later changes.
 */
namespace NETWORKLIST
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The ComSourceInterfaces string lists five interface names, each followed by \0.
    /// ClassInterface(None) means no class interface is produced, so callers use the listed
    /// interfaces or this class's members. FCanCreate marks the class as creatable.
    /// </summary>
    [ComImport, ComVisible(true), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("NETWORKLIST.INetworkEvents\0NETWORKLIST.INetworkConnectionEvents\0NETWORKLIST.INetworkListManagerEvents\0NETWORKLIST.INetworkCostManagerEvents\0NETWORKLIST.INetworkConnectionCostEvents\0"), Guid("DCB00C01-570F-4A9B-8D69-199FDBA5723B"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class NetworkListManagerClass : INetworkListManager, NetworkListManager, INetworkEvents_Event, INetworkCostManager, IPropertyBag, INetworkConnectionEvents_Event, INetworkListManagerEvents_Event, INetworkCostManagerEvents_Event, INetworkConnectionCostEvents_Event
    {
        /// <summary>
        /// Each member repeats its interface's DispId and marshaling, so calls through the class
        /// and calls through the interface agree.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        public virtual extern IEnumNetworks GetNetworks([In] NLM_ENUM_NETWORK Flags);
        /// <summary>
        /// This GetCost belongs to INetworkCostManager and takes a destination address; its uint
        /// result is a cost bit set.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetCost(out uint pCost, [In] ref NLM_SOCKADDR pDestIPAddr);
        [DispId(7), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern NLM_CONNECTIVITY GetConnectivity();
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)]
        public virtual extern INetwork GetNetwork([In] Guid gdNetworkId);
        /// <summary>
        /// Sends the 524-byte NLM_SIMULATED_PROFILE_INFO to native code, copied in only.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetSimulatedProfileInfo([In] ref NLM_SIMULATED_PROFILE_INFO pSimulatedInfo);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void GetDataPlanStatus(out NLM_DATAPLAN_STATUS pDataPlanStatus, [In] ref NLM_SOCKADDR pDestIPAddr);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)]
        public virtual extern IEnumNetworkConnections GetNetworkConnections();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetDestinationAddresses([In] uint length, [In] ref NLM_SOCKADDR pDestIPAddrList, [In] bool bAppend);
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ClearSimulatedProfileInfo();
        /// <summary>
        /// RemoteRead fills pVar from a VARIANT, and varType is passed through as a raw uint.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void RemoteRead([In, MarshalAs(UnmanagedType.LPWStr)] string pszPropName, [MarshalAs(UnmanagedType.Struct)] out object pVar, [In, MarshalAs(UnmanagedType.Interface)] IErrorLog pErrorLog, [In] uint varType, [In, MarshalAs(UnmanagedType.IUnknown)] object pUnkObj);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Write([In, MarshalAs(UnmanagedType.LPWStr)] string pszPropName, [In, MarshalAs(UnmanagedType.Struct)] ref object pVar);
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        public virtual extern INetworkConnection GetNetworkConnection([In] Guid gdNetworkConnectionId);
        /// <summary>
        /// The getters marshal bool as VARIANT_BOOL, the COM default.
        /// </summary>
        [DispId(5)]
        public virtual extern bool IsConnectedToInternet { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] get; }
        [DispId(6)]
        public virtual extern bool IsConnected { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)] get; }
        /// <summary>
        /// Events of the source interfaces, in ComSourceInterfaces order; the runtime hands each add
        /// and remove to the event provider that the _Event interface names.
        /// </summary>
        public virtual extern event INetworkEvents_NetworkAddedEventHandler NetworkAdded;
        public virtual extern event INetworkEvents_NetworkDeletedEventHandler NetworkDeleted;
        /// <summary>
        /// NetworkConnectivityChanged is keyed by network GUID and
        /// NetworkConnectionConnectivityChanged by connection GUID; both carry NLM_CONNECTIVITY
        /// bits.
        /// </summary>
        public virtual extern event INetworkEvents_NetworkConnectivityChangedEventHandler NetworkConnectivityChanged;
        public virtual extern event INetworkEvents_NetworkPropertyChangedEventHandler NetworkPropertyChanged;
        public virtual extern event INetworkConnectionEvents_NetworkConnectionConnectivityChangedEventHandler NetworkConnectionConnectivityChanged;
        public virtual extern event INetworkConnectionEvents_NetworkConnectionPropertyChangedEventHandler NetworkConnectionPropertyChanged;
        /// <summary>
        /// ConnectivityChanged carries only NLM_CONNECTIVITY bits, with no GUID, unlike the
        /// per-network and per-connection events above it.
        /// </summary>
        public virtual extern event INetworkListManagerEvents_ConnectivityChangedEventHandler ConnectivityChanged;
        /// <summary>
        /// CostChanged and DataPlanStatusChanged identify the destination by NLM_SOCKADDR, while
        /// the two Connection cost events below identify a connection by GUID.
        /// </summary>
        public virtual extern event INetworkCostManagerEvents_CostChangedEventHandler CostChanged;
        public virtual extern event INetworkCostManagerEvents_DataPlanStatusChangedEventHandler DataPlanStatusChanged;
        public virtual extern event INetworkConnectionCostEvents_ConnectionCostChangedEventHandler ConnectionCostChanged;
        public virtual extern event INetworkConnectionCostEvents_ConnectionDataPlanStatusChangedEventHandler ConnectionDataPlanStatusChanged;
    }
}

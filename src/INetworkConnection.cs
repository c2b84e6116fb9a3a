/*
 * Declares the managed view of a native network-connection object. Each call goes to the native
 * implementation through the runtime and has no managed body. Connection-level queries return the
 * enums and GUIDs defined alongside it.
 */
namespace NETWORKLIST
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Dual, dispatch-capable COM interface; members are bound by their DispId values,
    /// so keep each DispId paired with its member when editing.
    /// </summary>
    [ComImport, Guid("DCB00005-570F-4A9B-8D69-199FDBA5723B"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), ComVisible(true)]
    public interface INetworkConnection
    {
        /// <summary>
        /// With no PreserveSig, a failing native HRESULT is thrown as an exception, and the native
        /// out value becomes the managed return value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        INetwork GetNetwork();

        /// <summary>
        /// A bool on a COM interface member with no MarshalAs is marshaled as VARIANT_BOOL.
        /// </summary>
        [DispId(2)]
        bool IsConnectedToInternet { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] get; }

        [DispId(3)]
        bool IsConnected { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] get; }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)]
        NLM_CONNECTIVITY GetConnectivity();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)]
        Guid GetConnectionId();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)]
        Guid GetAdapterId();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)]
        NLM_DOMAIN_TYPE GetDomainType();
    }
}

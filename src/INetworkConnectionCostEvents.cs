/*
 * Declares a vtable-bound callback interface that reports cost and data-plan changes for one
 * connection, identified by its GUID.
 */
namespace NETWORKLIST
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("DCB0000B-570F-4A9B-8D69-199FDBA5723B"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComVisible(true)]
    public interface INetworkConnectionCostEvents
    {
        /// <summary>
        /// newCost arrives as a raw uint; cast it to NLM_CONNECTION_COST to test its bits.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ConnectionCostChanged([In] Guid connectionId, [In] uint newCost);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ConnectionDataPlanStatusChanged([In] Guid connectionId);
    }
}

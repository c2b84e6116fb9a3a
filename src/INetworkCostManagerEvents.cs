/*
 * Declares a vtable-bound callback interface for cost and data-plan changes seen for a destination
 * address.
 */
namespace NETWORKLIST
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("DCB00009-570F-4A9B-8D69-199FDBA5723B"), ComVisible(true)]
    public interface INetworkCostManagerEvents
    {
        /// <summary>
        /// pDestAddr arrives by reference in the 128-byte NLM_SOCKADDR layout; newCost is a raw
        /// cost bit set.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CostChanged([In] uint newCost, [In] ref NLM_SOCKADDR pDestAddr);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void DataPlanStatusChanged([In] ref NLM_SOCKADDR pDestAddr);
    }
}

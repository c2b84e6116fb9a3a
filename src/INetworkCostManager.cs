/*
 * Declares vtable-bound cost queries keyed by a destination address held in a 128-byte
 * NLM_SOCKADDR buffer.
 */
namespace NETWORKLIST
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("DCB00008-570F-4A9B-8D69-199FDBA5723B"), ComVisible(true)]
    public interface INetworkCostManager
    {
        /// <summary>
        /// [In] ref sends the struct to native code only; nothing is copied back into it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetCost(out uint pCost, [In] ref NLM_SOCKADDR pDestIPAddr);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetDataPlanStatus(out NLM_DATAPLAN_STATUS pDataPlanStatus, [In] ref NLM_SOCKADDR pDestIPAddr);
        /// <summary>
        /// length and bAppend pass as given; the bool is marshaled as VARIANT_BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetDestinationAddresses([In] uint length, [In] ref NLM_SOCKADDR pDestIPAddrList, [In] bool bAppend);
    }
}

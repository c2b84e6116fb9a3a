namespace NETWORKLIST
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// IUnknown-only interface: methods bind by vtable position, so their
    /// declared order must not change.
    /// </summary>
    [ComImport, Guid("DCB0000A-570F-4A9B-8D69-199FDBA5723B"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComVisible(true)]
    public interface INetworkConnectionCost
    {
        /// <summary>
        /// pCost holds NLM_CONNECTION_COST bits combined, for example 2 | 0x40000 for a fixed plan
        /// while roaming.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetCost(out uint pCost);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void GetDataPlanStatus(out NLM_DATAPLAN_STATUS pDataPlanStatus);
    }
}

/*
 * Managed handler shape for ConnectionCostChanged; ComVisible(false) keeps it out of COM exports.
 */
namespace NETWORKLIST
{
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void INetworkConnectionCostEvents_ConnectionCostChangedEventHandler([In] Guid connectionId, [In] uint newCost);
}

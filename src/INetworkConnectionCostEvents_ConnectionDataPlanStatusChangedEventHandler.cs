/*
 * Managed handler shape for ConnectionDataPlanStatusChanged, taking only the connection GUID.
 */
namespace NETWORKLIST
{
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void INetworkConnectionCostEvents_ConnectionDataPlanStatusChangedEventHandler([In] Guid connectionId);
}

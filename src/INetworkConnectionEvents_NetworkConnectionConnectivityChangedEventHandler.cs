/*
 * Managed handler shape for NetworkConnectionConnectivityChanged, excluded from COM exports by
 * ComVisible(false).
 */
namespace NETWORKLIST
{
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void INetworkConnectionEvents_NetworkConnectionConnectivityChangedEventHandler([In] Guid connectionId, [In] NLM_CONNECTIVITY newConnectivity);
}

/*
 * Managed handler shape for NetworkConnectivityChanged, receiving the GUID and the connectivity
 * bits.
 */
namespace NETWORKLIST
{
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void INetworkEvents_NetworkConnectivityChangedEventHandler([In] Guid networkId, [In] NLM_CONNECTIVITY newConnectivity);
}

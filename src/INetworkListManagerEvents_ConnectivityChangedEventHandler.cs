/*
 * Managed handler shape for ConnectivityChanged, receiving only the connectivity bits.
 */
namespace NETWORKLIST
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void INetworkListManagerEvents_ConnectivityChangedEventHandler([In] NLM_CONNECTIVITY newConnectivity);
}

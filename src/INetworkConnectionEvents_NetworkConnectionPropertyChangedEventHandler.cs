/*
 * Managed handler shape for NetworkConnectionPropertyChanged, receiving the connection GUID and
 * the change flags.
 */
namespace NETWORKLIST
{
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void INetworkConnectionEvents_NetworkConnectionPropertyChangedEventHandler([In] Guid connectionId, [In] NLM_CONNECTION_PROPERTY_CHANGE Flags);
}

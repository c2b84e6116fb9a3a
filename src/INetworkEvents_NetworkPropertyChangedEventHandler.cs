/*
 * Managed handler shape for NetworkPropertyChanged, receiving the GUID and the change flags.
 */
namespace NETWORKLIST
{
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void INetworkEvents_NetworkPropertyChangedEventHandler([In] Guid networkId, [In] NLM_NETWORK_PROPERTY_CHANGE Flags);
}

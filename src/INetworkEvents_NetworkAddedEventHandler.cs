/*
 * Managed handler shape for NetworkAdded, receiving the new network's GUID.
 */
namespace NETWORKLIST
{
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void INetworkEvents_NetworkAddedEventHandler([In] Guid networkId);
}

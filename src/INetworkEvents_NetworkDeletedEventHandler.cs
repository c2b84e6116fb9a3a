/*
 * Managed handler shape for NetworkDeleted, receiving the removed network's GUID.
 */
namespace NETWORKLIST
{
    using System;
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void INetworkEvents_NetworkDeletedEventHandler([In] Guid networkId);
}

namespace NETWORKLIST
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// .NET events of INetworkEvents; adding a handler makes the runtime create the event
    /// provider named here, which advises a sink at the COM object's connection point.
    /// </summary>
    [ComEventInterface(typeof(INetworkEvents), typeof(INetworkEvents_EventProvider)), ComVisible(false)]
    public interface INetworkEvents_Event
    {
        event INetworkEvents_NetworkAddedEventHandler NetworkAdded;
        event INetworkEvents_NetworkDeletedEventHandler NetworkDeleted;
        event INetworkEvents_NetworkConnectivityChangedEventHandler NetworkConnectivityChanged;
        event INetworkEvents_NetworkPropertyChangedEventHandler NetworkPropertyChanged;
    }
}

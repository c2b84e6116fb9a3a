namespace NETWORKLIST
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// .NET events of INetworkConnectionEvents; adding a handler makes the runtime create the event
    /// provider named here, which advises a sink at the COM object's connection point.
    /// </summary>
    [ComEventInterface(typeof(INetworkConnectionEvents), typeof(INetworkConnectionEvents_EventProvider)), ComVisible(false)]
    public interface INetworkConnectionEvents_Event
    {
        event INetworkConnectionEvents_NetworkConnectionConnectivityChangedEventHandler NetworkConnectionConnectivityChanged;
        event INetworkConnectionEvents_NetworkConnectionPropertyChangedEventHandler NetworkConnectionPropertyChanged;
    }
}

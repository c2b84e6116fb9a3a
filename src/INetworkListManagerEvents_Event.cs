namespace NETWORKLIST
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// .NET events of INetworkListManagerEvents; adding a handler makes the runtime create the event
    /// provider named here, which advises a sink at the COM object's connection point.
    /// </summary>
    [ComEventInterface(typeof(INetworkListManagerEvents), typeof(INetworkListManagerEvents_EventProvider)), ComVisible(false)]
    public interface INetworkListManagerEvents_Event
    {
        event INetworkListManagerEvents_ConnectivityChangedEventHandler ConnectivityChanged;
    }
}

namespace NETWORKLIST
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// .NET events of INetworkConnectionCostEvents; adding a handler makes the runtime create the event
    /// provider named here, which advises a sink at the COM object's connection point.
    /// </summary>
    [ComEventInterface(typeof(INetworkConnectionCostEvents), typeof(INetworkConnectionCostEvents_EventProvider)), ComVisible(false)]
    public interface INetworkConnectionCostEvents_Event
    {
        event INetworkConnectionCostEvents_ConnectionCostChangedEventHandler ConnectionCostChanged;
        event INetworkConnectionCostEvents_ConnectionDataPlanStatusChangedEventHandler ConnectionDataPlanStatusChanged;
    }
}

namespace NETWORKLIST
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// .NET events of INetworkCostManagerEvents; adding a handler makes the runtime create the event
    /// provider named here, which advises a sink at the COM object's connection point.
    /// </summary>
    [ComEventInterface(typeof(INetworkCostManagerEvents), typeof(INetworkCostManagerEvents_EventProvider)), ComVisible(false)]
    public interface INetworkCostManagerEvents_Event
    {
        event INetworkCostManagerEvents_CostChangedEventHandler CostChanged;
        event INetworkCostManagerEvents_DataPlanStatusChangedEventHandler DataPlanStatusChanged;
    }
}

/*
 * Managed handler shape for DataPlanStatusChanged, taking the destination by ref.
 */
namespace NETWORKLIST
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void INetworkCostManagerEvents_DataPlanStatusChangedEventHandler([In] ref NLM_SOCKADDR pDestAddr);
}

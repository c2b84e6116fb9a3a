/*
 * Managed handler shape for CostChanged, taking the struct by ref.
 */
namespace NETWORKLIST
{
    using System.Runtime.InteropServices;

    [ComVisible(false)]
    public delegate void INetworkCostManagerEvents_CostChangedEventHandler([In] uint newCost, [In] ref NLM_SOCKADDR pDestAddr);
}

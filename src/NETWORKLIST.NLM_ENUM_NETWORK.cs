/*
 * Filter values for GetNetworks; ALL (3) equals CONNECTED | DISCONNECTED.
 */
namespace NETWORKLIST
{
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    public enum NLM_ENUM_NETWORK
    {
        NLM_ENUM_NETWORK_CONNECTED = 1,
        NLM_ENUM_NETWORK_DISCONNECTED = 2,
        NLM_ENUM_NETWORK_ALL = 3
    }
}

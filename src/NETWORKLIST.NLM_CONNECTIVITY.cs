/*
 * Connectivity bits grouped by protocol: IPv4 uses 0x1 and 0x10 to 0x40, and IPv6 uses 0x2 and
 * 0x100 to 0x400. Zero means disconnected, so test bits with &, not ==.
 */
namespace NETWORKLIST
{
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    public enum NLM_CONNECTIVITY
    {
        NLM_CONNECTIVITY_DISCONNECTED = 0,
        NLM_CONNECTIVITY_IPV4_NOTRAFFIC = 1,
        NLM_CONNECTIVITY_IPV6_NOTRAFFIC = 2,
        NLM_CONNECTIVITY_IPV4_SUBNET = 0x10,
        NLM_CONNECTIVITY_IPV4_LOCALNETWORK = 0x20,
        NLM_CONNECTIVITY_IPV4_INTERNET = 0x40,
        NLM_CONNECTIVITY_IPV6_SUBNET = 0x100,
        NLM_CONNECTIVITY_IPV6_LOCALNETWORK = 0x200,
        NLM_CONNECTIVITY_IPV6_INTERNET = 0x400
    }
}

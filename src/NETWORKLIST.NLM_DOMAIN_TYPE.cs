/*
 * Three domain states, 0 to 2; default(NLM_DOMAIN_TYPE) is the non-domain value.
 */
namespace NETWORKLIST
{
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    public enum NLM_DOMAIN_TYPE
    {
        NLM_DOMAIN_TYPE_NON_DOMAIN_NETWORK = 0,
        NLM_DOMAIN_TYPE_DOMAIN_NETWORK = 1,
        NLM_DOMAIN_TYPE_DOMAIN_AUTHENTICATED = 2
    }
}

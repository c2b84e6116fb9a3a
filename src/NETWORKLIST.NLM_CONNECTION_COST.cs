/*
 * Values are bits meant to be combined. With no [Flags], 0x40002 (FIXED | ROAMING) prints as a
 * number, so test the bits with &.
 */
namespace NETWORKLIST
{
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    public enum NLM_CONNECTION_COST
    {
        NLM_CONNECTION_COST_UNKNOWN = 0,
        NLM_CONNECTION_COST_UNRESTRICTED = 1,
        NLM_CONNECTION_COST_FIXED = 2,
        NLM_CONNECTION_COST_VARIABLE = 4,
        NLM_CONNECTION_COST_OVERDATALIMIT = 0x10000,
        NLM_CONNECTION_COST_CONGESTED = 0x20000,
        NLM_CONNECTION_COST_ROAMING = 0x40000,
        NLM_CONNECTION_COST_APPROACHINGDATALIMIT = 0x80000
    }
}

/*
 * Change bits for a network that can be combined: a name and a category change together arrive as
 * 0x4 | 0x10 = 0x14.
 */
namespace NETWORKLIST
{
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    public enum NLM_NETWORK_PROPERTY_CHANGE
    {
        NLM_NETWORK_PROPERTY_CHANGE_CONNECTION = 1,
        NLM_NETWORK_PROPERTY_CHANGE_DESCRIPTION = 2,
        NLM_NETWORK_PROPERTY_CHANGE_NAME = 4,
        NLM_NETWORK_PROPERTY_CHANGE_ICON = 8,
        NLM_NETWORK_PROPERTY_CHANGE_CATEGORY_VALUE = 0x10
    }
}

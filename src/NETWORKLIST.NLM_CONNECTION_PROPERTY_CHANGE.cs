/*
 * Holds one defined bit, 1, for an authentication change on a connection.
 */
namespace NETWORKLIST
{
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    public enum NLM_CONNECTION_PROPERTY_CHANGE
    {
        NLM_CONNECTION_PROPERTY_CHANGE_AUTHENTICATION = 1
    }
}

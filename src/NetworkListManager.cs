namespace NETWORKLIST
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Coclass interface: `new NetworkListManager()` creates NetworkListManagerClass. It carries the
    /// GUID of its default interface, INetworkListManager, and joins it with the first source
    /// interface's events.
    /// </summary>
    [ComImport, Guid("DCB00000-570F-4A9B-8D69-199FDBA5723B"), CoClass(typeof(NetworkListManagerClass))]
    public interface NetworkListManager : INetworkListManager, INetworkEvents_Event
    {
    }
}

/*
 * Declares managed views of COM network-list interfaces and pairs each event interface with a sink
 * class and an event provider that turn COM connection-point callbacks into .NET events. A
 * provider wraps an object cast to IConnectionPointContainer. On the first handler added, it finds
 * the connection point for its event interface by that interface's GUID and creates a sink list.
 * Each added handler gets a fresh sink that is advised on its own, keeps its cookie, and forwards
 * only the callback whose delegate it holds. Removing the last sink, or calling Dispose,
 * unadvises, releases the connection point and resets the provider so a later add starts over;
 * add, remove and Dispose lock on the provider instance.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;

namespace NETWORKLIST
{
    /// <summary>
    /// Imported dual interface: calls go through the vtable in declaration order and through
    /// IDispatch by each DispId, so reordering members or changing a DispId breaks calls into the
    /// native object.
    /// </summary>
    [Guid("DCB00002-570F-4A9B-8D69-199FDBA5723B"), ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), ComVisible(true)]
    public interface INetwork
    {
        /// <summary>
        /// InternalCall on a ComImport interface means the runtime supplies the body by forwarding
        /// to the COM object; the returned BSTR is turned into a managed string by the marshaler.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();
        /// <summary>
        /// The new name is marshaled in only, as a BSTR built from the managed string for the call.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        void SetName([In, MarshalAs(UnmanagedType.BStr)] string szNetworkNewName);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDescription();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void SetDescription([In, MarshalAs(UnmanagedType.BStr)] string szDescription);
        /// <summary>
        /// The identifier comes back as a Guid value, which can be compared with the networkId
        /// passed to the INetworkEvents callbacks.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        Guid GetNetworkId();
        [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
        NLM_DOMAIN_TYPE GetDomainType();
        /// <summary>
        /// Returns a separate enumerator over this network's connections; walk it with foreach or
        /// with Next as described on IEnumNetworkConnections.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IEnumNetworkConnections GetNetworkConnections();
        /// <summary>
        /// Each time arrives as two 32-bit halves rather than one 64-bit value; to rebuild one,
        /// shift the high word left by 32 and OR in the low word, so high 1 and low 5 give
        /// 4294967301.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        void GetTimeCreatedAndConnected(out uint pdwLowDateTimeCreated, out uint pdwHighDateTimeCreated, out uint pdwLowDateTimeConnected, out uint pdwHighDateTimeConnected);
        /// <summary>
        /// Read-only property whose getter repeats the DispId, so a late-bound property get and the
        /// vtable getter name the same member.
        /// </summary>
        [DispId(9)]
        bool IsConnectedToInternet { [MethodImpl(MethodImplOptions.InternalCall), DispId(9)] get; }
        [DispId(10)]
        bool IsConnected { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] get; }
        /// <summary>
        /// Returns the connectivity as NLM_CONNECTIVITY, the same type the connectivity-changed
        /// callbacks deliver.
        /// </summary>
        [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
        NLM_CONNECTIVITY GetConnectivity();
        [DispId(12), MethodImpl(MethodImplOptions.InternalCall)]
        NLM_NETWORK_CATEGORY GetCategory();
        /// <summary>
        /// None of these members is marked PreserveSig, so a failing HRESULT from the native
        /// method, for example a refused category change, surfaces as a managed exception.
        /// </summary>
        [DispId(13), MethodImpl(MethodImplOptions.InternalCall)]
        void SetCategory([In] NLM_NETWORK_CATEGORY NewCategory);
    }
    /// <summary>
    /// ClassInterface None exposes only INetworkConnectionEvents to COM, so the connection point
    /// sees just the callback methods; the provider creates one sink per handler and fills one
    /// delegate field on it.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public sealed class INetworkConnectionEvents_SinkHelper : INetworkConnectionEvents
    {
        /// <summary>
        /// Holds the cookie returned by Advise. It stays zero until Advise succeeds and writes the
        /// cookie into it.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Set by the provider when a connectivity handler is added; it stays null on sinks made
        /// for property-change handlers, which then ignore connectivity callbacks.
        /// </summary>
        public INetworkConnectionEvents_NetworkConnectionConnectivityChangedEventHandler m_NetworkConnectionConnectivityChangedDelegate;
        /// <summary>
        /// Set only on sinks made for property-change handlers; null on the others.
        /// </summary>
        public INetworkConnectionEvents_NetworkConnectionPropertyChangedEventHandler m_NetworkConnectionPropertyChangedDelegate;

        /// <summary>
        /// Called through COM when the connection point fires; with no delegate it does nothing,
        /// which keeps sinks made for the other event silent.
        /// </summary>
        public void NetworkConnectionConnectivityChanged(Guid connectionId, NLM_CONNECTIVITY newConnectivity)
        {
            // The check is needed because each sink holds only one of its two delegates and
            // because the provider assigns the delegate only after Advise has already returned.
            if (this.m_NetworkConnectionConnectivityChangedDelegate != null)
            {
                // An exception thrown by the handler leaves this method and reaches the COM caller
                // as a failure HRESULT.
                this.m_NetworkConnectionConnectivityChangedDelegate(connectionId, newConnectivity);
            }
        }

        /// <summary>
        /// Forwards property-change callbacks; Flags is passed through unchanged for the handler to
        /// inspect.
        /// </summary>
        public void NetworkConnectionPropertyChanged(Guid connectionId, NLM_CONNECTION_PROPERTY_CHANGE Flags)
        {
            if (this.m_NetworkConnectionPropertyChangedDelegate != null)
            {
                this.m_NetworkConnectionPropertyChangedDelegate(connectionId, Flags);
            }
        }

        /// <summary>
        /// Internal so only code in this assembly creates sinks; the assignments below repeat the
        /// values the fields would have by default.
        /// </summary>
        internal INetworkConnectionEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_NetworkConnectionConnectivityChangedDelegate = null;
            this.m_NetworkConnectionPropertyChangedDelegate = null;
        }
    }

    /// <summary>
    /// Implements both INetworkConnectionEvents .NET events on top of one COM connection point,
    /// opened lazily by the first add and closed when no sinks remain.
    /// </summary>
    internal sealed class INetworkConnectionEvents_EventProvider : INetworkConnectionEvents_Event, IDisposable
    {
        /// <summary>
        /// Cast once in the constructor and kept for the provider's life; Init uses it again each
        /// time the connection point is reopened, and nothing here releases it.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Sinks currently advised for both events; created by Init and set to null together with
        /// m_ConnectionPoint on the last removal or Dispose.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means no sink is advised, so the next add must call Init before it can Advise.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// The cast throws InvalidCastException here if container does not implement
        /// IConnectionPointContainer, so a wrong container fails at construction rather than at the
        /// first add.
        /// </summary>
        public INetworkConnectionEvents_EventProvider(Object container)
        {
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
        }

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint point;
            // The IID comes from the Guid attribute on the event interface, so that attribute must
            // match the native event interface or the lookup fails.
            Guid riid = typeof(INetworkConnectionEvents).GUID;
            // If FindConnectionPoint throws, the fields below are not assigned and the provider
            // stays closed; the add that called Init then fails with the same exception.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out point);
            this.m_ConnectionPoint = point;
            // Each open and close cycle starts with a fresh empty list.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Custom accessors replace the compiler-made delegate field: every += and -= on this event
        /// is turned into COM Advise and Unadvise calls below.
        /// </summary>
        public event INetworkConnectionEvents_NetworkConnectionConnectivityChangedEventHandler NetworkConnectionConnectivityChanged
        {
            add
            {
                // Locking on the provider keeps adds, removes and Dispose from interleaving on the
                // list and the connection point; any other code that locks on this provider also
                // waits here.
                lock (this)
                {
                    // Lazily opens the connection point on the first add, or on the first add
                    // after the point was released.
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    // A new sink is made even if this delegate is already subscribed, so adding
                    // the same handler twice advises twice and the handler runs twice per
                    // callback.
                    INetworkConnectionEvents_SinkHelper sinkHelper = new INetworkConnectionEvents_SinkHelper();
                    // Each subscription gets its own sink and its own Advise call, so one COM
                    // connection exists per delegate added, not one per provider.
                    // The cookie from Advise is the only handle Unadvise accepts later, so it is
                    // stored on the sink that owns the subscription.
                    this.m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                    // Assigned only after Advise returns, so a callback arriving in between finds
                    // a null delegate and is dropped. If Advise throws, this line and the list add
                    // never run and nothing is kept.
                    sinkHelper.m_NetworkConnectionConnectivityChangedDelegate = value;
                    // Listing the sink is what lets remove find its cookie later and lets Dispose
                    // unadvise it.
                    this.m_aEventSinkHelpers.Add(sinkHelper);
                }
            }
            remove
            {
                lock (this)
                {
                    // A null list means nothing is advised, either before the first add or after
                    // the last removal, so the remove does nothing.
                    if (this.m_aEventSinkHelpers != null)
                    {
                        // count is read once before any removal; the loop exits right after a
                        // RemoveAt, so the stale count is never used to index the shrunken list.
                        int count = this.m_aEventSinkHelpers.Count;
                        int index = 0;
                        if (0 < count)
                        {
                            // Linear scan from index 0, so with several sinks for an equal
                            // delegate the earliest added is removed first and one remove undoes
                            // one add.
                            while (true)
                            {
                                INetworkConnectionEvents_SinkHelper helper = (INetworkConnectionEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                                // Delegate.Equals compares target and method, so a new delegate
                                // built from the same instance method matches; sinks made for the
                                // property-change event hold null here and are skipped.
                                if ((helper.m_NetworkConnectionConnectivityChangedDelegate != null) && helper.m_NetworkConnectionConnectivityChangedDelegate.Equals(value))
                                {
                                    this.m_aEventSinkHelpers.RemoveAt(index);
                                    // The cookie stored at add time identifies this sink's
                                    // connection, so only this one subscription stops receiving
                                    // callbacks.
                                    this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                    // count is the size before RemoveAt, so count <= 1 means the
                                    // list is now empty: with count 3 and a match at index 1 the
                                    // point stays open with 2 sinks, with count 1 it is released.
                                    // Sinks of both events count, so the point stays open while
                                    // either event has a handler.
                                    if (count <= 1)
                                    {
                                        // Drops the wrapper's reference to the native connection
                                        // point now instead of at garbage collection; nulling both
                                        // fields makes the next add run Init again.
                                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                        this.m_ConnectionPoint = null;
                                        this.m_aEventSinkHelpers = null;
                                    }
                                    break;
                                }
                                index++;
                                // If value was never added, index reaches count without a match
                                // and the remove ends with no effect and no error.
                                if (index >= count)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same subscribe and unsubscribe pattern as the connectivity event; sinks made here hold
        /// only the property-change delegate, and they share the list and connection point with the
        /// connectivity sinks.
        /// </summary>
        public event INetworkConnectionEvents_NetworkConnectionPropertyChangedEventHandler NetworkConnectionPropertyChanged
        {
            add
            {
                lock (this)
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    INetworkConnectionEvents_SinkHelper sinkHelper = new INetworkConnectionEvents_SinkHelper();
                    // Each property-change handler also gets its own Advise call and cookie.
                    this.m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                    // Set after Advise, so a callback arriving before this line is ignored by the
                    // sink's null check.
                    sinkHelper.m_NetworkConnectionPropertyChangedDelegate = value;
                    this.m_aEventSinkHelpers.Add(sinkHelper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        int index = 0;
                        if (0 < count)
                        {
                            while (true)
                            {
                                INetworkConnectionEvents_SinkHelper helper = (INetworkConnectionEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                                // Only sinks holding a property-change delegate can match;
                                // connectivity sinks have null in this field.
                                if ((helper.m_NetworkConnectionPropertyChangedDelegate != null) && helper.m_NetworkConnectionPropertyChangedDelegate.Equals(value))
                                {
                                    this.m_aEventSinkHelpers.RemoveAt(index);
                                    this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                    // As in the connectivity remove, the point closes only when
                                    // the list held a single sink of either event before this
                                    // removal.
                                    if (count <= 1)
                                    {
                                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                        this.m_ConnectionPoint = null;
                                        this.m_aEventSinkHelpers = null;
                                    }
                                    break;
                                }
                                index++;
                                if (index >= count)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unadvises every sink that is still attached and releases the connection point, as the
        /// removal of the last handler does.
        /// </summary>
        public void Dispose()
        {
            // Same lock as the accessors, so Dispose cannot run while a handler is being added or
            // removed.
            lock (this)
            {
                // Already closed or never opened: there is nothing to unadvise, so a second
                // Dispose does no COM work.
                if (this.m_ConnectionPoint != null)
                {
                    // Unadvises each remaining sink of either event with its own cookie; the list
                    // itself is simply dropped below.
                    foreach (INetworkConnectionEvents_SinkHelper helper in this.m_aEventSinkHelpers)
                    {
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    // ReleaseComObject decrements the wrapper's reference count, and at zero the
                    // runtime releases its native reference right away.
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    // After Dispose the provider can still be used: a later add finds null and
                    // runs Init again, reusing the stored container.
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Sink for INetworkEvents with four callbacks; the provider fills one delegate per sink, so on
    /// any given sink three of the four methods do nothing.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(true)]
    public sealed class INetworkEvents_SinkHelper : INetworkEvents
    {
        /// <summary>
        /// Cookie from Advise; zero until the provider's Advise call writes it, then passed to
        /// Unadvise on removal or Dispose.
        /// </summary>
        public int m_dwCookie;
        public INetworkEvents_NetworkAddedEventHandler m_NetworkAddedDelegate;
        public INetworkEvents_NetworkDeletedEventHandler m_NetworkDeletedDelegate;
        public INetworkEvents_NetworkConnectivityChangedEventHandler m_NetworkConnectivityChangedDelegate;
        public INetworkEvents_NetworkPropertyChangedEventHandler m_NetworkPropertyChangedDelegate;

        /// <summary>
        /// Forwards the id of an added network; sinks made for other events ignore it.
        /// </summary>
        public void NetworkAdded(Guid networkId)
        {
            if (this.m_NetworkAddedDelegate != null)
            {
                this.m_NetworkAddedDelegate(networkId);
            }
        }

        /// <summary>
        /// Forwards the id of a deleted network when this sink was made for NetworkDeleted.
        /// </summary>
        public void NetworkDeleted(Guid networkId)
        {
            if (this.m_NetworkDeletedDelegate != null)
            {
                this.m_NetworkDeletedDelegate(networkId);
            }
        }

        /// <summary>
        /// Forwards the network id with its new connectivity value.
        /// </summary>
        public void NetworkConnectivityChanged(Guid networkId, NLM_CONNECTIVITY newConnectivity)
        {
            if (this.m_NetworkConnectivityChangedDelegate != null)
            {
                this.m_NetworkConnectivityChangedDelegate(networkId, newConnectivity);
            }
        }

        /// <summary>
        /// Forwards the network id with the change flags unchanged.
        /// </summary>
        public void NetworkPropertyChanged(Guid networkId, NLM_NETWORK_PROPERTY_CHANGE Flags)
        {
            if (this.m_NetworkPropertyChangedDelegate != null)
            {
                this.m_NetworkPropertyChangedDelegate(networkId, Flags);
            }
        }

        internal INetworkEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_NetworkAddedDelegate = null;
            this.m_NetworkDeletedDelegate = null;
            this.m_NetworkConnectivityChangedDelegate = null;
            this.m_NetworkPropertyChangedDelegate = null;
        }
    }

    /// <summary>
    /// INetworkEvents provider: four events over one connection point and one shared sink list,
    /// with the same lazy open, one sink per handler and close on last removal as the connection
    /// events provider.
    /// </summary>
    internal sealed class INetworkEvents_EventProvider : INetworkEvents_Event, IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds sinks for all four events; the point is released only when the total across all of
        /// them reaches zero.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// The cast throws at construction if container is not an IConnectionPointContainer.
        /// </summary>
        public INetworkEvents_EventProvider(Object container)
        {
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
        }

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint point;
            // Looks up the connection point for INetworkEvents by the Guid attribute on that
            // interface.
            Guid riid = typeof(INetworkEvents).GUID;
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out point);
            this.m_ConnectionPoint = point;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// += advises a new sink holding only the network-added delegate, and -= unadvises the
        /// first sink whose delegate equals the one removed.
        /// </summary>
        public event INetworkEvents_NetworkAddedEventHandler NetworkAdded
        {
            add
            {
                lock (this)
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    INetworkEvents_SinkHelper sinkHelper = new INetworkEvents_SinkHelper();
                    // Cookie is written straight into the sink so remove can find it through the
                    // list.
                    this.m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                    sinkHelper.m_NetworkAddedDelegate = value;
                    this.m_aEventSinkHelpers.Add(sinkHelper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        // Size before removal, used below to tell whether this removal empties the
                        // list.
                        int count = this.m_aEventSinkHelpers.Count;
                        int index = 0;
                        if (0 < count)
                        {
                            while (true)
                            {
                                INetworkEvents_SinkHelper helper = (INetworkEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                                // Sinks for the other three events hold null here and are skipped.
                                if ((helper.m_NetworkAddedDelegate != null) && helper.m_NetworkAddedDelegate.Equals(value))
                                {
                                    this.m_aEventSinkHelpers.RemoveAt(index);
                                    this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                    // With one NetworkAdded and one NetworkDeleted handler,
                                    // removing the first sees count 2 and keeps the point open for
                                    // the second.
                                    if (count <= 1)
                                    {
                                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                        this.m_ConnectionPoint = null;
                                        this.m_aEventSinkHelpers = null;
                                    }
                                    break;
                                }
                                index++;
                                if (index >= count)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Connectivity-change subscription, built the same way as NetworkAdded.
        /// </summary>
        public event INetworkEvents_NetworkConnectivityChangedEventHandler NetworkConnectivityChanged
        {
            add
            {
                lock (this)
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    INetworkEvents_SinkHelper sinkHelper = new INetworkEvents_SinkHelper();
                    // Each handler gets its own sink and Advise call.
                    this.m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                    sinkHelper.m_NetworkConnectivityChangedDelegate = value;
                    this.m_aEventSinkHelpers.Add(sinkHelper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        int index = 0;
                        if (0 < count)
                        {
                            while (true)
                            {
                                INetworkEvents_SinkHelper helper = (INetworkEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                                // Matches only sinks created by this event's add accessor.
                                if ((helper.m_NetworkConnectivityChangedDelegate != null) && helper.m_NetworkConnectivityChangedDelegate.Equals(value))
                                {
                                    this.m_aEventSinkHelpers.RemoveAt(index);
                                    this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                    if (count <= 1)
                                    {
                                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                        this.m_ConnectionPoint = null;
                                        this.m_aEventSinkHelpers = null;
                                    }
                                    break;
                                }
                                index++;
                                if (index >= count)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Network-deleted subscription, built the same way as NetworkAdded.
        /// </summary>
        public event INetworkEvents_NetworkDeletedEventHandler NetworkDeleted
        {
            add
            {
                lock (this)
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    INetworkEvents_SinkHelper sinkHelper = new INetworkEvents_SinkHelper();
                    // Separate connection per handler, identified by its own cookie.
                    this.m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                    sinkHelper.m_NetworkDeletedDelegate = value;
                    this.m_aEventSinkHelpers.Add(sinkHelper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        int index = 0;
                        if (0 < count)
                        {
                            while (true)
                            {
                                INetworkEvents_SinkHelper helper = (INetworkEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                                // Matches the first deleted-network sink whose delegate equals
                                // value.
                                if ((helper.m_NetworkDeletedDelegate != null) && helper.m_NetworkDeletedDelegate.Equals(value))
                                {
                                    this.m_aEventSinkHelpers.RemoveAt(index);
                                    this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                    if (count <= 1)
                                    {
                                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                        this.m_ConnectionPoint = null;
                                        this.m_aEventSinkHelpers = null;
                                    }
                                    break;
                                }
                                index++;
                                if (index >= count)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Property-change subscription, built the same way as NetworkAdded.
        /// </summary>
        public event INetworkEvents_NetworkPropertyChangedEventHandler NetworkPropertyChanged
        {
            add
            {
                lock (this)
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    INetworkEvents_SinkHelper sinkHelper = new INetworkEvents_SinkHelper();
                    // The delegate is assigned after this call, so early callbacks are dropped by
                    // the sink.
                    this.m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                    sinkHelper.m_NetworkPropertyChangedDelegate = value;
                    this.m_aEventSinkHelpers.Add(sinkHelper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        int index = 0;
                        if (0 < count)
                        {
                            while (true)
                            {
                                INetworkEvents_SinkHelper helper = (INetworkEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                                // Sinks for the other events hold null here and never match.
                                if ((helper.m_NetworkPropertyChangedDelegate != null) && helper.m_NetworkPropertyChangedDelegate.Equals(value))
                                {
                                    this.m_aEventSinkHelpers.RemoveAt(index);
                                    this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                    // Closes the shared point only when this was the last sink of
                                    // any of the four events.
                                    if (count <= 1)
                                    {
                                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                        this.m_ConnectionPoint = null;
                                        this.m_aEventSinkHelpers = null;
                                    }
                                    break;
                                }
                                index++;
                                if (index >= count)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unadvises every sink that is still attached and releases the connection point, as the
        /// removal of the last handler does.
        /// </summary>
        public void Dispose()
        {
            // Serialized with the four add and remove accessors through the same lock.
            lock (this)
            {
                if (this.m_ConnectionPoint != null)
                {
                    // Unadvises the remaining sinks of all four events in list order.
                    foreach (INetworkEvents_SinkHelper helper in this.m_aEventSinkHelpers)
                    {
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    // The container reference in m_ConnectionPointContainer is not released here
                    // and stays usable for a later Init.
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Sink for per-connection cost events; the provider fills one of its two delegates per sink.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(true)]
    public sealed class INetworkConnectionCostEvents_SinkHelper : INetworkConnectionCostEvents
    {
        /// <summary>
        /// Cookie written by the provider's Advise call and used for Unadvise.
        /// </summary>
        public int m_dwCookie;
        public INetworkConnectionCostEvents_ConnectionCostChangedEventHandler m_ConnectionCostChangedDelegate;
        public INetworkConnectionCostEvents_ConnectionDataPlanStatusChangedEventHandler m_ConnectionDataPlanStatusChangedDelegate;

        /// <summary>
        /// newCost may be a bit combination, so handlers should test bits rather than compare the
        /// whole value.
        /// </summary>
        public void ConnectionCostChanged(Guid connectionId, uint newCost)
        {
            if (this.m_ConnectionCostChangedDelegate != null)
            {
                this.m_ConnectionCostChangedDelegate(connectionId, newCost);
            }
        }

        /// <summary>
        /// Forwards only the connection id; the handler must query for the new data plan status
        /// itself.
        /// </summary>
        public void ConnectionDataPlanStatusChanged(Guid connectionId)
        {
            if (this.m_ConnectionDataPlanStatusChangedDelegate != null)
            {
                this.m_ConnectionDataPlanStatusChangedDelegate(connectionId);
            }
        }

        internal INetworkConnectionCostEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ConnectionCostChangedDelegate = null;
            this.m_ConnectionDataPlanStatusChangedDelegate = null;
        }
    }

    /// <summary>
    /// Provider for the two connection cost events, following the same open, advise, remove and
    /// release rules as the other providers.
    /// </summary>
    internal sealed class INetworkConnectionCostEvents_EventProvider : INetworkConnectionCostEvents_Event, IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Shared by both cost events; null whenever the connection point is closed.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// The cast throws at construction if container is not an IConnectionPointContainer.
        /// </summary>
        public INetworkConnectionCostEvents_EventProvider(Object container)
        {
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
        }

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint point;
            // IID taken from the Guid attribute on INetworkConnectionCostEvents.
            Guid riid = typeof(INetworkConnectionCostEvents).GUID;
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out point);
            this.m_ConnectionPoint = point;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// += advises a new sink holding only the cost-changed delegate; -= undoes one matching
        /// add.
        /// </summary>
        public event INetworkConnectionCostEvents_ConnectionCostChangedEventHandler ConnectionCostChanged
        {
            add
            {
                lock (this)
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    INetworkConnectionCostEvents_SinkHelper sinkHelper = new INetworkConnectionCostEvents_SinkHelper();
                    // Advise writes the cookie before the delegate is assigned below.
                    this.m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                    sinkHelper.m_ConnectionCostChangedDelegate = value;
                    this.m_aEventSinkHelpers.Add(sinkHelper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        int index = 0;
                        if (0 < count)
                        {
                            while (true)
                            {
                                INetworkConnectionCostEvents_SinkHelper helper = (INetworkConnectionCostEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                                // Data plan sinks hold null in this field and never match a
                                // cost-changed removal.
                                if ((helper.m_ConnectionCostChangedDelegate != null) && helper.m_ConnectionCostChangedDelegate.Equals(value))
                                {
                                    this.m_aEventSinkHelpers.RemoveAt(index);
                                    this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                    // count is the size before RemoveAt, so the point is released
                                    // only when this removal empties the shared list.
                                    if (count <= 1)
                                    {
                                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                        this.m_ConnectionPoint = null;
                                        this.m_aEventSinkHelpers = null;
                                    }
                                    break;
                                }
                                index++;
                                if (index >= count)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Data plan subscription, built the same way as ConnectionCostChanged.
        /// </summary>
        public event INetworkConnectionCostEvents_ConnectionDataPlanStatusChangedEventHandler ConnectionDataPlanStatusChanged
        {
            add
            {
                lock (this)
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    INetworkConnectionCostEvents_SinkHelper sinkHelper = new INetworkConnectionCostEvents_SinkHelper();
                    // One Advise per handler, even for a repeated delegate.
                    this.m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                    sinkHelper.m_ConnectionDataPlanStatusChangedDelegate = value;
                    this.m_aEventSinkHelpers.Add(sinkHelper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        int index = 0;
                        if (0 < count)
                        {
                            while (true)
                            {
                                INetworkConnectionCostEvents_SinkHelper helper = (INetworkConnectionCostEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                                // Only sinks created by this event's add accessor can match.
                                if ((helper.m_ConnectionDataPlanStatusChangedDelegate != null) && helper.m_ConnectionDataPlanStatusChangedDelegate.Equals(value))
                                {
                                    this.m_aEventSinkHelpers.RemoveAt(index);
                                    this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                    if (count <= 1)
                                    {
                                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                        this.m_ConnectionPoint = null;
                                        this.m_aEventSinkHelpers = null;
                                    }
                                    break;
                                }
                                index++;
                                if (index >= count)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unadvises every sink that is still attached and releases the connection point, as the
        /// removal of the last handler does.
        /// </summary>
        public void Dispose()
        {
            // Same lock as the accessors.
            lock (this)
            {
                if (this.m_ConnectionPoint != null)
                {
                    // Unadvises remaining sinks of both cost events before releasing the point.
                    foreach (INetworkConnectionCostEvents_SinkHelper helper in this.m_aEventSinkHelpers)
                    {
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Sink for machine-wide connectivity changes; the interface has a single method.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(true)]
    public sealed class INetworkListManagerEvents_SinkHelper : INetworkListManagerEvents
    {
        /// <summary>
        /// Cookie written by Advise and used for Unadvise on removal or Dispose.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// The only delegate this sink carries, set after Advise by the provider.
        /// </summary>
        public INetworkListManagerEvents_ConnectivityChangedEventHandler m_ConnectivityChangedDelegate;

        /// <summary>
        /// Carries only the new connectivity value, with no network or connection id.
        /// </summary>
        public void ConnectivityChanged(NLM_CONNECTIVITY newConnectivity)
        {
            if (this.m_ConnectivityChangedDelegate != null)
            {
                // An exception thrown by the handler reaches the COM caller as a failure HRESULT.
                this.m_ConnectivityChangedDelegate(newConnectivity);
            }
        }

        internal INetworkListManagerEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ConnectivityChangedDelegate = null;
        }
    }

    /// <summary>
    /// Connectivity events provider, with the same lazy Init, one-sink-per-handler and
    /// release-on-last-remove rules as the providers above.
    /// </summary>
    internal sealed class INetworkListManagerEvents_EventProvider : INetworkListManagerEvents_Event, IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// The cast throws at construction if container is not an IConnectionPointContainer.
        /// </summary>
        public INetworkListManagerEvents_EventProvider(Object container)
        {
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
        }

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint point;
            // IID taken from the Guid attribute on INetworkListManagerEvents.
            Guid riid = typeof(INetworkListManagerEvents).GUID;
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out point);
            this.m_ConnectionPoint = point;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// += advises a new sink per handler; -= unadvises the first sink whose delegate equals
        /// value.
        /// </summary>
        public event INetworkListManagerEvents_ConnectivityChangedEventHandler ConnectivityChanged
        {
            add
            {
                lock (this)
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    INetworkListManagerEvents_SinkHelper sinkHelper = new INetworkListManagerEvents_SinkHelper();
                    // Cookie stored on the sink for the later Unadvise.
                    this.m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                    sinkHelper.m_ConnectivityChangedDelegate = value;
                    this.m_aEventSinkHelpers.Add(sinkHelper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        int index = 0;
                        if (0 < count)
                        {
                            while (true)
                            {
                                INetworkListManagerEvents_SinkHelper helper = (INetworkListManagerEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                                // With one event, every listed sink holds a delegate, so the null
                                // test only guards sinks whose delegate was never set.
                                if ((helper.m_ConnectivityChangedDelegate != null) && helper.m_ConnectivityChangedDelegate.Equals(value))
                                {
                                    this.m_aEventSinkHelpers.RemoveAt(index);
                                    this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                    // One sink before removal means the list is now empty and the
                                    // point is released.
                                    if (count <= 1)
                                    {
                                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                        this.m_ConnectionPoint = null;
                                        this.m_aEventSinkHelpers = null;
                                    }
                                    break;
                                }
                                index++;
                                if (index >= count)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unadvises every sink that is still attached and releases the connection point, as the
        /// removal of the last handler does.
        /// </summary>
        public void Dispose()
        {
            lock (this)
            {
                if (this.m_ConnectionPoint != null)
                {
                    // Unadvises each remaining sink with its own cookie.
                    foreach (INetworkListManagerEvents_SinkHelper helper in this.m_aEventSinkHelpers)
                    {
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Sink for destination cost changes. The address arrives by reference and is handed on to the
    /// delegate the same way.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(true)]
    public sealed class INetworkCostManagerEvents_SinkHelper : INetworkCostManagerEvents
    {
        /// <summary>
        /// Cookie written by Advise and used for Unadvise.
        /// </summary>
        public int m_dwCookie;
        public INetworkCostManagerEvents_CostChangedEventHandler m_CostChangedDelegate;
        public INetworkCostManagerEvents_DataPlanStatusChangedEventHandler m_DataPlanStatusChangedDelegate;

        /// <summary>
        /// Forwards the cost and destination address; the address is passed by reference, so the
        /// handler works on the same variable this method received.
        /// </summary>
        public void CostChanged(uint newCost, ref NLM_SOCKADDR pDestAddr)
        {
            if (this.m_CostChangedDelegate != null)
            {
                // The handler must declare its NLM_SOCKADDR parameter as ref to match this call.
                this.m_CostChangedDelegate(newCost, ref pDestAddr);
            }
        }

        /// <summary>
        /// Carries only the destination address, with no cost value.
        /// </summary>
        public void DataPlanStatusChanged(ref NLM_SOCKADDR pDestAddr)
        {
            if (this.m_DataPlanStatusChangedDelegate != null)
            {
                // Skipped when this sink was made for CostChanged, since this delegate is then
                // null.
                this.m_DataPlanStatusChangedDelegate(ref pDestAddr);
            }
        }

        internal INetworkCostManagerEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_CostChangedDelegate = null;
            this.m_DataPlanStatusChangedDelegate = null;
        }
    }

    /// <summary>
    /// Destination cost events provider, following the rules of the providers above; both events
    /// share one sink list and one connection point.
    /// </summary>
    internal sealed class INetworkCostManagerEvents_EventProvider : INetworkCostManagerEvents_Event, IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// The cast throws at construction if container is not an IConnectionPointContainer.
        /// </summary>
        public INetworkCostManagerEvents_EventProvider(Object container)
        {
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
        }

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint point;
            // IID taken from the Guid attribute on INetworkCostManagerEvents.
            Guid riid = typeof(INetworkCostManagerEvents).GUID;
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out point);
            this.m_ConnectionPoint = point;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// += advises a new sink holding only the cost-changed delegate; -= unadvises one matching
        /// sink.
        /// </summary>
        public event INetworkCostManagerEvents_CostChangedEventHandler CostChanged
        {
            add
            {
                lock (this)
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    INetworkCostManagerEvents_SinkHelper sinkHelper = new INetworkCostManagerEvents_SinkHelper();
                    // Separate Advise and cookie for every handler added.
                    this.m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                    sinkHelper.m_CostChangedDelegate = value;
                    this.m_aEventSinkHelpers.Add(sinkHelper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        int index = 0;
                        if (0 < count)
                        {
                            while (true)
                            {
                                INetworkCostManagerEvents_SinkHelper helper = (INetworkCostManagerEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                                // Data plan sinks hold null here and are skipped.
                                if ((helper.m_CostChangedDelegate != null) && helper.m_CostChangedDelegate.Equals(value))
                                {
                                    this.m_aEventSinkHelpers.RemoveAt(index);
                                    this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                    // Releases the shared point only when the list held a single
                                    // sink before this removal.
                                    if (count <= 1)
                                    {
                                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                        this.m_ConnectionPoint = null;
                                        this.m_aEventSinkHelpers = null;
                                    }
                                    break;
                                }
                                index++;
                                if (index >= count)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Data plan subscription, built the same way as CostChanged.
        /// </summary>
        public event INetworkCostManagerEvents_DataPlanStatusChangedEventHandler DataPlanStatusChanged
        {
            add
            {
                lock (this)
                {
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    INetworkCostManagerEvents_SinkHelper sinkHelper = new INetworkCostManagerEvents_SinkHelper();
                    // The delegate is assigned after this call, so callbacks before that are
                    // dropped.
                    this.m_ConnectionPoint.Advise(sinkHelper, out sinkHelper.m_dwCookie);
                    sinkHelper.m_DataPlanStatusChangedDelegate = value;
                    this.m_aEventSinkHelpers.Add(sinkHelper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        int index = 0;
                        if (0 < count)
                        {
                            while (true)
                            {
                                INetworkCostManagerEvents_SinkHelper helper = (INetworkCostManagerEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                                // Matches the first data plan sink whose delegate equals value.
                                if ((helper.m_DataPlanStatusChangedDelegate != null) && helper.m_DataPlanStatusChangedDelegate.Equals(value))
                                {
                                    this.m_aEventSinkHelpers.RemoveAt(index);
                                    this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                    if (count <= 1)
                                    {
                                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                        this.m_ConnectionPoint = null;
                                        this.m_aEventSinkHelpers = null;
                                    }
                                    break;
                                }
                                index++;
                                if (index >= count)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unadvises every sink that is still attached and releases the connection point, as the
        /// removal of the last handler does.
        /// </summary>
        public void Dispose()
        {
            lock (this)
            {
                if (this.m_ConnectionPoint != null)
                {
                    // Unadvises the remaining sinks of both events in list order.
                    foreach (INetworkCostManagerEvents_SinkHelper helper in this.m_aEventSinkHelpers)
                    {
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    // Releases the wrapper's native reference now; the next add reopens the point
                    // through Init.
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// IUnknown-only interface, so calls go through the vtable in declaration order and there is no
    /// IDispatch access.
    /// </summary>
    [ComImport, Guid("3127CA40-446E-11CE-8135-00AA004BB851"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComVisible(true)]
    public interface IErrorLog
    {
        /// <summary>
        /// The property name is marshaled as a wide, null-terminated string, and the error details
        /// are passed by reference as an EXCEPINFO structure.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void AddError([In, MarshalAs(UnmanagedType.LPWStr)] string pszPropName, [In] ref stdole.EXCEPINFO pExcepInfo);
    }

    /// <summary>
    /// Dual enumerator of connections that also implements IEnumerable, so a caller can use foreach
    /// or drive Next, Skip, Reset and Clone directly.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), Guid("DCB00006-570F-4A9B-8D69-199FDBA5723B"), ComImport, ComVisible(true)]
    public interface IEnumNetworkConnections : IEnumerable
    {
        /// <summary>
        /// DispId -4 is the standard new-enum id; the custom marshaler wraps the returned COM
        /// enumerator as an IEnumerator, and new hides the IEnumerable method so foreach binds
        /// here.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FRestricted | TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// rgelt holds one interface, so a caller asks for celt 1 and reads pceltFetched: 1 means
        /// rgelt holds a connection, 0 means the end was reached.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void Next([In] uint celt, [MarshalAs(UnmanagedType.Interface)] out INetworkConnection rgelt, [In, Out] ref uint pceltFetched);
        /// <summary>
        /// Moves the position forward by celt elements without returning them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Skip([In] uint celt);
        /// <summary>
        /// Moves back to the first element, so a later Next starts over.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void Reset();
        /// <summary>
        /// Returns a second enumerator starting at the current position; advancing one does not
        /// move the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IEnumNetworkConnections Clone();
    }

    /// <summary>
    /// Dual enumerator of networks with the same shape as IEnumNetworkConnections, yielding
    /// INetwork.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual), Guid("DCB00003-570F-4A9B-8D69-199FDBA5723B"), ComImport, ComVisible(true)]
    public interface IEnumNetworks : IEnumerable
    {
        /// <summary>
        /// The custom marshaler turns the COM enumerator into an IEnumerator for foreach.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FRestricted | TypeLibFuncFlags.FHidden), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// As with connections, pass celt 1 and check pceltFetched before using rgelt.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        void Next([In] uint celt, [MarshalAs(UnmanagedType.Interface)] out INetwork rgelt, [In, Out] ref uint pceltFetched);
        /// <summary>
        /// Advances by celt networks without returning them.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Skip([In] uint celt);
        /// <summary>
        /// Restarts the enumeration at the first network.
        /// </summary>
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        void Reset();
        /// <summary>
        /// Returns an independent enumerator starting at the current position.
        /// </summary>
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IEnumNetworks Clone();
    }
}

// Stand-in for the Windows Network List Manager service, and for the runtime's COM step that
// creates an event provider when a handler is added to a *_Event interface: this machine has no
// COM. It keeps networks, cost and connection points in memory, and the library's own event
// providers and sink helpers run against it. Host-side calls (AddNetwork, SetConnectivity,
// SetDomainType, DeleteNetwork) make the changes that Windows makes when adapters come and go.
namespace NETWORKLIST.Stubs
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    public sealed class NetworkListService : INetworkListManager, INetworkCostManager, IPropertyBag, IConnectionPointContainer, INetworkEvents_Event, INetworkConnectionEvents_Event, INetworkListManagerEvents_Event, INetworkCostManagerEvents_Event, INetworkConnectionCostEvents_Event
    {
        private const int CONNECT_E_NOCONNECTION = unchecked((int) 0x80040200);
        private const int E_INVALIDARG = unchecked((int) 0x80070057);

        private readonly Dictionary<Guid, ConnectionPoint> points = new Dictionary<Guid, ConnectionPoint>();
        private readonly Dictionary<Type, object> providers = new Dictionary<Type, object>();
        private readonly List<Network> networks = new List<Network>();
        private readonly List<NLM_SOCKADDR> destinations = new List<NLM_SOCKADDR>();
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();
        private NLM_SIMULATED_PROFILE_INFO? profile;

        public NetworkListService()
        {
            string sources = typeof(NetworkListManagerClass).GetCustomAttribute<ComSourceInterfacesAttribute>().Value;
            foreach (string name in sources.Split('\0', StringSplitOptions.RemoveEmptyEntries))
            {
                Guid iid = typeof(NetworkListManagerClass).Assembly.GetType(name, true).GUID;
                this.points.Add(iid, new ConnectionPoint(iid));
            }
        }

        // Host side: what Windows does when adapters come and go.

        public Guid AddNetwork(string name, NLM_CONNECTIVITY connectivity)
        {
            Network network = new Network(this, name, connectivity);
            this.ChangeMachineConnectivity(() =>
            {
                this.networks.Add(network);
                this.Raise<INetworkEvents>(sink => sink.NetworkAdded(network.Id));
            });
            return network.Id;
        }

        public void SetConnectivity(Guid networkId, NLM_CONNECTIVITY connectivity)
        {
            Network network = (Network) this.GetNetwork(networkId);
            this.ChangeMachineConnectivity(() =>
            {
                network.Connectivity = connectivity;
                if (network.IsConnected)
                {
                    network.Connected = DateTime.UtcNow.ToFileTimeUtc();
                }
                this.Raise<INetworkConnectionEvents>(sink => sink.NetworkConnectionConnectivityChanged(network.ConnectionId, connectivity));
                this.Raise<INetworkEvents>(sink => sink.NetworkConnectivityChanged(network.Id, connectivity));
            });
        }

        public void SetDomainType(Guid networkId, NLM_DOMAIN_TYPE domainType)
        {
            Network network = (Network) this.GetNetwork(networkId);
            network.DomainType = domainType;
            this.Raise<INetworkConnectionEvents>(sink => sink.NetworkConnectionPropertyChanged(network.ConnectionId, NLM_CONNECTION_PROPERTY_CHANGE.NLM_CONNECTION_PROPERTY_CHANGE_AUTHENTICATION));
        }

        public void DeleteNetwork(Guid networkId)
        {
            Network network = (Network) this.GetNetwork(networkId);
            this.ChangeMachineConnectivity(() =>
            {
                this.networks.Remove(network);
                this.Raise<INetworkEvents>(sink => sink.NetworkDeleted(networkId));
            });
        }

        private void ChangeMachineConnectivity(Action change)
        {
            NLM_CONNECTIVITY before = this.GetConnectivity();
            change();
            NLM_CONNECTIVITY after = this.GetConnectivity();
            if (after != before)
            {
                this.Raise<INetworkListManagerEvents>(sink => sink.ConnectivityChanged(after));
            }
        }

        // INetworkListManager

        public IEnumNetworks GetNetworks(NLM_ENUM_NETWORK Flags)
        {
            NLM_ENUM_NETWORK wanted(Network network) => network.IsConnected ? NLM_ENUM_NETWORK.NLM_ENUM_NETWORK_CONNECTED : NLM_ENUM_NETWORK.NLM_ENUM_NETWORK_DISCONNECTED;
            return new Networks(this.networks.Where(network => (Flags & wanted(network)) != 0).ToList(), 0);
        }

        public INetwork GetNetwork(Guid gdNetworkId)
        {
            return this.networks.First(network => network.Id == gdNetworkId);
        }

        public IEnumNetworkConnections GetNetworkConnections()
        {
            return new Networks(this.networks.ToList(), 0);
        }

        public INetworkConnection GetNetworkConnection(Guid gdNetworkConnectionId)
        {
            return this.networks.First(network => network.ConnectionId == gdNetworkConnectionId);
        }

        public bool IsConnectedToInternet
        {
            get { return this.networks.Any(network => network.IsConnectedToInternet); }
        }

        public bool IsConnected
        {
            get { return this.networks.Any(network => network.IsConnected); }
        }

        public NLM_CONNECTIVITY GetConnectivity()
        {
            return this.networks.Aggregate(NLM_CONNECTIVITY.NLM_CONNECTIVITY_DISCONNECTED, (all, network) => all | network.Connectivity);
        }

        public void SetSimulatedProfileInfo(ref NLM_SIMULATED_PROFILE_INFO pSimulatedInfo)
        {
            this.profile = pSimulatedInfo;
            this.RaiseCostChanged();
        }

        public void ClearSimulatedProfileInfo()
        {
            this.profile = null;
            this.RaiseCostChanged();
        }

        // Cost: one simulated profile, or none, for every connection.

        private uint Cost
        {
            get { return (uint) (this.profile?.cost ?? NLM_CONNECTION_COST.NLM_CONNECTION_COST_UNRESTRICTED); }
        }

        private NLM_DATAPLAN_STATUS DataPlan(Guid adapterId)
        {
            NLM_DATAPLAN_STATUS status = new NLM_DATAPLAN_STATUS { InterfaceGuid = adapterId };
            if (this.profile is NLM_SIMULATED_PROFILE_INFO info)
            {
                status.UsageData.UsageInMegabytes = info.UsageInMegabytes;
                status.DataLimitInMegabytes = info.DataLimitInMegabytes;
            }
            return status;
        }

        private void RaiseCostChanged()
        {
            uint cost = this.Cost;
            NLM_SOCKADDR[] addresses = this.destinations.Count > 0 ? this.destinations.ToArray() : new[] { new NLM_SOCKADDR { data = new byte[0x80] } };
            foreach (NLM_SOCKADDR address in addresses)
            {
                this.Raise<INetworkCostManagerEvents>(sink => { NLM_SOCKADDR copy = address; sink.CostChanged(cost, ref copy); });
                this.Raise<INetworkCostManagerEvents>(sink => { NLM_SOCKADDR copy = address; sink.DataPlanStatusChanged(ref copy); });
            }
            foreach (Network network in this.networks.ToList())
            {
                this.Raise<INetworkConnectionCostEvents>(sink => sink.ConnectionCostChanged(network.ConnectionId, cost));
                this.Raise<INetworkConnectionCostEvents>(sink => sink.ConnectionDataPlanStatusChanged(network.ConnectionId));
            }
        }

        // INetworkCostManager

        public void GetCost(out uint pCost, ref NLM_SOCKADDR pDestIPAddr)
        {
            // The stub ignores pDestIPAddr and gives the one simulated cost, or unrestricted, for
            // any destination. The Windows service reports the cost of the connection used to
            // reach the given destination, or the machine-wide cost.
            pCost = this.Cost;
        }

        public void GetDataPlanStatus(out NLM_DATAPLAN_STATUS pDataPlanStatus, ref NLM_SOCKADDR pDestIPAddr)
        {
            // The stub also ignores the destination here and reports the plan of the first
            // connected network. The Windows service reports the data plan of the connection used
            // to reach the destination.
            Network route = this.networks.FirstOrDefault(network => network.IsConnected);
            pDataPlanStatus = this.DataPlan(route?.AdapterId ?? Guid.Empty);
        }

        public void SetDestinationAddresses(uint length, ref NLM_SOCKADDR pDestIPAddrList, bool bAppend)
        {
            if (!bAppend)
            {
                this.destinations.Clear();
            }
            foreach (NLM_SOCKADDR address in MemoryMarshal.CreateSpan(ref pDestIPAddrList, (int) length))
            {
                this.destinations.Add(new NLM_SOCKADDR { data = (byte[]) address.data.Clone() });
            }
        }

        // IPropertyBag

        public void RemoteRead(string pszPropName, out object pVar, IErrorLog pErrorLog, uint varType, object pUnkObj)
        {
            if (this.properties.TryGetValue(pszPropName, out pVar))
            {
                return;
            }
            string message = "No property named " + pszPropName;
            if (pErrorLog != null)
            {
                stdole.EXCEPINFO info = new stdole.EXCEPINFO { scode = E_INVALIDARG, bstrDescription = message };
                pErrorLog.AddError(pszPropName, ref info);
            }
            throw new COMException(message, E_INVALIDARG);
        }

        public void Write(string pszPropName, ref object pVar)
        {
            this.properties[pszPropName] = pVar;
        }

        // IConnectionPointContainer: one connection point for each source interface.

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (!this.points.TryGetValue(riid, out ConnectionPoint point))
            {
                throw new COMException("No connection point for " + riid, CONNECT_E_NOCONNECTION);
            }
            ppCP = point;
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            // The stub throws here. A COM connection point container must hand back an enumerator
            // of its connection points.
            throw new NotSupportedException();
        }

        private void Raise<TSink>(Action<TSink> call)
        {
            foreach (object sink in this.points[typeof(TSink).GUID].Sinks.Values.ToList())
            {
                call((TSink) sink);
            }
        }

        private sealed class ConnectionPoint : IConnectionPoint
        {
            internal readonly Dictionary<int, object> Sinks = new Dictionary<int, object>();
            private readonly Guid iid;
            private int lastCookie;

            internal ConnectionPoint(Guid iid)
            {
                this.iid = iid;
            }

            public void Advise(object pUnkSink, out int pdwCookie)
            {
                // The stub stores any sink without checking that it implements the source
                // interface. A COM connection point refuses such a sink with
                // CONNECT_E_CANNOTCONNECT. Here the mismatch appears only as an
                // InvalidCastException when Raise casts the sink.
                pdwCookie = ++this.lastCookie;
                this.Sinks.Add(pdwCookie, pUnkSink);
            }

            public void Unadvise(int dwCookie)
            {
                if (!this.Sinks.Remove(dwCookie))
                {
                    throw new COMException("No connection with cookie " + dwCookie, CONNECT_E_NOCONNECTION);
                }
            }

            public void GetConnectionInterface(out Guid pIID)
            {
                pIID = this.iid;
            }

            public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
            {
                // The stub throws here. A COM connection point returns the container it belongs
                // to.
                throw new NotSupportedException();
            }

            public void EnumConnections(out IEnumConnections ppEnum)
            {
                throw new NotSupportedException();
            }
        }

        // The runtime's step: each *_Event interface hands its adds and removes to one provider,
        // created on first use from its ComEventInterface attribute, with this object as container.

        private T Provider<T>()
        {
            if (!this.providers.TryGetValue(typeof(T), out object provider))
            {
                provider = Activator.CreateInstance(typeof(T).GetCustomAttribute<ComEventInterfaceAttribute>().EventProvider, this);
                this.providers.Add(typeof(T), provider);
            }
            return (T) provider;
        }

        // The runtime's step on Marshal.FinalReleaseComObject: each event provider is disposed.

        public void FinalRelease()
        {
            foreach (IDisposable provider in this.providers.Values)
            {
                provider.Dispose();
            }
        }

        public event INetworkEvents_NetworkAddedEventHandler NetworkAdded
        {
            add { this.Provider<INetworkEvents_Event>().NetworkAdded += value; }
            remove { this.Provider<INetworkEvents_Event>().NetworkAdded -= value; }
        }

        public event INetworkEvents_NetworkDeletedEventHandler NetworkDeleted
        {
            add { this.Provider<INetworkEvents_Event>().NetworkDeleted += value; }
            remove { this.Provider<INetworkEvents_Event>().NetworkDeleted -= value; }
        }

        public event INetworkEvents_NetworkConnectivityChangedEventHandler NetworkConnectivityChanged
        {
            add { this.Provider<INetworkEvents_Event>().NetworkConnectivityChanged += value; }
            remove { this.Provider<INetworkEvents_Event>().NetworkConnectivityChanged -= value; }
        }

        public event INetworkEvents_NetworkPropertyChangedEventHandler NetworkPropertyChanged
        {
            add { this.Provider<INetworkEvents_Event>().NetworkPropertyChanged += value; }
            remove { this.Provider<INetworkEvents_Event>().NetworkPropertyChanged -= value; }
        }

        public event INetworkConnectionEvents_NetworkConnectionConnectivityChangedEventHandler NetworkConnectionConnectivityChanged
        {
            add { this.Provider<INetworkConnectionEvents_Event>().NetworkConnectionConnectivityChanged += value; }
            remove { this.Provider<INetworkConnectionEvents_Event>().NetworkConnectionConnectivityChanged -= value; }
        }

        public event INetworkConnectionEvents_NetworkConnectionPropertyChangedEventHandler NetworkConnectionPropertyChanged
        {
            add { this.Provider<INetworkConnectionEvents_Event>().NetworkConnectionPropertyChanged += value; }
            remove { this.Provider<INetworkConnectionEvents_Event>().NetworkConnectionPropertyChanged -= value; }
        }

        public event INetworkListManagerEvents_ConnectivityChangedEventHandler ConnectivityChanged
        {
            add { this.Provider<INetworkListManagerEvents_Event>().ConnectivityChanged += value; }
            remove { this.Provider<INetworkListManagerEvents_Event>().ConnectivityChanged -= value; }
        }

        public event INetworkCostManagerEvents_CostChangedEventHandler CostChanged
        {
            add { this.Provider<INetworkCostManagerEvents_Event>().CostChanged += value; }
            remove { this.Provider<INetworkCostManagerEvents_Event>().CostChanged -= value; }
        }

        public event INetworkCostManagerEvents_DataPlanStatusChangedEventHandler DataPlanStatusChanged
        {
            add { this.Provider<INetworkCostManagerEvents_Event>().DataPlanStatusChanged += value; }
            remove { this.Provider<INetworkCostManagerEvents_Event>().DataPlanStatusChanged -= value; }
        }

        public event INetworkConnectionCostEvents_ConnectionCostChangedEventHandler ConnectionCostChanged
        {
            add { this.Provider<INetworkConnectionCostEvents_Event>().ConnectionCostChanged += value; }
            remove { this.Provider<INetworkConnectionCostEvents_Event>().ConnectionCostChanged -= value; }
        }

        public event INetworkConnectionCostEvents_ConnectionDataPlanStatusChangedEventHandler ConnectionDataPlanStatusChanged
        {
            add { this.Provider<INetworkConnectionCostEvents_Event>().ConnectionDataPlanStatusChanged += value; }
            remove { this.Provider<INetworkConnectionCostEvents_Event>().ConnectionDataPlanStatusChanged -= value; }
        }

        /// <summary>
        /// A network and its one connection, in one object.
        /// </summary>
        private sealed class Network : INetwork, INetworkConnection, INetworkConnectionCost
        {
            private readonly NetworkListService service;
            internal readonly Guid Id = Guid.NewGuid();
            internal readonly Guid ConnectionId = Guid.NewGuid();
            internal readonly Guid AdapterId = Guid.NewGuid();
            internal readonly long Created = DateTime.UtcNow.ToFileTimeUtc();
            internal long Connected;
            internal NLM_CONNECTIVITY Connectivity;
            internal NLM_DOMAIN_TYPE DomainType = NLM_DOMAIN_TYPE.NLM_DOMAIN_TYPE_NON_DOMAIN_NETWORK;
            private string name;
            private string description;
            private NLM_NETWORK_CATEGORY category = NLM_NETWORK_CATEGORY.NLM_NETWORK_CATEGORY_PUBLIC;

            internal Network(NetworkListService service, string name, NLM_CONNECTIVITY connectivity)
            {
                this.service = service;
                this.name = name;
                this.description = name;
                this.Connectivity = connectivity;
                this.Connected = this.IsConnected ? this.Created : 0;
            }

            private void Changed(NLM_NETWORK_PROPERTY_CHANGE flags)
            {
                this.service.Raise<INetworkEvents>(sink => sink.NetworkPropertyChanged(this.Id, flags));
            }

            public string GetName() { return this.name; }
            public void SetName(string szNetworkNewName) { this.name = szNetworkNewName; this.Changed(NLM_NETWORK_PROPERTY_CHANGE.NLM_NETWORK_PROPERTY_CHANGE_NAME); }
            public string GetDescription() { return this.description; }
            public void SetDescription(string szDescription) { this.description = szDescription; this.Changed(NLM_NETWORK_PROPERTY_CHANGE.NLM_NETWORK_PROPERTY_CHANGE_DESCRIPTION); }
            public NLM_NETWORK_CATEGORY GetCategory() { return this.category; }
            public void SetCategory(NLM_NETWORK_CATEGORY NewCategory) { this.category = NewCategory; this.Changed(NLM_NETWORK_PROPERTY_CHANGE.NLM_NETWORK_PROPERTY_CHANGE_CATEGORY_VALUE); }
            public Guid GetNetworkId() { return this.Id; }
            public Guid GetConnectionId() { return this.ConnectionId; }
            public Guid GetAdapterId() { return this.AdapterId; }
            public NLM_DOMAIN_TYPE GetDomainType() { return this.DomainType; }
            public NLM_CONNECTIVITY GetConnectivity() { return this.Connectivity; }
            public bool IsConnected { get { return this.Connectivity != NLM_CONNECTIVITY.NLM_CONNECTIVITY_DISCONNECTED; } }
            public bool IsConnectedToInternet { get { return (this.Connectivity & (NLM_CONNECTIVITY.NLM_CONNECTIVITY_IPV4_INTERNET | NLM_CONNECTIVITY.NLM_CONNECTIVITY_IPV6_INTERNET)) != 0; } }
            public INetwork GetNetwork() { return this; }
            public IEnumNetworkConnections GetNetworkConnections() { return new Networks(new List<Network> { this }, 0); }

            public void GetTimeCreatedAndConnected(out uint pdwLowDateTimeCreated, out uint pdwHighDateTimeCreated, out uint pdwLowDateTimeConnected, out uint pdwHighDateTimeConnected)
            {
                pdwLowDateTimeCreated = (uint) this.Created;
                pdwHighDateTimeCreated = (uint) (this.Created >> 32);
                pdwLowDateTimeConnected = (uint) this.Connected;
                pdwHighDateTimeConnected = (uint) (this.Connected >> 32);
            }

            public void GetCost(out uint pCost) { pCost = this.service.Cost; }
            public void GetDataPlanStatus(out NLM_DATAPLAN_STATUS pDataPlanStatus) { pDataPlanStatus = this.service.DataPlan(this.AdapterId); }
        }

        /// <summary>
        /// Enumerates networks, or their connections, from a position.
        /// </summary>
        private sealed class Networks : IEnumNetworks, IEnumNetworkConnections
        {
            private readonly List<Network> items;
            private int position;

            internal Networks(List<Network> items, int position)
            {
                this.items = items;
                this.position = position;
            }

            public IEnumerator GetEnumerator()
            {
                return this.items.GetEnumerator();
            }

            private Network Next(uint celt, ref uint pceltFetched)
            {
                pceltFetched = celt > 0 && this.position < this.items.Count ? 1u : 0u;
                return pceltFetched == 1 ? this.items[this.position++] : null;
            }

            public void Next(uint celt, out INetwork rgelt, ref uint pceltFetched) { rgelt = this.Next(celt, ref pceltFetched); }
            public void Next(uint celt, out INetworkConnection rgelt, ref uint pceltFetched) { rgelt = this.Next(celt, ref pceltFetched); }
            public void Skip(uint celt) { this.position = (int) Math.Min(this.items.Count, this.position + celt); }
            public void Reset() { this.position = 0; }
            IEnumNetworks IEnumNetworks.Clone() { return new Networks(this.items, this.position); }
            IEnumNetworkConnections IEnumNetworkConnections.Clone() { return new Networks(this.items, this.position); }
        }
    }
}

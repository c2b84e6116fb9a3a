/*
 * Each test gets a fresh NetworkListService, because xUnit builds a new class instance for every
 * test. A test subscribes through a cast to one *_Event interface, drives the host-side calls or
 * the manager's own setters, and compares what the handlers recorded with the expected order.
 * Subscriptions pass through the service's Provider step to the library's event providers, which
 * advise sinks at the connection points that Raise walks. The tests that expect
 * PlatformNotSupportedException mark the points where COM itself is needed.
 */
namespace NETWORKLIST.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using NETWORKLIST.Stubs;
    using Xunit;

    /// <summary>
    /// One test for each event interface, through the stand-in as a caller uses the service, then
    /// the rules that the event providers rest on.
    /// </summary>
    public class NetworkListManagerTests
    {
        private const NLM_CONNECTIVITY Local = NLM_CONNECTIVITY.NLM_CONNECTIVITY_IPV4_LOCALNETWORK;
        private const NLM_CONNECTIVITY Internet = NLM_CONNECTIVITY.NLM_CONNECTIVITY_IPV4_INTERNET;

        private readonly NetworkListService service = new NetworkListService();
        private readonly INetworkListManager nlm;

        public NetworkListManagerTests()
        {
            this.nlm = this.service;
        }

        private Guid ConnectionOf(Guid networkId)
        {
            // This relies on each network holding exactly one connection; Single throws if the
            // enumerator yields none or more.
            return this.nlm.GetNetwork(networkId).GetNetworkConnections().Cast<INetworkConnection>().Single().GetConnectionId();
        }

        [Fact]
        public void CallerCreatesTheCoclassThroughItsInterface()
        {
            // The assertion wraps both the creation and the subscription, so the test passes
            // whichever of the two steps first needs COM.
            Assert.Throws<PlatformNotSupportedException>(() =>
            {
                INetworkListManager nlm = new NetworkListManager();
                ((INetworkListManagerEvents_Event)nlm).ConnectivityChanged += connectivity => { };
            });
        }

        [Fact]
        public void NetworkEventsReportAddConnectivityPropertyAndDelete()
        {
            INetworkEvents_Event events = (INetworkEvents_Event)this.nlm;
            List<string> heard = new List<string>();
            events.NetworkAdded += id => heard.Add($"added {id}");
            events.NetworkConnectivityChanged += (id, connectivity) => heard.Add($"{id} {connectivity}");
            events.NetworkPropertyChanged += (id, flags) => heard.Add($"{id} {flags}");
            events.NetworkDeleted += id => heard.Add($"deleted {id}");

            Guid home = this.service.AddNetwork("Home", Local);
            this.service.SetConnectivity(home, Internet);
            this.nlm.GetNetwork(home).SetName("Office");
            this.service.DeleteNetwork(home);

            // SetConnectivity also raises a connection-level event and a machine-wide
            // ConnectivityChanged, but neither has a handler here, so only these four entries
            // appear. The NAME entry comes from SetName through Network.Changed.
            Assert.Equal(new[] { $"added {home}", $"{home} {Internet}", $"{home} {NLM_NETWORK_PROPERTY_CHANGE.NLM_NETWORK_PROPERTY_CHANGE_NAME}", $"deleted {home}" }, heard);
        }

        [Fact]
        public void ConnectionEventsReportConnectivityAndAuthentication()
        {
            INetworkConnectionEvents_Event events = (INetworkConnectionEvents_Event)this.nlm;
            List<string> heard = new List<string>();
            events.NetworkConnectionConnectivityChanged += (id, connectivity) => heard.Add($"{id} {connectivity}");
            events.NetworkConnectionPropertyChanged += (id, flags) => heard.Add($"{id} {flags}");

            Guid home = this.service.AddNetwork("Home", Local);
            this.service.SetConnectivity(home, Internet);
            this.service.SetDomainType(home, NLM_DOMAIN_TYPE.NLM_DOMAIN_TYPE_DOMAIN_AUTHENTICATED);

            Guid connection = this.ConnectionOf(home);
            // AddNetwork raises no INetworkConnectionEvents event, so the list has exactly two
            // entries. Both carry the connection id, not the network id, which is why ConnectionOf
            // is looked up first.
            Assert.Equal(new[] { $"{connection} {Internet}", $"{connection} {NLM_CONNECTION_PROPERTY_CHANGE.NLM_CONNECTION_PROPERTY_CHANGE_AUTHENTICATION}" }, heard);
        }

        [Fact]
        public void ConnectivityChangedReportsEachNewMachineWideValue()
        {
            List<NLM_CONNECTIVITY> heard = new List<NLM_CONNECTIVITY>();
            ((INetworkListManagerEvents_Event)this.nlm).ConnectivityChanged += heard.Add;

            Guid home = this.service.AddNetwork("Home", Internet);
            Guid lab = this.service.AddNetwork("Lab", Local);
            this.service.SetConnectivity(lab, Internet);
            this.service.DeleteNetwork(home);
            this.service.DeleteNetwork(lab);

            // The machine value is the OR of every network's level, and an event fires only when
            // that OR changes. Adding Home gives Internet, adding Lab gives Internet | Local, and
            // raising Lab to Internet gives Internet again. Deleting Home leaves Lab at Internet,
            // so nothing fires. Deleting Lab leaves no network and gives disconnected, for four
            // events in all.
            Assert.Equal(new[] { Internet, Internet | Local, Internet, NLM_CONNECTIVITY.NLM_CONNECTIVITY_DISCONNECTED }, heard);
        }

        [Fact]
        public void CostManagerEventsCarryTheCostAndEachDestination()
        {
            NLM_SOCKADDR[] destinations = { new NLM_SOCKADDR { data = new byte[0x80] }, new NLM_SOCKADDR { data = new byte[0x80] } };
            // Byte 4 of each address is set so that the handlers can tell the two destinations
            // apart in the recorded strings.
            destinations[0].data[4] = 10;
            destinations[1].data[4] = 20;
            ((INetworkCostManager)this.nlm).SetDestinationAddresses(2, ref destinations[0], false);
            INetworkCostManagerEvents_Event events = (INetworkCostManagerEvents_Event)this.nlm;
            List<string> heard = new List<string>();
            events.CostChanged += (uint cost, ref NLM_SOCKADDR address) => heard.Add($"{cost} {address.data[4]}");
            events.DataPlanStatusChanged += (ref NLM_SOCKADDR address) => heard.Add($"plan {address.data[4]}");

            NLM_CONNECTION_COST fixedRoaming = NLM_CONNECTION_COST.NLM_CONNECTION_COST_FIXED | NLM_CONNECTION_COST.NLM_CONNECTION_COST_ROAMING;
            NLM_SIMULATED_PROFILE_INFO profile = new NLM_SIMULATED_PROFILE_INFO { ProfileName = new ushort[0x100], cost = fixedRoaming };
            this.nlm.SetSimulatedProfileInfo(ref profile);

            // SetDestinationAddresses stored copies of both addresses. The profile then raises,
            // for each address in stored order, CostChanged followed by DataPlanStatusChanged,
            // which gives the interleaving 10, plan 10, 20, plan 20.
            Assert.Equal(new[] { $"{(uint)fixedRoaming} 10", "plan 10", $"{(uint)fixedRoaming} 20", "plan 20" }, heard);
        }

        [Fact]
        public void ConnectionCostEventsNameEachConnection()
        {
            Guid connection = this.ConnectionOf(this.service.AddNetwork("Home", Internet));
            INetworkConnectionCostEvents_Event events = (INetworkConnectionCostEvents_Event)this.nlm;
            List<string> heard = new List<string>();
            events.ConnectionCostChanged += (id, cost) => heard.Add($"{id} {cost}");
            events.ConnectionDataPlanStatusChanged += id => heard.Add($"plan {id}");

            this.nlm.ClearSimulatedProfileInfo();

            // With the profile cleared, Cost falls back to unrestricted. One network gives exactly
            // one ConnectionCostChanged and one ConnectionDataPlanStatusChanged.
            Assert.Equal(new[] { $"{connection} {(uint)NLM_CONNECTION_COST.NLM_CONNECTION_COST_UNRESTRICTED}", $"plan {connection}" }, heard);
        }

        // The rules of the event providers and sink helpers, each on another provider.

        [Fact]
        public void TwoHandlersBothHearAndRemovingOneLeavesTheOther()
        {
            INetworkListManagerEvents_Event events = (INetworkListManagerEvents_Event)this.nlm;
            List<NLM_CONNECTIVITY> first = new List<NLM_CONNECTIVITY>();
            List<NLM_CONNECTIVITY> second = new List<NLM_CONNECTIVITY>();
            events.ConnectivityChanged += first.Add;
            events.ConnectivityChanged += second.Add;

            Guid home = this.service.AddNetwork("Home", Internet);
            events.ConnectivityChanged -= second.Add;
            this.service.DeleteNetwork(home);

            // The first list hears the add (Internet) and the delete (disconnected). The second
            // list was removed before the delete, so it holds only the add.
            Assert.Equal(new[] { Internet, NLM_CONNECTIVITY.NLM_CONNECTIVITY_DISCONNECTED }, first);
            Assert.Equal(new[] { Internet }, second);
        }

        [Fact]
        public void RemovingAHandlerThatWasNeverAddedIsSilent()
        {
            INetworkConnectionEvents_Event events = (INetworkConnectionEvents_Event)this.nlm;
            List<NLM_CONNECTIVITY> heard = new List<NLM_CONNECTIVITY>();
            events.NetworkConnectionConnectivityChanged -= (id, connectivity) => heard.Add(connectivity);
            events.NetworkConnectionConnectivityChanged += (id, connectivity) => heard.Add(connectivity);
            events.NetworkConnectionConnectivityChanged -= (id, connectivity) => { };
            events.NetworkConnectionPropertyChanged -= (id, flags) => { };

            this.service.SetConnectivity(this.service.AddNetwork("Home", Local), Internet);

            // Each lambda at the removal lines is a separate delegate, so none of the removals
            // matches anything, and none may throw, even the first one, made before any sink
            // exists. AddNetwork raises no connection event, and SetConnectivity raises exactly
            // one.
            Assert.Equal(new[] { Internet }, heard);
        }

        [Fact]
        public void AHandlerAddedTwiceNeedsTwoRemoves()
        {
            INetworkCostManagerEvents_Event events = (INetworkCostManagerEvents_Event)this.nlm;
            int heard = 0;
            INetworkCostManagerEvents_CostChangedEventHandler handler = (uint cost, ref NLM_SOCKADDR address) => heard++;
            events.CostChanged += handler;
            events.CostChanged += handler;

            this.nlm.ClearSimulatedProfileInfo();
            events.CostChanged -= handler;
            this.nlm.ClearSimulatedProfileInfo();

            // No destinations are set, so each clear raises CostChanged once, for a single default
            // address. The first clear reaches the handler twice and the second clear reaches it
            // once after one removal, which makes 2 + 1 = 3.
            Assert.Equal(3, heard);
        }

        [Fact]
        public void ASinkMadeForOneEventIgnoresTheOthers()
        {
            List<Guid> added = new List<Guid>();
            ((INetworkEvents_Event)this.nlm).NetworkAdded += added.Add;

            Guid home = this.service.AddNetwork("Home", Local);
            this.service.SetConnectivity(home, Internet);
            this.nlm.GetNetwork(home).SetCategory(NLM_NETWORK_CATEGORY.NLM_NETWORK_CATEGORY_PRIVATE);
            this.service.DeleteNetwork(home);

            // The sink still receives the connectivity, property and delete calls, but with only
            // NetworkAdded handled, the single recorded id comes from the add.
            Assert.Equal(new[] { home }, added);
        }

        [Fact]
        public void RemovingTheLastHandlerUnadvisesItsSinkThenReleaseNeedsCom()
        {
            INetworkConnectionCostEvents_Event events = (INetworkConnectionCostEvents_Event)this.nlm;
            List<Guid> heard = new List<Guid>();
            events.ConnectionDataPlanStatusChanged += heard.Add;

            Assert.Throws<PlatformNotSupportedException>(() => events.ConnectionDataPlanStatusChanged -= heard.Add);
            this.service.AddNetwork("Home", Internet);
            this.nlm.ClearSimulatedProfileInfo();

            // The throw comes after the sink has left the connection point.
            // ClearSimulatedProfileInfo would otherwise send ConnectionDataPlanStatusChanged for
            // Home to the handler, and the empty list shows it did not.
            Assert.Empty(heard);
        }

        [Fact]
        public void DisposingEachProviderUnadvisesTheSinksStillAttachedThenReleaseNeedsCom()
        {
            List<string> heard = new List<string>();
            NetworkListService networks = new NetworkListService();
            ((INetworkEvents_Event)networks).NetworkAdded += id => heard.Add("added");
            ((INetworkEvents_Event)networks).NetworkDeleted += id => heard.Add("deleted");
            NetworkListService connections = new NetworkListService();
            ((INetworkConnectionEvents_Event)connections).NetworkConnectionConnectivityChanged += (id, connectivity) => heard.Add("connection");
            NetworkListService machine = new NetworkListService();
            ((INetworkListManagerEvents_Event)machine).ConnectivityChanged += connectivity => heard.Add("machine");
            NetworkListService cost = new NetworkListService();
            ((INetworkCostManagerEvents_Event)cost).CostChanged += (uint newCost, ref NLM_SOCKADDR address) => heard.Add("cost");
            NetworkListService connectionCost = new NetworkListService();
            ((INetworkConnectionCostEvents_Event)connectionCost).ConnectionCostChanged += (id, newCost) => heard.Add("connection cost");

            // Each service holds handlers on one provider only. FinalRelease stops at the first
            // provider whose Dispose throws, so this layout lets every provider be disposed before
            // its throw.
            foreach (NetworkListService service in new[] { networks, connections, machine, cost, connectionCost })
            {
                Assert.Throws<PlatformNotSupportedException>(service.FinalRelease);
                Guid home = service.AddNetwork("Home", Local);
                service.SetConnectivity(home, Internet);
                ((INetworkListManager)service).ClearSimulatedProfileInfo();
                service.DeleteNetwork(home);
            }

            // The calls below would reach every handled event if any sink were still advised, so
            // an empty list shows that each Dispose unadvised its sinks before it threw.
            Assert.Empty(heard);
        }
    }
}

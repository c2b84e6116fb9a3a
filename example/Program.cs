// What a Windows caller does, with the stand-in NetworkListService in place of
// `new NetworkListManager()`. Networks come from the command line as NAME:LEVEL, for example
// Home:IPV4_INTERNET Lab:IPV4_LOCALNETWORK.
using System;
using NETWORKLIST;
using NETWORKLIST.Stubs;

NetworkListService service = new NetworkListService();
INetworkListManager nlm = service;
((INetworkEvents_Event)nlm).NetworkAdded += id => Console.WriteLine($"event NetworkAdded: {nlm.GetNetwork(id).GetName()}");
((INetworkListManagerEvents_Event)nlm).ConnectivityChanged += connectivity => Console.WriteLine($"event ConnectivityChanged: {connectivity}");
((INetworkCostManagerEvents_Event)nlm).CostChanged += (uint cost, ref NLM_SOCKADDR address) => Console.WriteLine($"event CostChanged: {(NLM_CONNECTION_COST)cost}");

foreach (string arg in args)
{
    string[] parts = arg.Split(':');
    // Home:IPV4_INTERNET is parsed as NLM_CONNECTIVITY_IPV4_INTERNET. An argument without a colon
    // fails on parts[1], and an unknown level makes Enum.Parse throw.
    service.AddNetwork(parts[0], Enum.Parse<NLM_CONNECTIVITY>("NLM_CONNECTIVITY_" + parts[1]));
}

Console.WriteLine($"machine connectivity: {nlm.GetConnectivity()}");
// NLM_ENUM_NETWORK_ALL holds both the connected and the disconnected flag, so GetNetworks filters
// out no network.
foreach (INetwork network in nlm.GetNetworks(NLM_ENUM_NETWORK.NLM_ENUM_NETWORK_ALL))
{
    foreach (INetworkConnection connection in network.GetNetworkConnections())
    {
        Console.WriteLine($"{network.GetName()}: {network.GetCategory()}, {network.GetConnectivity()}, internet: {network.IsConnectedToInternet}, adapter {connection.GetAdapterId()}");
    }
}

NLM_SIMULATED_PROFILE_INFO profile = new NLM_SIMULATED_PROFILE_INFO { ProfileName = new ushort[0x100], cost = NLM_CONNECTION_COST.NLM_CONNECTION_COST_FIXED, UsageInMegabytes = 512, DataLimitInMegabytes = 2048 };
// This raises CostChanged, so the handler prints the fixed cost before the line below does.
nlm.SetSimulatedProfileInfo(ref profile);
NLM_SOCKADDR destination = new NLM_SOCKADDR { data = new byte[0x80] };
((INetworkCostManager)nlm).GetCost(out uint newCost, ref destination);
Console.WriteLine($"cost: {(NLM_CONNECTION_COST)newCost}");

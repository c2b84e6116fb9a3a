namespace NETWORKLIST.Tests
{
    using System;
    using Xunit;

    public class NetworkListManagerTests
    {
        [Fact]
        public void CallerCreatesTheCoclassThroughItsInterface()
        {
            Assert.Throws<PlatformNotSupportedException>(() =>
            {
                INetworkListManager nlm = new NetworkListManager();
                ((INetworkListManagerEvents_Event)nlm).ConnectivityChanged += connectivity => { };
            });
        }
    }
}

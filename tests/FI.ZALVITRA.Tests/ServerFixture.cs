/*
 * Builds one shared server for the "Server" test collection. It picks a free loopback port,
 * creates StandInServer there with the data.json copied beside the test binaries, and sets the
 * static ZALVITRAClientContent.ServiceAddress so client code under test calls that address.
 * Dispose then shuts the server down.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;
using ZALVITRAServer;

namespace FI.ZALVITRA.Tests
{
    /// <summary>
    /// Hosts the server stand-in with its shipped data.json on a free loopback port and points
    /// ZALVITRAClientContent at it.
    /// </summary>
    public sealed class ServerFixture : IDisposable
    {
        public ServerFixture()
        {
            Address = "http://127.0.0.1:" + FreePort() + "/";
            Server = new StandInServer(Address, Store.Load(Path.Combine(AppContext.BaseDirectory, "data.json")));
            // This is process-wide static state, so every test in the collection reaches this one
            // server.
            ZALVITRAClientContent.ServiceAddress = Address;
        }

        public string Address { get; private set; }

        public StandInServer Server { get; private set; }

        public static int FreePort()
        {
            // Binding port 0 lets the OS choose an unused port; stopping the probe releases it for
            // the server.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Dispose()
        {
            Server.Dispose();
        }
    }

    /// <summary>
    /// xUnit creates the fixture once before the collection's first test and disposes it after the
    /// last.
    /// </summary>
    [CollectionDefinition("Server")]
    public class ServerCollection : ICollectionFixture<ServerFixture>
    {
    }
}

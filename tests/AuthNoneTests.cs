/*
 * Checks that the no-authentication handshake asks nothing of its socket: on an unconnected
 * socket, both calls complete without throwing.
 */
using System;
using System.Net.Sockets;
using Pelralix.RawSocket;
using Xunit;

namespace TradeTiger.Tests
{
    public class AuthNoneTests
    {
        [Fact]
        public void NoAuthHandshakeCompletesAtOnceWithoutError()
        {
            using (Socket server = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp))
            {
                AuthMethod auth = new AuthNone(server);
                auth.Authenticate();
                bool called = false;
                // This starts non-null, so the null check fails unless the callback really ran,
                // synchronously, inside BeginAuthenticate.
                Exception error = new Exception("not called");
                auth.BeginAuthenticate(e => { called = true; error = e; });
                Assert.True(called);
                Assert.Null(error);
            }
        }
    }
}

using System.Net.Sockets;

namespace Pelralix.RawSocket
{
    // Base of the proxy handshakes: keeps the socket to the proxy server for its subclasses.
    internal abstract class AuthMethod
    {
        protected Socket Server;

        public AuthMethod(Socket server)
        {
            Server = server;
        }

        /// <summary>
        /// Blocking handshake over Server; each subclass defines its own exchange.
        /// </summary>
        public abstract void Authenticate();

        public abstract void BeginAuthenticate(HandShakeComplete callback);
    }
}

/*
 * Defines event payloads for socket logging, errors and split data, a no-op authentication step
 * that reports completion at once, its completion callback type, and the proxy kinds.
 */
using System;
using System.Net.Sockets;
using System.Security.Cryptography;






namespace Pelralix.RawSocket
{
   /// <summary>
   /// Pairs a log message with a numeric status; both stay settable after construction.
   /// </summary>
   public class SocketLogDataEventArgs : EventArgs
    {
        string description;
        int statusCode;

        public string Description
        {
            set { description = value;}
            get { return description;}
        }
        public int StatusCode
        {
            set { statusCode = value;}
            get { return statusCode;}
        }

        public SocketLogDataEventArgs(string Description,int StatusCode)
        {
            description = Description;
            statusCode = StatusCode;
        }
    }

   public class SocketErrorEventArgs : EventArgs
   {
       string description;
       int statusCode;

       public string Description
       {
           set { description = value; }
           get { return description; }
       }
       public int StatusCode
       {
           set { statusCode = value; }
           get { return statusCode; }
       }

       public SocketErrorEventArgs(string Description, int StatusCode)
       {
           description = Description;
           statusCode = StatusCode;
       }
   }

    /// <summary>
    /// Carries a data string paired with an end-of-line marker string.
    /// </summary>
    public class DataSplitEventArgs : EventArgs
    {
        string eol;
        string data;

        public string EOL
        {
            get { return eol; }
            set { eol = value; }
        }
        public string Data
        {
            get { return data; }
            set { data = value; }
        }

        public DataSplitEventArgs( string eol,string data)
        {
            this.eol = eol;
            this.data = data;
        }
    }

    internal sealed class AuthNone : AuthMethod
    {

        public AuthNone(Socket server) : base(server) { }

        /// <summary>
        /// Does nothing, so synchronous authentication finishes without any exchange on the socket.
        /// </summary>
        public override void Authenticate()
        {
            
        }

        public override void BeginAuthenticate(HandShakeComplete callback)
        {
            // Passing null reports no error, and the callback runs on the caller's thread before
            // this method returns.
            callback(null);           
        }
    }

    /// <summary>
    /// Takes the handshake error, or null as AuthNone passes when nothing failed.
    /// </summary>
    internal delegate void HandShakeComplete(Exception error);
    /// <summary>
    /// Values count up from None = 0, so HTTP is 1, Socks4 is 2 and Socks5 is 3.
    /// </summary>
    public enum ProxyTypes
    {
        None = 0,
        HTTP,
        Socks4,
        Socks5
    }
}

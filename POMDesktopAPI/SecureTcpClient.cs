using System;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using POMDesktopApi;

namespace Galdevia.POM.AgentApi.Common
{
    /// <summary>
    /// Result of a secure connection attempt, handed to the SecureConnectionResultsCallback.
    /// </summary>
    public class SecureConnectionResults
    {
        private Exception asyncException;

        /// <summary>
        /// Only this assembly creates results; handlers just read the exception.
        /// </summary>
        internal SecureConnectionResults(Exception exception)
        {
            asyncException = exception;
        }

        /// <summary> The exception that failed the connection, or null when it succeeded. </summary>
        public Exception AsyncException
        {
            get { return asyncException; }
        }
    }

    /// <summary>
    /// TLS client connection to a PAM, driven by SocketClient.
    /// </summary>
    class SecureTcpClient : IDisposable
    {
        private SecureConnectionResultsCallback connectionCallback;
        private RemoteCertificateValidationCallback certValidationCallback;
        private TcpClient tcpClient;
        private SslStream sslStream;

        public SecureTcpClient(SecureConnectionResultsCallback callback, RemoteCertificateValidationCallback certValidationCallback)
        {
            this.connectionCallback = callback;
            this.certValidationCallback = certValidationCallback;
        }

        /// <summary>
        /// Connects to the endpoint and authenticates the server as host. Throws when either fails.
        /// </summary>
        public void StartConnecting(string host, IPEndPoint endPoint)
        {
            try
            {
                // The socket is created for the endpoint's address family, so an IPv6 endpoint
                // needs no separate path.
                tcpClient = new TcpClient(endPoint.AddressFamily);
                tcpClient.Connect(endPoint);
                // With leaveInnerStreamOpen false, closing sslStream also closes the network
                // stream. Certificate acceptance is decided by certValidationCallback.
                sslStream = new SslStream(tcpClient.GetStream(), false, certValidationCallback);
                // host is the name checked against the server certificate; a name mismatch reaches
                // the validation callback as a policy error.
                sslStream.AuthenticateAsClient(host);
            }
            catch (Exception e)
            {
                // On failure the sockets are closed and the callback gets the exception before it
                // is rethrown, so the caller sees the failure both ways.
                Close();
                connectionCallback(this, new SecureConnectionResults(e));
                throw;
            }
            // The success callback runs only after TLS authentication has finished.
            connectionCallback(this, new SecureConnectionResults(null));
        }

        /// <summary> Reads into buffer; returns the number of bytes read, or -1 once the connection is closed or broken. </summary>
        public int ReadData(byte[] buffer)
        {
            try
            {
                int bytesRead = sslStream.Read(buffer, 0, buffer.Length);
                // A zero-byte read means the peer closed the stream. It is reported as -1 so the
                // caller takes its reconnect path.
                return bytesRead > 0 ? bytesRead : -1;
            }
            catch (Exception)
            {
                return -1;
            }
        }

        /// <summary> Writes the data; returns whether it was written. </summary>
        public bool WriteData(byte[] data)
        {
            try
            {
                // Writes are serialized on this object so the bytes of two packets are never
                // interleaved.
                lock (this)
                {
                    sslStream.Write(data);
                    sslStream.Flush();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// This can run more than once (after a failed connect, from Dispose, from the owner's
        /// cleanup); the fields are not reset.
        /// </summary>
        public void Close()
        {
            if (sslStream != null)
            {
                sslStream.Close();
            }
            if (tcpClient != null)
            {
                tcpClient.Close();
            }
        }

        public void Dispose()
        {
            Close();
        }
    }
}

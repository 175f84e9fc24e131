/*
 * Wraps one Socket so that callers can send and receive exact byte counts, looping until every
 * requested byte has moved and throwing a SocketException when the peer looks disconnected or a
 * call moves no bytes. Close sets the wrapped socket to null, and most members then take a null
 * branch instead of touching it. SendPulse frames a single status byte behind its encoded length,
 * so the receiving side reads the length and then that byte. A listening instance wraps each
 * accepted connection in a new SafeSocket through BeginAccept and EndAccept.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Threading;

namespace iSyncrWiFi
{
    class SafeSocket
    {
        /// <summary>
        /// Null after Close; every member that checks it then returns a neutral value or does
        /// nothing.
        /// </summary>
        private Socket _sock = null;
        /// <summary>
        /// Pulse codes; SendPulse sends one of these as a single byte.
        /// </summary>
        public const int FAILURE_PULSE = 0;
        public const int SUCCESS_PULSE = 1;
        public const int KEEP_ALIVE_PULSE = 2;

        public SafeSocket(
            System.Net.Sockets.AddressFamily addressFamily,
            System.Net.Sockets.SocketType socketType,
            System.Net.Sockets.ProtocolType protocolType)
        {
            _sock = new Socket(addressFamily, socketType, protocolType);
            // Both timeouts are in milliseconds, so a blocked send or receive gives up after 25
            // seconds.
            _sock.SendTimeout = 25000;
            _sock.ReceiveTimeout = 25000;
        }

        /// <summary>
        /// Wraps an existing socket, such as one accepted by EndAccept, without setting any
        /// timeouts.
        /// </summary>
        public SafeSocket(ref Socket sock)
        {
            _sock = sock;
        }

        public int getAvailableToRead()
        {
            if (_sock != null)
            {
                return _sock.Available;
            }
            else
            {
                // Returns 1, not 0, once the socket is closed.
                return 1;
            }
        }

        internal bool Poll(int p, SelectMode selectMode)
        {
            return _sock != null && _sock.Poll(p, selectMode);
        }

        public bool isAvailable()
        {
            // True only while the socket is open and has no buffered bytes to read.
            return _sock != null && _sock.Available == 0;
        }

        internal void Send(byte[] data)
        {
            _Send(data, data.Length);
        }

        internal void SendPulse(int input)
        {
            byte[] data = new byte[] { (byte) input };

            // The length prefix is the encoded form of 1, because a pulse is always one byte.
            byte[] len = BitHelper.Encode(data.Length);

            Send(len);
            Send(data);

        }

        /// <summary>
        /// Socket.Send may accept fewer bytes than asked, so this loop resends the rest from the
        /// new offset. For example, with 10 bytes where the first call takes 6, OffSet becomes 6
        /// and the next call sends the remaining 4. If len is zero or less, nothing is sent.
        /// </summary>
        internal void _Send(byte[] data, int len)
        {
            if (len > 0)
            {
                int OffSet = 0;
                do
                {

                    if (!_IsConnected())
                    {
                        Logger.Log("Not connected when sending");
                        throw new System.Net.Sockets.SocketException(10057);
                    }

                    int Await = 0;
                    if (_sock != null)
                    {
                        Await = _sock.Send(data, OffSet, len - (OffSet), System.Net.Sockets.SocketFlags.None);
                    }
                    // A closed wrapper leaves Await at 0, so that case also ends up here and
                    // throws.
                    if (Await <= 0)
                    {
                        Logger.Log("No bytes sent when sending");
                        throw new System.Net.Sockets.SocketException(11004);
                    }
                    OffSet += Await;
                    Thread.Sleep(0);
                } while (OffSet < len);
            }
        }

        internal byte[] ReceiveLazy(long len)
        {
            byte[] data = new byte[len];
            _Receive(data, len);
            return data;

        }

        internal byte[] ReceiveLazyNoTimeout(long len)
        {
            byte[] data = new byte[len];
            _ReceiveNoTimeout(data, len);
            return data;
        }
        internal void Receive(byte[] data)
        {
            _Receive(data, data.Length);
        }

        internal void Receive(byte[] data, long len)
        {
            _Receive(data, len);
        }

        private void _Receive(byte[] data, long len)
        {
            // Zero or negative lengths are rejected up front, so the loop below always runs at
            // least once.
            if (len <= 0)
            {
                throw new Exception("Invalid data length in _Receive().");
            }

            long readOffset = 0;
            while (readOffset < len)
            {
                if (!_IsConnected())
                {
                    Logger.Log("No bytes recieved");
                    throw new System.Net.Sockets.SocketException(10057);
                }
                long Await = 0;
                if (_sock != null)
                {
                    // Receive can return fewer bytes than requested, so each pass asks only for
                    // what is still missing.
                    Await = _sock.Receive(data, (int)readOffset, (int)(len - readOffset), System.Net.Sockets.SocketFlags.None);
                }
                if (Await <= 0)
                {
                    Logger.Log("No bytes recieved");
                    throw new System.Net.Sockets.SocketException(11004);
                }
                readOffset += Await;
                Thread.Sleep(0);
            }
        }

        private void _ReceiveNoTimeout(byte[] data, long len)
        {
            if (len <= 0)
            {
                throw new Exception("Invalid data length in _Receive().");
            }

            // Holds the current timeout so the finally block can restore it and later _Receive
            // calls still time out.
            int originalReadTimeout = 0;
            if (_sock != null)
            {
                originalReadTimeout = _sock.ReceiveTimeout;
                // A ReceiveTimeout of 0 makes Receive wait with no time limit.
                _sock.ReceiveTimeout = 0;
            }

            try
            {
                long readOffset = 0;
                while (readOffset < len)
                {
                    if (!_IsConnected())
                    {
                        throw new System.Net.Sockets.SocketException(10057);
                    }
                    long Await = 0;
                    if (_sock != null)
                    {
                        Await = _sock.Receive(data, (int)readOffset, (int)(len - readOffset), System.Net.Sockets.SocketFlags.None);
                    }
                    if (Await <= 0)
                    {
                        throw new System.Net.Sockets.SocketException(11004);
                    }
                    readOffset += Await;
                    Thread.Sleep(0);
                }
            }
            finally
            {
                if (_sock != null)
                {
                    _sock.ReceiveTimeout = originalReadTimeout;
                }
            }
        }

        /**
	 * More convenient way of adding socket options.
	 */
        internal void SetSocketOption(SocketOptionLevel socketOptionLevel,
                             SocketOptionName socketOptionName,
                             MulticastOption multicastOption)
        {
            // Unlike most members, this does not check for null, so it must be called before
            // Close.
            _sock.SetSocketOption(socketOptionLevel, socketOptionName, multicastOption);
        }

        /**
         * More convenient way of adding socket options.
         */
        internal void SetSocketOption(
            SocketOptionLevel socketOptionLevel,
            SocketOptionName socketOptionName,
            int p)
        {
            _sock.SetSocketOption(socketOptionLevel, socketOptionName, p);
        }

        internal void Connect(IPEndPoint ipep)
        {
            // Has no null check, so connecting after Close throws a NullReferenceException.
            _sock.Connect(ipep);
        }

        internal void Bind(IPEndPoint ipLocal)
        {
            if (_sock != null)
            {
                _sock.Bind(ipLocal);
            }
        }

        internal void Listen(int p)
        {
            if (_sock != null)
            {
                _sock.Listen(p);
            }
        }

        public IAsyncResult BeginAccept(AsyncCallback callback, object state)
        {
            // Returns null instead of starting an accept once the wrapper is closed.
            return _sock == null ? null : _sock.BeginAccept(callback, state);
        }

        internal SafeSocket EndAccept(IAsyncResult async)
        {
            if (_sock != null)
            {
                Socket theSocket = _sock.EndAccept(async);
                return new SafeSocket(ref theSocket);
            }
            else
            {
                return null;
            }
        }

        internal bool _IsConnected()
        {
            // Poll with SelectRead is true when data is waiting or when the connection has closed.
            // Readable with nothing available therefore counts as disconnected. A null socket
            // reports connected, which leaves the send and receive loops to fail on zero bytes
            // instead.
            return _sock == null || !_sock.Poll(1, SelectMode.SelectRead) || _sock.Available != 0;
        }

        internal void Close()
        {
            if (_sock != null)
            {
                _sock.Close();
                // Clearing the field here is what sends every later call into the null branches.
                _sock = null;
            }
        }

        ~SafeSocket()
        {
        }
    }
}

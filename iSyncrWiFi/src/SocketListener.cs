/*
 * Accepts TCP connections on a port and hands each accepted socket to a new SocketServer, numbered
 * by a running counter. The constructor only logs the host addresses and firewall authorizations,
 * and it swallows any error while doing so. StartListening binds to every IPv4 interface and
 * starts an asynchronous accept. Each accept callback removes servers that have stopped running,
 * admits new ones up to the cap, closes any extra connection, and then starts the next accept. One
 * lock object serializes startup, the callback and shutdown, and Dispose closes the sockets before
 * clearing the shared fields.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;

namespace iSyncrWiFi
{
	internal class SocketListener : IDisposable
	{
		/// <summary>
		/// The cap is checked after stopped servers are removed, so with sixteen still running, a
		/// seventeenth connection is accepted and closed at once.
		/// </summary>
		private const int MaxClients = 16;
		private DRAVONOSettings _settings = null;
		private SafeSocket _mainSocket;
		private List<SocketServer> _servers;

		// idFactory - used for distinguishing each client
		private int _index;

		/// <summary>
		/// Whether we have already Disposed
		/// </summary>
		private bool _disposed;
		private bool _isListening;
		public bool IsListening { get { return _isListening; } private set { _isListening = value; } }
		private object _lockObject = new object();

		public SocketListener(DRAVONOSettings settings)
		{
			_settings = settings;
			try
			{
				Logger.Log(String.Format("Hostname: {0}", _settings.HostName));
				var all = new System.Text.StringBuilder();
				foreach (ValidAddress a in _settings.GetAllAddresses())
				{
					all.Append(a.Address.ToString());
					all.Append(",");
				}
				Logger.Log(String.Format("All IPs: {0}", all.ToString()));
				Logger.Log(String.Format("Last IP: {0}", _settings.LastIP.ToString()));
			}
			catch (Exception) { }

			// check for the windows firewall
			try
			{
				var firewallManager = FirewallManager.Instance;
				Logger.Log(String.Format("Firewall Installed: {0}", firewallManager.IsFirewallInstalled.ToString()));
				Logger.Log(String.Format("Firewall Enabled: {0}", firewallManager.IsFirewallEnabled.ToString()));
				Logger.Log(String.Format("Firewall Authorizations: {0}", firewallManager.AppAuthorizationsAllowed.ToString()));
				if (firewallManager.IsFirewallInstalled && firewallManager.IsFirewallEnabled && firewallManager.AppAuthorizationsAllowed)
				{
					foreach (var p in firewallManager.GetAuthorizedAppPaths())
					{
						if (p.ToLower().Contains("isyncr"))
						{
							Logger.Log("Authorized: " + p);
						}
					}
				}
				var b = FirewallManager.Instance.AppAuthorizationsAllowed;
			}
			catch (Exception) { }
		}

		public void StartListening(int port)
		{
			{
				// Startup is skipped entirely when LastIP equals the empty string, and IsListening
				// then stays false.
				if (_settings.LastIP != "")
				{
					try
					{
						lock (_lockObject)
						{
							// The list is created under the lock, and BeginAccept is called inside
							// the same lock, so the callback cannot reach the list before it
							// exists.
							_servers = new List<SocketServer>();
							this._mainSocket = new SafeSocket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
							IPEndPoint ipLocal = new IPEndPoint(IPAddress.Any, port);
							// Bind to local IP Address
							this._mainSocket.Bind(ipLocal);
							// Start listening
							this._mainSocket.Listen(4);
							// Create the call back for any client connections...
							this._mainSocket.BeginAccept(new AsyncCallback(_OnClientConnect), null);
							IsListening = true;
							Logger.Log(String.Format("Listening on port {0}", port));
						}
					}
					catch (SocketException se)
					{
						// A socket error is logged rather than thrown. When the message says the
						// port is already in use, the user is also asked to pick another port.
						if (se.Message.Contains("Only one usage of each"))
						{
							MainForm.Notify("Configure A Different Port");
						}
						Logger.Log(se.Message);
					}
				}
			}
		}

		// This is the call back function, which will be invoked when a client is connected
		private void _OnClientConnect(IAsyncResult async)
		{
			lock (_lockObject)
			{
				// After Dispose the fields are null, so an accept that completes late must stop
				// here before using them.
				if (_disposed)
				{
					return;
				}
				try
				{
					// remove closed clients
					for (int i = 0; i < _servers.Count; i++)
					{
						if (!_servers[i].Running)
						{
							// Stepping i back after RemoveAt keeps the next entry from being
							// skipped; with stopped servers at indices 0 and 1, both are removed.
							_servers.RemoveAt(i);
							i--;
						}
					}

					// limit the max number of clients to something
					if (_servers.Count < MaxClients)
					{
						try
						{
							SafeSocket workerSocket = this._mainSocket.EndAccept(async);
							// The pre-increment numbers the first client 1, and the log line
							// reports that same value.
							_servers.Add(new SocketServer(workerSocket, _settings, ++_index));
							Logger.Log(String.Format("Client #{0} connected", _index));
						}
						catch (ObjectDisposedException)
						{
							System.Diagnostics.Debugger.Log(0, "1", "\n OnClientConnection: Socket has been closed\n");
						}
						catch (SocketException ex)
						{
							Logger.Log(ex.Message);
						}
					}
					else
					{
						try
						{
							// The connection is accepted only to be closed, so the client is refused.
							this._mainSocket.EndAccept(async).Close();
						}
						catch (Exception ex)
						{
							Logger.Log(ex.Message);
						}
						Console.Write("Max Number Of Clients. Connection Refused");
					}
				}
				finally
				{
					// create the call back for any client connections...
					try
					{
						// Re-arming in finally keeps accepting after a refused or failed client.
						// If the socket is already closed, the exception is ignored and accepting
						// stops.
						this._mainSocket.BeginAccept(new AsyncCallback(_OnClientConnect), null);
					}
					catch (Exception) { }
				}
			}
		}

		private void _CloseSockets()
		{
			// Holding the lock keeps the accept callback from adding to the list while it is being
			// walked and closed.
			lock (_lockObject)
			{
				if (this._mainSocket != null)
				{
					this._mainSocket.Close();
				}
				if (_servers != null)
				{
					foreach (SocketServer server in _servers)
					{
						server.Close();
					}
				}
			}
		}

		#region IDisposable Members

		/// <summary>
		/// Dispose the object
		/// </summary>
		public void Dispose() {
			Dispose(true);
            // Explicit disposal already released everything, so the finalizer need not run.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose managed or unmanaged resources
        /// </summary>
        /// <param name="disposing"></param>
        private void Dispose(bool disposing)
        {
            // Sockets are released only on explicit Dispose. The finalizer path skips this block
            // and just sets the flag below.
            if (!_disposed && disposing)
            {
				_CloseSockets();
				lock (_lockObject)
				{
					// Clear data
					_settings = null;
					_mainSocket = null;
					_servers = null;
					_isListening = false;
					_disposed = true;
				}
			}
            _disposed = true;
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~SocketListener()
        {
            Dispose(false);
        }
        #endregion
	}
}

using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

/*
	This is where most of the TCP server work is done.
	At the bottom you'll see the SendToAll, SendToAllExcept, and
	SendTo methods used for sending data over the wire.
*/

namespace KPA1500_Remote
{
	public class UserInOutEventArgs
	{
		private TcpServerClient _client;

		public UserInOutEventArgs(TcpServerClient client)
		{
			_client = client;
		}

		public TcpServerClient TcpServerClient
		{
			get { return _client; }
		}
	}

	public class DataAvailableEventArgs
	{
		private TcpServerClient _client;
		private NetworkReader _stream;

		public DataAvailableEventArgs(TcpServerClient client, NetworkReader stream)
		{
			_client = client;
			_stream = stream;
		}

		public TcpServerClient TcpServerClient
		{
			get { return _client; }
		}

		public NetworkReader Stream
		{
			get { return _stream; }
		}
	}

	/// <summary>
	/// Listens on all interfaces and runs one background thread per client. Broadcasts use
	/// asynchronous writes while holding the client list lock.
	/// </summary>
	class TcpServer
	{
		#region Fields

		TcpListener _listener;
		Thread _listenThread;
		bool isRunning = false;

		List<TcpServerClient> _clients = new List<TcpServerClient>();
		Object _clientsLock = new object();
		Object _userInOutLock = new object();
		Object _dataAvailableLock = new object();
		#endregion

		#region Properties
		public bool DetectLostClientConnections
		{ get; set; }

		public byte[] LostConnectionDetectionPacket
		{ get; set; }

		public int DetectLostClientConnectionsInterval
		{ get; set; }

		public int MaxConnections
		{ get; set; }

		public TimeSpan MaxConnectionTime
		{ get; set; }

		public int ClientCount
		{
			get
			{
				lock (_clientsLock)
				{
					return _clients.Count;
				}
			}
		}
		#endregion

		#region Events

		public event UserInOutEventHandler UserIn;
		public event UserInOutEventHandler UserOut;
		public event DataAvailableEventHandler DataAvailable; 

		#endregion

		#region Event Handlers

		/// <summary>
		/// UserIn and UserOut share a lock, so join and leave handlers never run at the same time
		/// on different client threads.
		/// </summary>
		public virtual void OnUserIn(TcpServerClient client)
		{
			lock (_userInOutLock)
			{
				if (UserIn != null)
					UserIn(this, new UserInOutEventArgs(client));
			}
		}

		public virtual void OnUserOut(TcpServerClient client)
		{
			lock (_userInOutLock)
			{
				if (UserOut != null)
					UserOut(this, new UserInOutEventArgs(client));
			}
		}

		/// <summary>
		/// A single lock for all clients means data handlers run one at a time across every client
		/// thread.
		/// </summary>
		public virtual void OnDataAvailable(TcpServerClient client, NetworkReader stream)
		{
			lock (_dataAvailableLock)
			{
				if (DataAvailable != null)
					DataAvailable(this, new DataAvailableEventArgs(client, stream));
			}
		}
		#endregion

		#region Constructors/Destructors

		public TcpServer()
		{
			DetectLostClientConnections = false;
			LostConnectionDetectionPacket = new byte[] {(byte)'\n'};
			DetectLostClientConnectionsInterval = 1000;
			MaxConnections = 10;
			MaxConnectionTime = TimeSpan.Zero;
		}

		#endregion

		#region Public Methods

		public bool Start(int tcpPort)
		{
			// Start works only after construction or after Stop, which clears both fields. It
			// returns false when already running, when the listener cannot be created (for
			// example, port out of range), or when listening fails (for example, port in use).
			if (_listener == null && _listenThread == null)
			{
				try
				{
					_listener = new TcpListener(IPAddress.Any, tcpPort);
				}
				catch (Exception)
				{  
					return false;
				}

				try
				{
					_listener.Start();
				}
				catch (Exception)
				{
					_listener = null;
					return false;
				}

				// Set before the thread starts, since the accept loop stops once it reads false.
				isRunning = true;

				_listenThread = new Thread(new ThreadStart(ListenForConnectionThread));
				_listenThread.Priority = ThreadPriority.BelowNormal;
				_listenThread.IsBackground = true;
				_listenThread.Start();

				return true;
			}
			else
				return false;
		}

		#endregion

		#region Private Threads

		private void ListenForConnectionThread()
		{
			TcpClient client;
			TcpServerClient serverClient;
			Thread clientThread;

			bool keepRunning = true;

			while (keepRunning)
			{
				// Polls every 10 ms instead of blocking in AcceptTcpClient, so the loop can notice
				// that isRunning has turned false.
				if (_listener.Pending())
				{
					client = null;

					try
					{
						client = _listener.AcceptTcpClient();
					}
					catch (Exception)
					{
						continue;
					}

					if (client != null)
					{
						// drop connections beyond the max
						if (ClientCount >= MaxConnections)
						{
							client.Close();
						}
						else
						{
							// launch a new thread for the current client
							serverClient = new TcpServerClient(client);

							// add the client here, so the next one is counted against the max
							lock (_clientsLock)
							{
								_clients.Add(serverClient);
							}
							clientThread = new Thread(new ParameterizedThreadStart(ProcessClientThread));
							clientThread.Priority = ThreadPriority.Normal;
							clientThread.IsBackground = true;
							clientThread.Start(serverClient); 
						}
					}
					else
					{
						Console.WriteLine("Client is null!");
					}
				}
				else
				{
					Thread.Sleep(10);
				}

				keepRunning = isRunning;
			}
		}

		private void ProcessClientThread(object obj)
		{
			TcpServerClient client = obj as TcpServerClient;

			if (client != null)
			{
				// create a network stream we will use for this client
				NetworkReader stream = new NetworkReader(client.TcpClient);

				// call any subscribers that a new user has joined
				OnUserIn(client);

				// Both counters advance only on idle 10 ms passes. With the default 1000 ms
				// interval, a probe is sent after 101 idle passes, and connected time is checked
				// about every 101 passes.
				int lostClientInterval = 0; // we don't need to scan for lost clients on every loop
				int connectedTimeInterval = 0; // don't check connected time on every loop either

				bool keepRunning = true;

				while (keepRunning)
				{
					// Waiting data is served first. Connected only reflects the last I/O, so a
					// dropped peer is usually caught by the probe write failing.
					if (client.TcpClient.Available > 0)
					{
						OnDataAvailable(client, stream);
					}
					else if (!client.TcpClient.Connected)
					{
						keepRunning = false;
					}
					else
					{
						// send a ping packet every interval to check if clients are still connected
						// these packets will trigger the OnUserOut better than polling with the Pending method can
						if (DetectLostClientConnections)
						{
							if (lostClientInterval > (DetectLostClientConnectionsInterval / 10))
							{
								lostClientInterval = 0;

								try
								{
									// Written synchronously, unlike SendTo, so a dead peer fails
									// here and ends this client's loop.
									client.TcpClient.GetStream().Write(LostConnectionDetectionPacket, 0, LostConnectionDetectionPacket.Length);
								}
								catch (System.IO.IOException)
								{
									keepRunning = false;
								}
								catch (InvalidOperationException)
								{
									keepRunning = false;
								}
							}

							lostClientInterval++;
						}

						// we'd like to have a max connected time
						// an idle client would otherwise be able to stay connected forever
						if (connectedTimeInterval > 100)
						{
							connectedTimeInterval = 0;

							// A MaxConnectionTime of zero, the default, means no limit.
							if (client.TcpClient != null && MaxConnectionTime != TimeSpan.Zero)
							{
								if (client.ConnectedTime > MaxConnectionTime)
								{
									keepRunning = false;
									client.TcpClient.Close();
									// Leaves the loop without the isRunning check, but the cleanup
									// below still runs.
									break;
								}
							}
						}

						connectedTimeInterval++;

						Thread.Sleep(10);
					}

					// when the server stops, end this client's loop
					if (keepRunning)
						keepRunning = isRunning;
				}

				// close the stream and the connection, so the client sees the server or its own link go
				stream.Close();
				client.TcpClient.Close();

				// remove the client from the connected clients list
				lock (_clientsLock)
				{
					if (_clients.Contains(client))
						_clients.Remove(client);
				}

				// call the OnUserOut subscribers; a stopping server's own teardown is no user leaving
				if (isRunning)
					OnUserOut(client);
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Clears isRunning first so the accept loop and every client loop exit. The listen thread
		/// gets 100 ms before it is aborted. Client threads are not joined: each closes its own
		/// socket when it next checks isRunning, and raises no UserOut because isRunning is false.
		/// </summary>
		public void Stop()
		{
			isRunning = false;

			// close any listening threads
			if (_listenThread != null)
			{
				if (_listenThread.IsAlive)
					if (!_listenThread.Join(100))
						_listenThread.Abort();
			}

			// stop listening for new clients
			if (_listener != null)
			{
				_listener.Stop();
			}

			_listener = null;
			_listenThread = null;
		}

		public bool SendTo(System.Net.Sockets.TcpClient client, string data)
		{
			return SendTo(client, Encoding.UTF8.GetBytes(data), 0, Encoding.UTF8.GetByteCount(data));
		}

		public int SendToAll(string data)
		{
			return SendToAll(Encoding.UTF8.GetBytes(data), 0, Encoding.UTF8.GetByteCount(data));
		}

		public int SendToAllExcept(TcpServerClient except, string data)
		{
			return SendToAllExcept(except, Encoding.UTF8.GetBytes(data), 0, Encoding.UTF8.GetByteCount(data));
		}

		/// <summary>
		/// Returns true once the write is queued, not when it is delivered, so a later failure is
		/// not reported here. Returns false when the client has no usable stream.
		/// </summary>
		public bool SendTo(System.Net.Sockets.TcpClient client, byte[] data, int offset, int size)
		{
			NetworkStream 	stream = null;

			try
			{
				stream = client.GetStream();
			}
			catch (Exception)
			{
				return false;
			}

			if (stream != null)
			{
				try
				{
					stream.BeginWrite(data, offset, size, null, null);
				}
				catch (Exception)
				{
					return false;
				}

				return true;
			}
			else
				return false;
		}

		public int SendToAll(byte[] data, int offset, int size)
		{
			int count = 0;

			// Holds _clientsLock for the whole broadcast, so clients cannot join or leave
			// mid-send. Returns how many writes were queued.
			lock (_clientsLock)
			{
				foreach (TcpServerClient client in _clients)
				{
					if (SendTo(client.TcpClient, data, offset, size))
						count++;
				}
			}
			
			return count;
		}

		public int SendToAllExcept(TcpServerClient except, byte[] data, int offset, int size)
		{
			int count = 0;

			lock (_clientsLock)
			{
				foreach (TcpServerClient client in _clients)
				{
					// Compared by reference, so a null except sends to everyone.
					if (client != except)
						if (SendTo(client.TcpClient, data, offset, size))
							count++;
				}
			}
			
			return count;
		}
		#endregion
	}
}

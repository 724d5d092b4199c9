/*
 * Connects a TCP client to a server, then runs a background thread that reads newline-ended text
 * lines and turns them into events. ConnectAndRun starts an asynchronous connect and blocks on a
 * ManualResetEvent that the connect callback sets. Only on success does it start the reader thread
 * and raise Connected. The reader loops while the socket is connected and _isRunning stays true;
 * Stop and Dispose clear that flag, and Disconnected fires when the loop ends. The Set methods
 * write "::"-separated commands ending in a newline and do not wait for the write to finish.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Net.Sockets;
using System.Net;
using RCF;

namespace KPA1500_Remote
{
	class AmpClient : TcpClient
	{
		public event EventHandler Connected;
		public event EventHandler Disconnected;
		public event ItemDataEventHandler Error;
		public event ItemDataEventHandler InvalidLogin;

		public event ItemDataEventHandler Bug;
		public event ItemDataEventHandler Info;
		public event ItemDataEventHandler FirmwareVer;
		public event ItemDataEventHandler SerialNum;
		public event ItemDataEventHandler Fault;
		public event ItemDataEventHandler Button;
		public event ItemDataEventHandler Dropdown;
		public event ItemDataEventHandler List;
		public event ItemDataEventHandler Message;
		public event ItemDataEventHandler Meter;
		public event ItemDataEventHandler Slider;
		public event ItemDataEventHandler Range;
		public event ItemDataEventHandler Status;
		
		/// <summary>
		/// Shared with the reader thread: Stop and Dispose clear it, and the loop checks it on each
		/// pass.
		/// </summary>
		private bool _isRunning = false;
		private Thread _runThread;
		/// <summary>
		/// Exists only while a ConnectAndRun call is waiting, so a second call made during that
		/// wait returns false at once.
		/// </summary>
		private ManualResetEvent _timeoutObject;
		/// <summary>
		/// Written by the connect callback and read only after the wait handle has been signalled.
		/// </summary>
		private bool _isConnectionSuccessful = false;
		/// <summary>
		/// Scratch buffer handed to the reader whenever a received line is discarded.
		/// </summary>
		private byte[] _clearBuffer = new byte[1024];

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Clearing the flag lets the reader thread leave its loop and raise Disconnected.
				_isRunning = false;
			}
			base.Dispose(disposing);
		}

		private void OnError(string data)
		{
			if (Error != null)
				Error(this, new ItemDataEventArgs(data, data));
		}

		/// <summary>
		/// Returns true only if the connect succeeds within timeoutSeconds; in that case the reader
		/// thread is already running when Connected is raised.
		/// </summary>
		public bool ConnectAndRun(string host, int port, int timeoutSeconds)
		{
			if (_timeoutObject == null)
			{
				_timeoutObject = new ManualResetEvent(false);
				try
				{
					// Passes this as the state object, which the callback casts back to reach
					// EndConnect.
					BeginConnect(GetIPv4FromString(host), port, new AsyncCallback(AsyncCallbackConnect), this);
				}
				catch (Exception ex)
				{
					// no connect was started, so no callback will end the wait
					OnError(ex.Message);
					_isConnectionSuccessful = false;
					_timeoutObject.Set();
				}
				// A true result means either the callback or the catch above signalled, so the
				// success flag decides the outcome.
				if (_timeoutObject.WaitOne(TimeSpan.FromSeconds(timeoutSeconds), false))
				{
					if (!_isConnectionSuccessful)
					{
						_timeoutObject.Close();
						_timeoutObject = null;
						return false;
					}
				}
				else
				{
					// timed out: the connect's callback may still set the handle, so it is not closed here
					_timeoutObject = null;
					return false;
				}
				Run();
				_timeoutObject.Close();
				_timeoutObject = null;
				if (Connected != null)
					Connected(this, EventArgs.Empty);
				return true;
			}
			return false;
		}

		private IPAddress GetIPv4FromString(string host)
		{
			try
			{
				IPAddress[] ipAddresses = Dns.GetHostAddresses(host);
				foreach (IPAddress ipa in ipAddresses)
				{
					if (ipa.AddressFamily == AddressFamily.InterNetwork)
						return ipa;
				}
				if (ipAddresses.Length > 0)
					return ipAddresses[0];
				return IPAddress.Loopback;
			}
			catch (Exception)
			{
				return IPAddress.Loopback;
			}
		}

		private void AsyncCallbackConnect(IAsyncResult asyncresult)
		{
			try
			{
				_isConnectionSuccessful = false;
				TcpClient client = asyncresult.AsyncState as TcpClient;
				// If the socket is already gone, EndConnect is skipped and the attempt counts as
				// failed.
				if (client.Client != null)
				{
					client.EndConnect(asyncresult);
					_isConnectionSuccessful = true;
				}
			}
			catch (Exception)
			{
				_isConnectionSuccessful = false;
			}
			finally
			{
				// Null-conditional because the waiting call clears the field when it times out.
				_timeoutObject?.Set();
			}
		}

		public void Run()
		{
			// Only one reader thread is started per instance, so later calls do nothing. Being a
			// background thread, it does not keep the process alive.
			if (_runThread == null)
			{
				_runThread = new Thread(new ThreadStart(RunThread));
				_runThread.Priority = ThreadPriority.BelowNormal;
				_runThread.IsBackground = true;
				_runThread.Start();
			}
		}

		private void RunThread()
		{
			if (base.Connected)
			{
				_isRunning = true;
				// A local flag lets a failed heartbeat end the loop without touching the shared
				// _isRunning.
				bool keepAlive = _isRunning;

				NetworkReader networkReader = new NetworkReader(this);
				byte[] bufferArray = new byte[2048];
				int bufferLength = 0;
				System.Diagnostics.Stopwatch keepAliveTimer = new System.Diagnostics.Stopwatch();
				keepAliveTimer.Start();
				while (keepAlive && _isRunning)
				{
					if (!base.Connected || !_isRunning)
					{
						keepAlive = false;
					}
					else if (this.Available > 0)
					{
						// Reads up to a newline into bufferArray and returns the byte count; a
						// count of zero or less is ignored.
						bufferLength = networkReader.ReadTo(ref bufferArray, '\n', 5000);
						if (bufferLength > 0)
						{
							keepAliveTimer.Restart();
							// Strips the trailing newline and then the carriage return, so
							// "amp::fir::1.2\r\n" becomes "amp::fir::1.2".
							ProcessReadData(this, networkReader, Encoding.UTF8.GetString(bufferArray, 0, bufferLength).TrimEnd('\n').TrimEnd('\r'));
						}
					}
					else
					{
						// After more than 5 seconds with no received line and no heartbeat, a
						// single newline is sent. If that write throws, the loop ends.
						if (keepAliveTimer.Elapsed.TotalSeconds > 5.0)
						{
							keepAliveTimer.Restart();
							try
							{
								byte[] heartbeat = new byte[] { (byte)'\n' };
								this.GetStream().Write(heartbeat, 0, heartbeat.Length);
								Console.WriteLine("Client sending heartbeat");
							}
							catch (Exception)
							{
								keepAlive = false;
							}
						}
						// Keeps the idle loop from spinning.
						Thread.Sleep(10);
					}
				}
			}
			// Raised on the reader thread, including when the socket was not connected when the
			// thread started.
			if (Disconnected != null)
				Disconnected(this, EventArgs.Empty);
		}

		public void Stop()
		{
			_isRunning = false;
		}

		private void ProcessReadData(TcpClient client, NetworkReader stream, string data)
		{
			// A line needs more than 5 characters to be routed. For example, "amp::" on its own is
			// 5 characters, so it falls to the discard branch.
			if (data.Length > 5)
			{
				switch (data.Substring(0, 5))
				{
					case "amp::":
						// Strips "amp::", so "amp::button::Tune::On" becomes "button::Tune::On"
						// and is dispatched under "but".
						ProcessAmpData(client, data.Substring(5));
						break;
					case "serve":
						// Removes the 8 characters of "server::" before handing the rest on.
						if (data.Length > 8)
							ProcessServerData(client, data.Substring(8));
						break;
					default:
						stream.ReadExistingBytes(ref _clearBuffer);
						break;
				}
			}
			else if (data.Length > 0)
			{
				stream.ReadExistingBytes(ref _clearBuffer);
			}
		}

		private void ProcessAmpData(TcpClient client, string data)
		{
			if (data.Length > 3)
			{
			// Only the first three characters select the event. The first five cases pass item 1
			// as both arguments; the rest pass item 1 and item 2.
			switch (data.Substring(0, 3))
			{
				case "fir":
					if (FirmwareVer != null)
						FirmwareVer(this, new ItemDataEventArgs(Protocol.GetItemByKey(data, 1), Protocol.GetItemByKey(data, 1)));
					break;
                case "ser":
					if (SerialNum != null)
						SerialNum(this, new ItemDataEventArgs(Protocol.GetItemByKey(data, 1), Protocol.GetItemByKey(data, 1)));
					break;
				case "bug":
					if (Bug != null)
						Bug(this, new ItemDataEventArgs(Protocol.GetItemByKey(data, 1), Protocol.GetItemByKey(data, 1)));
					break;
				case "inf":
					if (Info != null)
						Info(this, new ItemDataEventArgs(Protocol.GetItemByKey(data, 1), Protocol.GetItemByKey(data, 1)));
					break;
				case "fau":
					if (Fault != null)
						Fault(this, new ItemDataEventArgs(Protocol.GetItemByKey(data, 1), Protocol.GetItemByKey(data, 1)));
					break;
				case "but":
					if (Button != null)
						Button(this, new ItemDataEventArgs(Protocol.GetItemByKey(data, 1), Protocol.GetItemByKey(data, 2)));
					break;
				case "sta":
					if (Status != null)
						Status(this, new ItemDataEventArgs(Protocol.GetItemByKey(data, 1), Protocol.GetItemByKey(data, 2)));
					break;
				case "mes":
					if (Message != null)
						Message(this, new ItemDataEventArgs(Protocol.GetItemByKey(data, 1), Protocol.GetItemByKey(data, 2)));
					break;
				case "met":
					if (Meter != null)
						Meter(this, new ItemDataEventArgs(Protocol.GetItemByKey(data, 1), Protocol.GetItemByKey(data, 2)));
					break;
				case "lis":
					if (List != null)
						List(this, new ItemDataEventArgs(Protocol.GetItemByKey(data, 1), Protocol.GetItemByKey(data, 2)));
					break;
				case "dro":
					if (Dropdown != null)
						Dropdown(this, new ItemDataEventArgs(Protocol.GetItemByKey(data, 1), Protocol.GetItemByKey(data, 2)));
					break;
				case "ran":
					if (Range != null)
						Range(this, new ItemDataEventArgs(Protocol.GetItemByKey(data, 1), Protocol.GetItemByKey(data, 2)));
					break;
				case "sli":
					if (Slider != null)
						Slider(this, new ItemDataEventArgs(Protocol.GetItemByKey(data, 1), Protocol.GetItemByKey(data, 2)));
					break;
				default:
					// Unmatched keys are only logged.
					Console.WriteLine("Unknown:" + data);
					break;
			}
			}
		}

		private void ProcessServerData(TcpClient client, string data)
		{
			if (data.Length > 5)
			{
			switch (data.Substring(0, 5))
			{
				case "login":
					// "invalid" may appear anywhere in the line. The text after the first 16
					// characters is passed on, so "login::invalid::Bad password" yields "Bad
					// password".
					if (data.Contains("invalid"))
					{
						if (data.Length > 16)
						{
							if (InvalidLogin != null)
							{
								InvalidLogin(this, new ItemDataEventArgs(data.Substring(16), data.Substring(16)));
							}
						}
					}
					break;
				default:
					break;
			}
			}
		}

		/// <summary>
		/// The user and password are joined as they are, so they must not contain "::" or a
		/// newline. True means the write was started, not that it completed; false means GetStream
		/// or BeginWrite threw.
		/// </summary>
		public bool SetLogin(string user, string pass)
		{
			byte[] buffer = Encoding.UTF8.GetBytes("server::login::" + user + "::" + pass + "\n");
			try
			{
				this.GetStream().BeginWrite(buffer, 0, buffer.Length, null, this);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Same framing and return rules as SetLogin, using the "amp::button" prefix.
		/// </summary>
		public bool SetButton(string name, string value)
		{
			byte[] buffer = Encoding.UTF8.GetBytes("amp::button::" + name + "::" + value + "\n");
			try
			{
				this.GetStream().BeginWrite(buffer, 0, buffer.Length, null, this);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Same as SetButton but with the "dropdown" key.
		/// </summary>
		public bool SetDropdown(string name, string value)
		{
			byte[] buffer = Encoding.UTF8.GetBytes("amp::dropdown::" + name + "::" + value + "\n");
			try
			{
				this.GetStream().BeginWrite(buffer, 0, buffer.Length, null, this);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
		/// <summary>
		/// Same as SetButton but with the "slider" key.
		/// </summary>
		public bool SetSlider(string name, string value)
		{
			byte[] buffer = Encoding.UTF8.GetBytes("amp::slider::" + name + "::" + value + "\n");
			try
			{
				this.GetStream().BeginWrite(buffer, 0, buffer.Length, null, this);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
	}
}

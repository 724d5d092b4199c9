// Stand-in for the driver of the RCF amplifier library, which can't be had here. It talks to a
// KPA1500, or to the stand-in in stubs/Kpa1500, over a serial port or TCP with the ^CODE; commands
// listed in the README, and has only the members KPA1500 Remote calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace RCF
{
	public class AmpState
	{
		public bool isConnected;

		// the last value of every Button item
		public Dictionary<string, string> button = new Dictionary<string, string>();

		// what was last reported of each item; an item missing here is dirty
		internal Dictionary<string, string> reported = new Dictionary<string, string>();

		public void FlagAllDirty(bool dirty)
		{
			if (dirty)
				lock (reported)
					reported.Clear();
		}
	}

	public class Amplifier : IDisposable
	{
		public enum Drivers
		{
			amp_KPA1500
		}

		private static readonly string[] Codes = { "ON", "OS", "AN", "AI", "TP", "PL", "AD", "FS", "BN", "FC", "WS", "VI", "TM", "FL" };
		private static readonly string[] Bands = { "160m", "80m", "60m", "40m", "30m", "20m", "17m", "15m", "12m", "10m", "6m" };
		private static readonly Dictionary<string, string> Faults = new Dictionary<string, string>
		{
			{ "12", "High Reflected Power soft" },
			{ "60", "PA Overcurrent hard" }
		};

		private string _comPort;
		private int _baudRate;
		private int _responseTimeout;
		private bool _useNetwork;
		private string _host;
		private int _port;

		private IDisposable _link;
		private Stream _stream;
		private volatile bool _running = false;
		private volatile bool _linkLost = false;
		private Object _sync = new Object();
		private Object _writeLock = new Object();
		private Dictionary<string, string> _values = new Dictionary<string, string>();
		private HashSet<string> _answered = new HashSet<string>();

		public event EventHandler Connected;
		public event EventHandler Disconnected;
		public event ItemDataEventHandler Button;
		public event ItemDataEventHandler Dropdown;
		public event ItemDataEventHandler Slider;
		public event ItemDataEventHandler Meter;
		public event ItemDataEventHandler Fault;
		public event ItemDataEventHandler Info;
		public event ItemDataEventHandler Bug;
		public event ItemDataEventHandler SerialNum;
		public event ItemDataEventHandler FirmwareVer;
		public event ItemDataEventHandler List;
		public event ItemDataEventHandler Range;
		public event ItemDataEventHandler Message;
		public event ItemDataEventHandler Status;

		public AmpState AmpState
		{ get; private set; }

		public Amplifier(Drivers driver, string comPort, int baudRate, int responseTimeoutMs, bool useNetwork, string host, int port, string unused1, string unused2, bool unused3)
		{
			_comPort = comPort;
			_baudRate = baudRate;
			_responseTimeout = responseTimeoutMs;
			_useNetwork = useNetwork;
			_host = host;
			_port = port;
			AmpState = new AmpState();
		}

		public bool ConnectAndWait(int timeoutMs)
		{
			try
			{
				if (_useNetwork)
				{
					TcpClient client = new TcpClient();
					_link = client;
					IAsyncResult result = client.BeginConnect(_host, _port, null, null);
					if (!result.AsyncWaitHandle.WaitOne(timeoutMs))
						throw new TimeoutException();
					client.EndConnect(result);
					_stream = client.GetStream();
				}
				else
				{
					SerialPort serial = new SerialPort(_comPort, _baudRate);
					_link = serial;
					serial.ReadTimeout = 200;
					serial.Open();
					_stream = serial.BaseStream;
				}
			}
			catch (Exception)
			{
				Close(true);
				return false;
			}

			_running = true;
			Thread readThread = new Thread(new ThreadStart(ReadThread));
			readThread.IsBackground = true;
			readThread.Start();

			if (Ask(timeoutMs) < Codes.Length)
			{
				Close(true);
				return false;
			}

			// nothing is raised from another thread while the caller waits here
			AmpState.isConnected = true;
			Items();
			if (Connected != null)
				Connected(this, EventArgs.Empty);

			Thread pollThread = new Thread(new ThreadStart(PollThread));
			pollThread.IsBackground = true;
			pollThread.Start();
			return true;
		}

		public void Close(bool unused)
		{
			_running = false;
			AmpState.isConnected = false;

			IDisposable link = _link;
			_link = null;
			_stream = null;

			if (link != null)
			{
				try
				{
					link.Dispose();
				}
				catch (Exception)
				{
				}
			}

			lock (_sync)
				Monitor.PulseAll(_sync);
		}

		public void Dispose()
		{
			Close(true);
		}

		// ANT1 and ANT2 select their antenna whatever the value: MainForm's antenna buttons check
		// themselves before their click handler reads them
		public void SetButton(string name, string value)
		{
			bool on = Numeric.ToBool(value);

			switch (name)
			{
				case "PWR": Send("ON" + Numeric.FromBool(on)); break;
				case "OPER": Send("OS" + Numeric.FromBool(on)); break;
				case "STBY": Send("OS" + Numeric.FromBool(!on)); break;
				case "ANT1": Send("AN1"); break;
				case "ANT2": Send("AN2"); break;
				case "ATU": Send("AI" + Numeric.FromBool(on)); break;
				case "BYP": Send("AI" + Numeric.FromBool(!on)); break;
				case "TUNE": Send("TP" + Numeric.FromBool(on)); break;
				case "CLEAR": Send("FLC"); break;
				case "PF1":
				case "PF2": Send(name); break;
			}
		}

		public void SetDropdown(string name, string value)
		{
			int band = Array.IndexOf(Bands, value);

			if (name == "Band" && band >= 0)
				Send("BN" + band.ToString("00"));
		}

		public void SetSlider(string name, string value)
		{
			if (name == "Fan Speed")
				Send("FC" + Numeric.ToInt(value));
		}

		private void Send(string message)
		{
			byte[] bytes = Encoding.ASCII.GetBytes("^" + message + ";");
			Stream stream = _stream;

			if (stream == null)
				return;

			try
			{
				lock (_writeLock)
					stream.Write(bytes, 0, bytes.Length);
			}
			catch (Exception)
			{
				_linkLost = true;
			}
		}

		// sends a GET for every code and waits up to ms for the answers; returns how many came
		private int Ask(int ms)
		{
			lock (_sync)
				_answered.Clear();

			foreach (string code in Codes)
				Send(code);

			DateTime end = DateTime.Now.AddMilliseconds(ms);
			TimeSpan left;

			lock (_sync)
			{
				while (_answered.Count < Codes.Length && _running && !_linkLost && (left = end - DateTime.Now) > TimeSpan.Zero)
					Monitor.Wait(_sync, left);

				return _answered.Count;
			}
		}

		private void ReadThread()
		{
			Stream stream = _stream;
			StringBuilder message = new StringBuilder();
			byte[] buffer = new byte[256];

			while (_running)
			{
				int count;

				try
				{
					count = stream.Read(buffer, 0, buffer.Length);
				}
				catch (TimeoutException)
				{
					continue;
				}
				catch (Exception)
				{
					count = 0;
				}

				if (count <= 0)
					break;

				for (int i = 0; i < count; i++)
				{
					char c = (char)buffer[i];

					if (c == '^')
						message.Length = 0;
					else if (c == ';')
						Store(message.ToString());
					else
						message.Append(c);
				}
			}

			lock (_sync)
			{
				_linkLost = true;
				Monitor.PulseAll(_sync);
			}
		}

		private void Store(string message)
		{
			if (message.Length <= 2 || Array.IndexOf(Codes, message.Substring(0, 2)) < 0)
				return;

			lock (_sync)
			{
				_values[message.Substring(0, 2)] = message.Substring(2);
				_answered.Add(message.Substring(0, 2));
				Monitor.PulseAll(_sync);
			}
		}

		private void PollThread()
		{
			while (_running)
			{
				DateTime next = DateTime.Now.AddMilliseconds(200);

				if (Ask(_responseTimeout) == 0 || _linkLost)
				{
					if (_running)
					{
						_running = false;
						AmpState.isConnected = false;
						if (Disconnected != null)
							Disconnected(this, EventArgs.Empty);
					}
					return;
				}

				Report();

				TimeSpan left = next - DateTime.Now;
				if (left > TimeSpan.Zero)
					Thread.Sleep(left);
			}
		}

		// raises the event of every item that changed or is dirty
		private void Report()
		{
			List<string[]> changed = new List<string[]>();

			lock (AmpState.reported)
			{
				foreach (string[] item in Items())
				{
					string last;
					if (AmpState.reported.TryGetValue(item[0] + item[1], out last) && last == item[2])
						continue;

					AmpState.reported[item[0] + item[1]] = item[2];
					changed.Add(item);
				}
			}

			foreach (string[] item in changed)
			{
				if (!_running)
					return;

				ItemDataEventHandler handler = null;
				switch (item[0])
				{
					case "Button": handler = Button; break;
					case "Dropdown": handler = Dropdown; break;
					case "Slider": handler = Slider; break;
					case "Meter": handler = Meter; break;
					case "Fault": handler = Fault; break;
				}

				if (handler != null)
					handler(this, new ItemDataEventArgs(item[1], item[2]));
			}
		}

		// every item as { event, item, data }, from the amplifier's last answers
		private List<string[]> Items()
		{
			Dictionary<string, string> v;
			lock (_sync)
				v = new Dictionary<string, string>(_values);

			int band = Numeric.ToInt(v["BN"]);
			int swr = Numeric.ToInt(Field(v["WS"], 1));
			string fault;
			if (v["ON"] == "0")
				fault = "AMP OFF";
			else if (v["FL"] == "00")
				fault = "AMP ON";
			else if (!Faults.TryGetValue(v["FL"], out fault))
				fault = "Fault " + v["FL"] + " hard";

			List<string[]> items = new List<string[]>
			{
				new[] { "Button", "PWR", v["ON"] },
				new[] { "Button", "OPER", v["OS"] },
				new[] { "Button", "STBY", Numeric.FromBool(v["OS"] != "1") },
				new[] { "Button", "ANT1", Numeric.FromBool(v["AN"] == "1") },
				new[] { "Button", "ANT2", Numeric.FromBool(v["AN"] == "2") },
				new[] { "Button", "ATU", v["AI"] },
				new[] { "Button", "BYP", Numeric.FromBool(v["AI"] != "1") },
				new[] { "Button", "TUNE", v["TP"] },
				new[] { "Button", "MaxPower", v["PL"] + "W" },
				new[] { "Button", "AttReason", v["AD"] },
				new[] { "Button", "FANSPEED", v["FS"] },
				new[] { "Dropdown", "Band", (band >= 0 && band < Bands.Length) ? Bands[band] : v["BN"] },
				new[] { "Slider", "Fan Speed", v["FC"] },
				new[] { "Meter", "Power", Field(v["WS"], 0) },
				new[] { "Meter", "SWR", (swr == 0) ? "0" : (swr / 10.0).ToString("0.0", CultureInfo.InvariantCulture) },
				new[] { "Meter", "Voltage", Field(v["VI"], 0) },
				new[] { "Meter", "Current", Field(v["VI"], 1) },
				new[] { "Meter", "Temp", v["TM"] },
				new[] { "Fault", "Fault", fault }
			};

			foreach (string[] item in items)
				if (item[0] == "Button")
					AmpState.button[item[1]] = item[2];

			return items;
		}

		private static string Field(string value, int index)
		{
			string[] fields = value.Split(' ');
			return (index < fields.Length) ? fields[index] : "";
		}
	}
}

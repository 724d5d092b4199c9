// Stand-in for the KPA1500 amplifier, a device that is not rebuilt: it holds one value per
// command code, answers each GET (^ON;) with it (^ON0;), stores and prints each SET (^ON1;), and
// serves one TCP client at a time on 127.0.0.1. Lines typed on its console in the same form
// (^WS1600 018;) are applied the same way, so whoever runs it drives readings and faults by hand.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Kpa1500
{
	public class Device
	{
		private Dictionary<string, string> _values = new Dictionary<string, string>
		{
			{ "ON", "0" }, { "OS", "0" }, { "AN", "1" }, { "AI", "1" }, { "TP", "0" }, { "PL", "1000" }, { "AD", "None" },
			{ "FS", "0" }, { "BN", "05" }, { "FC", "0" }, { "WS", "000 000" }, { "VI", "000 000" }, { "TM", "025" }, { "FL", "00" }
		};

		private TcpListener _listener;
		private TcpClient _client;
		private volatile bool _running = false;

		public TextWriter Log = Console.Out;

		public int Port
		{
			get { return ((IPEndPoint)_listener.LocalEndpoint).Port; }
		}

		public string this[string code]
		{
			get { lock (_values) return _values[code]; }
		}

		public void Start(int port)
		{
			_listener = new TcpListener(IPAddress.Loopback, port);
			_listener.Start();
			_running = true;

			Thread thread = new Thread(new ThreadStart(Serve));
			thread.IsBackground = true;
			thread.Start();
		}

		// stops listening and drops the client, as a lost link would
		public void Stop()
		{
			_running = false;
			_listener.Stop();

			TcpClient client = _client;
			if (client != null)
				client.Close();
		}

		// applies every message of a line as if a client had sent it; a GET's answer is printed
		public void Apply(string line)
		{
			foreach (string message in line.Split(';'))
			{
				string answer = Handle(message.Trim().TrimStart('^'));
				if (answer != null)
					Log.WriteLine(answer);
			}
		}

		// returns the answer to a GET, null for anything else
		private string Handle(string message)
		{
			if (message.Length < 2)
				return null;

			string code = message.Substring(0, 2);
			string value = message.Substring(2);

			lock (_values)
			{
				if (code == "PF")
				{
					Log.WriteLine("SET ^" + message + ";");
					return null;
				}

				if (!_values.ContainsKey(code))
					return null;

				if (value.Length == 0)
					return "^" + code + _values[code] + ";";

				_values[code] = (code == "FL" && value == "C") ? "00" : value;
				Log.WriteLine("SET ^" + message + ";");
				return null;
			}
		}

		private void Serve()
		{
			while (_running)
			{
				try
				{
					_client = _listener.AcceptTcpClient();
				}
				catch (Exception)
				{
					return;
				}

				try
				{
					NetworkStream stream = _client.GetStream();
					StringBuilder message = new StringBuilder();
					byte[] buffer = new byte[256];
					int count;

					while ((count = stream.Read(buffer, 0, buffer.Length)) > 0)
					{
						for (int i = 0; i < count; i++)
						{
							char c = (char)buffer[i];

							if (c == '^')
							{
								message.Length = 0;
							}
							else if (c == ';')
							{
								string answer = Handle(message.ToString());
								if (answer != null)
								{
									byte[] bytes = Encoding.ASCII.GetBytes(answer);
									stream.Write(bytes, 0, bytes.Length);
								}
							}
							else
							{
								message.Append(c);
							}
						}
					}
				}
				catch (Exception)
				{
				}

				_client.Close();
			}
		}

		public static void Main(string[] args)
		{
			Device device = new Device();
			device.Start((args.Length > 0) ? Int32.Parse(args[0]) : 1500);
			Console.WriteLine("KPA1500 stand-in listening on 127.0.0.1:" + device.Port);

			string line;
			while ((line = Console.ReadLine()) != null)
				device.Apply(line);

			// with no console left, keep serving
			Thread.Sleep(Timeout.Infinite);
		}
	}
}

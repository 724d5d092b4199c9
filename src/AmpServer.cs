/*
 * Bridges an amplifier object to TCP clients with a line protocol of "::"-separated fields. After
 * AttachAmp subscribes to the amplifier's events, each event becomes an "amp::<kind>::..." line
 * that is broadcast to every connected client, whether it has logged in or not. Incoming lines
 * arrive through OnDataAvailable, and their first five characters choose a handler. They go either
 * to the login check or, for clients that have logged in, to the amplifier's button, dropdown and
 * slider setters. Login state is kept on each TcpServerClient, while the credentials and the
 * current amplifier are kept on this server.
 */
using System;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;

namespace KPA1500_Remote
{
	class AmpServer : TcpServer
	{
		private RCF.Amplifier _amp;

		/// <summary>
		/// ProcessServerData compares logins against these credentials. SetLogin replaces them, and
		/// clients that have already logged in stay logged in.
		/// </summary>
		private string _user = "admin";
		private string _pass = "admin";

		/// <summary>
		/// Each client calls OnDataAvailable from its own thread, so this lock lets only one
		/// client's lines use _buffer at a time.
		/// </summary>
		private Object _dataAvailableLock = new Object();
		/// <summary>
		/// This is only a starting value, because ReadTo replaces the array with a new one sized to
		/// each line.
		/// </summary>
		private byte[] _buffer = new byte[2048];

		public AmpServer()
		{
			// Sends one newline to each idle client about every 1000 ms, so a dead connection
			// fails on write and that client's loop ends; clients receive these as empty lines.
			DetectLostClientConnections = true;
			DetectLostClientConnectionsInterval = 1000;
			LostConnectionDetectionPacket = new byte[] { (byte)'\n' };
			MaxConnections = 10;
		}

		public void SetLogin(string user, string pass)
		{
			_user = user;
			_pass = pass;
		}

		// attach server events to the amplifier
		public bool AttachAmp(RCF.Amplifier amp)
		{
			// A null amplifier leaves the current one in place and returns false. Attaching twice
			// subscribes each handler twice, so each event is then broadcast twice.
			if (amp != null)
			{
				_amp = amp;

				amp.Bug += new RCF.ItemDataEventHandler(amp_Bug);
				amp.Button += new RCF.ItemDataEventHandler(amp_Button);
				amp.Dropdown += new RCF.ItemDataEventHandler(amp_Dropdown);
				amp.Fault += new RCF.ItemDataEventHandler(amp_Fault);
				amp.FirmwareVer += new RCF.ItemDataEventHandler(amp_FirmwareVer);
				amp.Info += new RCF.ItemDataEventHandler(amp_Info);
				amp.List += new RCF.ItemDataEventHandler(amp_List);
				amp.Message += new RCF.ItemDataEventHandler(amp_Message);
				amp.Meter += new RCF.ItemDataEventHandler(amp_Meter);
				amp.Range += new RCF.ItemDataEventHandler(amp_Range);
				amp.SerialNum += new RCF.ItemDataEventHandler(amp_SerialNum);
				amp.Slider += new RCF.ItemDataEventHandler(amp_Slider);
				amp.Status += new RCF.ItemDataEventHandler(amp_Status);

				return true;
			}

			return false;
		}

		// remove server events from the amplifier
		public void RemoveAmp(RCF.Amplifier amp)
		{
			// Fresh delegates unsubscribe because delegates compare equal by target and method.
			// _amp is cleared whichever amplifier is passed, which stops client commands until
			// AttachAmp runs again.
			if (amp != null)
			{
				amp.Bug -= new RCF.ItemDataEventHandler(amp_Bug);
				amp.Button -= new RCF.ItemDataEventHandler(amp_Button);
				amp.Dropdown -= new RCF.ItemDataEventHandler(amp_Dropdown);
				amp.Fault -= new RCF.ItemDataEventHandler(amp_Fault);
				amp.FirmwareVer -= new RCF.ItemDataEventHandler(amp_FirmwareVer);
				amp.Info -= new RCF.ItemDataEventHandler(amp_Info);
				amp.List -= new RCF.ItemDataEventHandler(amp_List);
				amp.Message -= new RCF.ItemDataEventHandler(amp_Message);
				amp.Meter -= new RCF.ItemDataEventHandler(amp_Meter);
				amp.Range -= new RCF.ItemDataEventHandler(amp_Range);
				amp.SerialNum -= new RCF.ItemDataEventHandler(amp_SerialNum);
				amp.Slider -= new RCF.ItemDataEventHandler(amp_Slider);
				amp.Status -= new RCF.ItemDataEventHandler(amp_Status);

				_amp = null;
			}
		}

		private void amp_Info(object sender, RCF.ItemDataEventArgs e)
		{
			SendToAll("amp::info::" + e.Data + "\n");
		}

		private void amp_FirmwareVer(object sender, RCF.ItemDataEventArgs e)
		{
			SendToAll("amp::firmware::" + e.Data + "\n");
		}

		private void amp_Fault(object sender, RCF.ItemDataEventArgs e)
		{
			SendToAll("amp::fault::" + e.Data + "\n");
		}

		private void amp_SerialNum(object sender, RCF.ItemDataEventArgs e)
		{
			SendToAll("amp::serial::" + e.Data + "\n");
		}

		private void amp_Status(object sender, RCF.ItemDataEventArgs e)
		{
			// Events that carry an Item add it as a field, so a status event with Item "x" and
			// Data "1" goes out as "amp::status::x::1".
			SendToAll("amp::status::" + e.Item + "::" + e.Data + "\n");
		}

		private void amp_Slider(object sender, RCF.ItemDataEventArgs e)
		{
			SendToAll("amp::slider::" + e.Item + "::" + e.Data + "\n");
		}

		private void amp_Range(object sender, RCF.ItemDataEventArgs e)
		{
			SendToAll("amp::range::" + e.Item + "::" + e.Data + "\n");
		}

		private void amp_Meter(object sender, RCF.ItemDataEventArgs e)
		{
			SendToAll("amp::meter::" + e.Item + "::" + e.Data + "\n");
		}

		private void amp_Message(object sender, RCF.ItemDataEventArgs e)
		{
			SendToAll("amp::message::" + e.Item + "::" + e.Data + "\n");
		}

		private void amp_List(object sender, RCF.ItemDataEventArgs e)
		{
			SendToAll("amp::list::" + e.Item + "::" + e.Data + "\n");
		}

		private void amp_Dropdown(object sender, RCF.ItemDataEventArgs e)
		{
			SendToAll("amp::dropdown::" + e.Item + "::" + e.Data + "\n");
		}

		private void amp_Button(object sender, RCF.ItemDataEventArgs e)
		{
			SendToAll("amp::button::" + e.Item + "::" + e.Data + "\n");
		}

		private void amp_Bug(object sender, RCF.ItemDataEventArgs e)
		{
			SendToAll("amp::bug::" + e.Data + "\n");
		}

		public override void OnDataAvailable(TcpServerClient client, NetworkReader stream)
		{
			lock (_dataAvailableLock)
			{
				// Handles every line that is waiting. ReadTo waits up to about 1000 ms in total
				// for a newline that has not arrived, then returns what it has, which is processed
				// as a complete line.
				while (client.TcpClient.Available > 0)
				{
					int length = stream.ReadTo(ref _buffer, '\n', 1000);
					// Removes trailing newlines and then trailing carriage returns, so "\n" and
					// "\r\n" endings give the same text.
					ProcessClientData(client, Encoding.ASCII.GetString(_buffer, 0, length).TrimEnd('\n').TrimEnd('\r'));
				}
			}
		}

		private void ProcessClientData(TcpServerClient client, string data)
		{
			if (data.Length > 5)
			{
				switch (data.Substring(0, 5))
				{
					case "amp::":
						ProcessAmpData(client, data.Substring(5));
						break;

					case "com::":
						break;

					case "radio":
						break;

					case "rotat":
						break;

					case "tuner":
						break;

					case "serve":
						// Skips the eight characters of "server::", so "server::login::bob::pw"
						// reaches ProcessServerData as "login::bob::pw".
						if (data.Length > 8)
							ProcessServerData(client, data.Substring(8));
						break;
				}
			}
		}

		private void ProcessAmpData(TcpServerClient client, string data)
		{
			// Commands are dropped without a reply when no amplifier is attached or the sender has
			// not logged in.
			if (_amp == null || !client.IsLoggedIn) return;

			if (data.Length > 5)
			{
				switch (data.Substring(0, 5))
				{
					case "butto":
						// Field 0 is the command word, so in "button::<item>::<value>" field 1 is
						// the item and field 2 the value.
						_amp.SetButton(Protocol.GetItemByKey(data, 1), Protocol.GetItemByKey(data, 2));
						break;

					case "dropd":
						_amp.SetDropdown(Protocol.GetItemByKey(data, 1), Protocol.GetItemByKey(data, 2));
						break;

					case "slide":
						_amp.SetSlider(Protocol.GetItemByKey(data, 1), Protocol.GetItemByKey(data, 2));
						break;
				}
			}
		}

		private void ProcessServerData(TcpServerClient client, string data)
		{
			if (data.Length > 5)
			{
				switch (data.Substring(0, 5))
				{
					case "login":
						// A wrong username or password also logs out a client that had logged in
						// earlier, and each reply goes only to the sender.
						if (Protocol.GetItemByKey(data, 1) == _user)
						{
							if (Protocol.GetItemByKey(data, 2) == _pass)
							{
								client.IsLoggedIn = true;
								SendTo(client.TcpClient, "server::login::valid\n");
							}
							else
							{
								client.IsLoggedIn = false;
								SendTo(client.TcpClient, "server::login::invalid::Invalid password provided. Remote control will not be allowed.\n");
							}
						}
						else
						{
							client.IsLoggedIn = false;
							SendTo(client.TcpClient, "server::login::invalid::Invalid username provided. Remote control will not be allowed.\n");
						}
						break;
				}
			}
		}
	}
}

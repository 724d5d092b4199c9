/*
 * Keeps the server's per-connection state: the socket, the moment it connected and whether it has
 * logged in. ConnectedTime counts from ConnectedAt, which the constructor sets.
 */
using System;
using System.Net.Sockets;

namespace KPA1500_Remote
{
	public class TcpServerClient
	{
		public bool IsLoggedIn
		{ get; set; }

		public DateTime ConnectedAt
		{ get; set; }

		public TimeSpan ConnectedTime
		{
			get 
			{
				if (ConnectedAt != null)
					return (DateTime.Now - ConnectedAt);
				else
					return TimeSpan.MaxValue;
			}
		}

		public string Username
		{ get; set; }

		public TcpClient TcpClient
		{ get; set; }

		public TcpServerClient(TcpClient client)
		{
			TcpClient = client;
			IsLoggedIn = false;
			Username = "";
			ConnectedAt = DateTime.Now;
		}
	}
}

/*
 * Reads bytes from a client without blocking. Each step reads a byte only while the socket reports
 * data waiting, and any disposed, socket or I/O error counts as no data. ReadExistingBytes takes
 * what is waiting now, and ReadTo reads up to a terminator byte, waiting in 10 ms steps.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace KPA1500_Remote
{
	public class NetworkReader : NetworkStream
	{
		private TcpClient _client;

		public NetworkReader(TcpClient client) : base(client.Client)
		{
			_client = client;
		}

		public int ReadExistingBytes(ref byte[] buffer)
		{
			List<byte> list = new List<byte>();

			bool keepReading = true;
			int readInt = -1;

			while (keepReading)
			{
				try
				{
					if (DataAvailable)
						readInt = this.ReadByte();
					else
						readInt = -1;
				}
				catch (ObjectDisposedException)
				{
					readInt = -1;
				}
				catch (SocketException)
				{
					readInt = -1;
				}
				catch (System.IO.IOException)
				{
					readInt = -1;
				}

				if (readInt >= 0 && readInt <= 255)
				{
					list.Add((byte)readInt);
				}
				else
				{
					keepReading = false;
				}
			}

			buffer = list.ToArray();
			return list.Count;
		}

		public int ReadTo(ref byte[] buffer, char readTo, int msecTimeout)
		{
			return ReadTo(ref buffer, (byte)readTo, msecTimeout);
		}

		public int ReadTo(ref byte[] buffer, byte readTo, int msecTimeout)
		{
			List<byte> list = new List<byte>();
			int timeout = 0;

			bool keepReading = true;
			int readInt = -1;

			while (keepReading)
			{
				try
				{
					if (DataAvailable)
						readInt = this.ReadByte();
					else
						readInt = -1;
				}
				catch (ObjectDisposedException)
				{
					readInt = -1;
				}
				catch (SocketException)
				{
					readInt = -1;
				}
				catch (System.IO.IOException)
				{
					readInt = -1;
				}

				if (readInt >= 0 && readInt <= 255)
				{
					list.Add((byte)readInt);

					// The terminator byte is kept in the returned buffer and counted in the
					// result.
					if ((byte)readInt == readTo)
						keepReading = false;
				}
				else
				{
					if (msecTimeout <= 0)
					{
						keepReading = false;
					}
					else
					{
						System.Threading.Thread.Sleep(10);

						// Idle steps add up across the whole call, and new bytes do not reset the
						// count. With 1000 ms, the call gives up after 101 empty 10 ms waits, and
						// a timeout of zero or less returns at the first gap.
						if (timeout >= (msecTimeout / 10))
							keepReading = false;

						timeout++;
					}
				}
			}

			buffer = list.ToArray();
			return list.Count;
		}
	}
}

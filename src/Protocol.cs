/*
 * Splits "::"-separated protocol lines into numbered fields.
 */
using System;
using System.Collections.Generic;

namespace KPA1500_Remote
{
	public static class Protocol
	{
		public static string GetItemByKey(string data, int key)
		{
			int i = 0;
			string ret = "";

			if (!data.EndsWith("::"))
				data += "::";

			for (int x = 0; x < data.Length; x++)
			{
				if (x - 1 >= 0)
				{
					if (x + 1 < data.Length)
					{
						// For "login::bob::pw", key 0 gives "login", key 1 "bob" and key 2 "pw".
						// The second colon of each "::" is collected first and removed for keys
						// above 0, and a key past the last field returns ":".
						if (data[x] == ':' && data[x - 1] != ':' && data[x + 1] == ':')
						{
							if (key == i)
							{
								if (key > 0)
									ret = ret.Remove(0, 1);

								return ret;
							}

							i++;
							ret = "";
						}
						else
						{
							ret += data[x];
						}
					}
					else
					{
						ret += data[x];
					}
				}
				else
				{
					ret += data[x];
				}
			}

			return ret;
		}


		public static string Escape(string data)
		{
			return data;
		}

		public static string UnEscape(string data)
		{
			return data;
		}
	}
}

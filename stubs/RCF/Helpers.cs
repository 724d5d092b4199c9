// Stand-in for the helpers of the RCF amplifier library, which can't be had here: only the
// members KPA1500 Remote calls, written from its callers.
using System;
using System.Globalization;

namespace RCF
{
	public delegate void ItemDataEventHandler(object sender, ItemDataEventArgs e);

	public class ItemDataEventArgs : EventArgs
	{
		public ItemDataEventArgs(string item, string data)
		{
			Item = item;
			Data = data;
		}

		public string Item
		{ get; private set; }

		public string Data
		{ get; private set; }
	}

	public static class Numeric
	{
		// the amplifier's text is passed straight in, so anything that is not a number gives 0
		public static int ToInt(string text)
		{
			int value;
			return Int32.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
		}

		public static double ToDouble(string text)
		{
			double value;
			return Double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
		}

		public static bool ToBool(string text)
		{
			return text == "1";
		}

		public static string FromBool(bool value)
		{
			return value ? "1" : "0";
		}
	}

	public static class Utils
	{
		public static string GetUserDataPath()
		{
			return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
		}
	}

	public static class CommaSeparatedValues
	{
		public static string ElementAt(string text, int index)
		{
			string[] fields = text.Split(',');
			return (index >= 0 && index < fields.Length) ? fields[index].Trim() : "";
		}
	}
}

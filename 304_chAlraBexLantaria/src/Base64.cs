using System;
using System.Text;

namespace ch.AlraBex.Lantaria
{
	public static class Base64
	{
		public static string Encode(string text)
		{
			if (text == null)
			{
				throw new ArgumentNullException("text");
			}
			return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
		}

		public static string Decode(string encodedText)
		{
			if (encodedText == null)
			{
				throw new ArgumentNullException("encodedText");
			}
			return Encoding.UTF8.GetString(Convert.FromBase64String(encodedText));
		}
	}
}

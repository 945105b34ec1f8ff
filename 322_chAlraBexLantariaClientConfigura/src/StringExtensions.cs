using System;

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard
{
	internal static class StringExtensions
	{
		public static string FormatSafe(this string format, params object[] args)
		{
			if (format == null)
			{
				return null;
			}
			try
			{
				return string.Format(format, args);
			}
			catch (FormatException)
			{
				return format;
			}
		}
	}
}

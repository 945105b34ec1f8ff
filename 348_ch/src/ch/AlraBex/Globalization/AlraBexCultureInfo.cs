using System.Globalization;

namespace ch.AlraBex.Globalization
{
	internal static class AlraBexCultureInfo
	{
		public static string DefaultDateFormat => CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
	}
}

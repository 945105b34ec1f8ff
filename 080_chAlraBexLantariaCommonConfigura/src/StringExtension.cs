using System;

namespace ch.AlraBex.Lantaria.Common.Configuration
{
	public static class StringExtension
	{
		public static bool SearchCaseInsensitive(this string value, string valueToSearch)
		{
			return value.IndexOf(valueToSearch, StringComparison.InvariantCultureIgnoreCase) >= 0;
		}
	}
}

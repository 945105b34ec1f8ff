using System;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	internal static class StringSplitExtensions
	{
		public static string[] Split(this string value, string separator)
		{
			return value.Split(new string[1] { separator }, StringSplitOptions.None);
		}
	}
}

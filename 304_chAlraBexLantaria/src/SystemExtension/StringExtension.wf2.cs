namespace SystemExtension
{
	public static partial class StringExtension
	{
		public static string NormalizeScientificNotation(this string number)
		{
			if (!number.SeparateScientificNumber(out string significantPart, out string exponentPart))
			{
				return number;
			}
			string sign = string.Empty;
			if (exponentPart.StartsWith("+") || exponentPart.StartsWith("-"))
			{
				sign = exponentPart[0] == '-' ? "-" : string.Empty;
				exponentPart = exponentPart.Substring(1);
			}
			exponentPart = exponentPart.TrimStart('0');
			if (exponentPart.Length == 0)
			{
				return significantPart;
			}
			return significantPart + number[significantPart.Length] + sign + exponentPart;
		}
	}
}

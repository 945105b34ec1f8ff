namespace SystemExtension
{
	public static class StringExtension
	{
		public static bool SeparateScientificNumber(this string number, out string significantPart, out string exponentPart)
		{
			int index = number?.IndexOfAny(new[] { 'e', 'E' }) ?? -1;
			if (index < 0)
			{
				significantPart = number;
				exponentPart = null;
				return false;
			}

			significantPart = number.Substring(0, index);
			exponentPart = number.Substring(index + 1);
			return true;
		}
	}
}

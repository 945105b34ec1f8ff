namespace SystemExtension
{
	public static partial class StringExtension
	{
		public static bool SeparateScientificNumber(this string number, out string firstPart, out string secondPart)
		{
			int index = number?.IndexOfAny(new char[2] { 'e', 'E' }) ?? -1;
			if (index < 0)
			{
				firstPart = number;
				secondPart = string.Empty;
				return false;
			}
			firstPart = number.Substring(0, index);
			secondPart = number.Substring(index + 1);
			return true;
		}
	}
}

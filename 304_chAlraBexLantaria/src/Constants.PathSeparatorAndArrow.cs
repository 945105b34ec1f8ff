namespace ch.AlraBex.Lantaria
{
	public static partial class Constants
	{
		public const string PathSeparator = "/";

		public static class UnicodeChars
		{
			public const string RightArrow = "\u2192";
		}
	}
}

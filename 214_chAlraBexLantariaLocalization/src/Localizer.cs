namespace ch.AlraBex.Lantaria.Localization
{
	public static class Localizer
	{
		public static string UNIVERSAL(string text)
		{
			return text;
		}

		public static string INVARIANT(string text)
		{
			return text;
		}
	}
}

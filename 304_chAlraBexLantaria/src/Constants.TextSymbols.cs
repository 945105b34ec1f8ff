namespace ch.AlraBex.Lantaria
{
	public static partial class Constants
	{
		public const string WHITESPACE = " ";

		public const string COLON = ":";

		public const string TAB = "\t";

		public const string RIGHT_PARENTHESIS = ")";

		public const string CRLF = "\r\n";

		public const string LANTARIA_MEASURE_SPECTRUMCHART = "Lantaria.Measure.SpectrumChart";
	}
}

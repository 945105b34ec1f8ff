namespace ch.AlraBex.Lantaria
{
	public static partial class Constants
	{
		public const string FloatingFormat = "f3";

		public const string FloatingFormatThreeDecimal = "f3";
	}
}

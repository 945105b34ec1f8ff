namespace ch.AlraBex.Lantaria
{
	public static partial class Constants
	{
		public const string EditConfiguration = "EditConfiguration";
	}
}

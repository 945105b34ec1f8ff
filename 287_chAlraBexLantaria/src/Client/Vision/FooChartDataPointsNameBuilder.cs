namespace ch.AlraBex.Lantaria.Client.Vision
{
	internal static class FooChartDataPointsNameBuilder
	{
		public const string AXIS_SEPARATOR = "/";

		public const string MACHINE_IDENTIFIER = "M";

		public const string NAME_SEPARATOR = ":";
	}
}

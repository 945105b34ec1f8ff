namespace ch.AlraBex.Lantaria
{
	public static partial class Constants
	{
		public static class Reader
		{
			public static class Names
			{
				public const string MeasurementMccPeakData = "MCC Peak Data Reader";

				public const string MeasurementMcc4_20mAData = "MCC 4-20 mA Data Reader";
			}
		}
	}
}

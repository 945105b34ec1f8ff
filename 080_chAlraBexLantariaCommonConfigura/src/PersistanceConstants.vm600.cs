namespace ch.AlraBex.Lantaria.Common.Configuration
{
	public static partial class PersistanceConstants
	{
		public static class Lantaria
		{
			public static class Vm600
			{
				public static class Mpc4g2
				{
					public const string Relay = "Mpc4g2StandardRelay";

					public const string SpeedProcessingBlock = "Mpc4g2StandardSpeedProcessingBlock";

					public const string SpeedProcessingBlockProtectionSection = "Mpc4g2StandardSpeedProcessingBlockProtectionSection";
				}
			}
		}
	}
}

namespace ch.AlraBex.Lantaria.Licensing
{
	public static partial class LicenseFlags
	{
		public const int LiveDynamicData = 524288;

		public const int LiveStaticData = 1048576;

		public const int LiveDataInMeasurements = 8388608;
	}
}

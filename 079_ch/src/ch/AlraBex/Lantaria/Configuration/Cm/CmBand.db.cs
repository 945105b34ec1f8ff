namespace ch.AlraBex.Lantaria.Configuration.Cm
{
	public partial class CmBand
	{
		public static readonly string TYPE = CmConfigurationNodeTypeProvider.Band.Id.ToString();

		public const string PROPERTY_START_VALUE = "BandStart";

		public const string PROPERTY_STOP_VALUE = "BandStop";

		public const string PROPERTY_USER_ID = "UserId";

		public const string CMCONFKEYBAND_COLLECTION = "frequencyBands";
	}
}

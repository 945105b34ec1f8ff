namespace ch.AlraBex.Lantaria.Configuration.Cm
{
	public abstract partial class CmDataEntity
	{
		public const string PROPERTY_CUSTOM_MIN_VALUE = "CustomMinFullDisplayValue";

		public const string PROPERTY_CUSTOM_MAX_VALUE = "CustomMaxFullDisplayValue";

		public const string PROPERTY_USE_DEFAULT_SCALES_FOR_FULL_DISPLAY_VALUES = CmPropertyNames.UseCustomFullDisplayValues;
	}
}

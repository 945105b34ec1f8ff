namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion
{
	internal class CultureSetting
	{
		public string Culture { get; set; }
		public object darelaisderegion { get; set; }
	}
}

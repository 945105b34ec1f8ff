using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion.Infrastructure;

namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion.UpdaterHelper
{
	public class GalvanicSeparatorConfigurationComponentUpdate : CustomComposedSensorChainComponentUpdate
	{
		public GalvanicSeparatorConfigurationComponentUpdate(string optionId, params PropertyInfo[] propertiesToSet)
			: base("GalvanicSeparatorDataOption", "GalvanicSeparatorDataOption", optionId, "GalvanicSeparatorOption", propertiesToSet)
		{
		}
	}
}

using ch.AlraBex.Lantaria.Persistance.Engine.Xml;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	internal static class MachineConfigurationConstants
	{
		public const string COLLECTED_OBJECT = ElementNames.SubCollection;

		public const string COLLECTION_ATTRIBUTE = AttributeNames.Name;
	}
}

using ch.AlraBex.Lantaria.Persistance.Engine.Xml.Upgrades;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	internal static class ParsingBooleans
	{
		public const string BOOL_PARSER = XmlUpgradeNodeTypeHelper.BOOLEAN_TYPE;
	}
}

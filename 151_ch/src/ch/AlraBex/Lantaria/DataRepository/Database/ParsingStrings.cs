using ch.AlraBex.Lantaria.Persistance.Engine.Xml.Upgrades;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	internal static class ParsingStrings
	{
		public const string STRING_PARSER = XmlUpgradeNodeTypeHelper.STRING_TYPE;
	}
}

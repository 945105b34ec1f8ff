using System.Xml;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml.Upgrades;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Standard
{
	public static class StandardParsingHelper
	{
		public static XElement GeneratePhysicalValueElement(string name, float? value, string unit, string type = null)
		{
			if (!value.HasValue || string.IsNullOrEmpty(unit))
			{
				return null;
			}
			return XmlPersistanceHelper.GeneratePropertyElement(name, XmlConvert.ToString(value.Value) + ";" + unit, type ?? XmlUpgradeNodeTypeHelper.PHYSICAL_VALUE_TYPE);
		}
	}
}

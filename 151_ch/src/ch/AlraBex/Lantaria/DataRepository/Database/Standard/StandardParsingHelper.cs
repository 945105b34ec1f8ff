using System.Globalization;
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

		public static string ParseDuration(float? value, short? unit)
		{
			if (!value.HasValue || !unit.HasValue)
			{
				return null;
			}
			return new Duration(value.Value, (DurationUnit)unit.Value).ToString();
		}

		public static XElement[] GenerateRegionsAndLimitsElements(string regionsAndLimits)
		{
			XElement regions = new XElement(ElementNames.SubCollection, new XAttribute(AttributeNames.Name, "Regions"));
			XElement limits = new XElement(ElementNames.SubCollection, new XAttribute(AttributeNames.Name, "Limits"));
			if (!string.IsNullOrEmpty(regionsAndLimits))
			{
				string[] parts = regionsAndLimits.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
				for (int i = 0; i < parts.Length; i++)
				{
					if (i % 2 == 0)
					{
						regions.Add(XmlPersistanceHelper.GeneratePropertyElement(ElementNames.Property, new SeverityLevel(byte.Parse(parts[i].Trim(), CultureInfo.InvariantCulture)).ToSerializedString(), "ch.AlraBex.Lantaria.SeverityLevel"));
					}
					else
					{
						limits.Add(XmlPersistanceHelper.GeneratePropertyElement(ElementNames.Property, XmlConvert.ToString(float.Parse(parts[i].Trim(), CultureInfo.InvariantCulture)), "System.Single"));
					}
				}
			}
			return new[] { regions, limits };
		}
	}
}

/*
 * Upgrades the Modbus package's XML from version 2.5 to 2.6. The AdditionalDataDefinition item
 * collection of ProcessingBlockEntity and SensorEntity objects becomes a slot collection, with
 * Nature passed to each modification. SerializationConversionHelper applies both modifications to
 * the document, and the same document is returned.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Persistance.Helpers;

namespace ch.AlraBex.Lantaria.Configuration.Modbus
{
	internal class Convert2V5To2V6
		: GenericXmlUpgrade
	{
		public Convert2V5To2V6()
			: base(
				ModbusGlobalProvider.PackageId,
				new System.Version(2, 5),
				new System.Version(2, 6),
				DoUpdate)
		{

		}
		private static XDocument DoUpdate(XDocument document)
		{
			var objectModifications = new List<XmlObjectModification>
				{
					new XmlObjectItemCollectionToSlotCollectionModification(
						"ProcessingBlockEntity",
						"AdditionalDataDefinition",
						"Nature"),
					new XmlObjectItemCollectionToSlotCollectionModification(
						"SensorEntity",
						"AdditionalDataDefinition",
						"Nature"),
				};

			SerializationConversionHelper.ApplyObjectModifications(document, objectModifications);
			return document;
		}
	}
}

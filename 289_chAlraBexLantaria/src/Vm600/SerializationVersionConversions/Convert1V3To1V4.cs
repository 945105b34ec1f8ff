/*
 * Upgrades format 1.3 to 1.4 by adding one GlobalDataAcquisition object to the
 * m_acquisitionContainers collection. The modification is described as data and handed to
 * SerializationConversionHelper, which edits the XDocument in place.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions;

internal class Convert1V3To1V4 : GenericXmlUpgrade
{
	public Convert1V3To1V4() :
		base(GlobalProvider.PackageId, new Version(1, 3),
			new Version(1, 4), DoUpdate)
	{

	}

	private static XDocument DoUpdate(XDocument document)
	{
		// The new object carries an Identifier property plus two Guid-typed container id
		// properties, rooted at ConversionUtils.XpathContainerRoot.
		var globalDataAcquisitionObject = new XmlObject(true, "GlobalDataAcquisition",
			new IXmlItem[]
			{
				new XmlProperty("Identifier", "_22",  string.Empty),
				new XmlProperty("m_containerId", "Guid", "00000000-0000-0000-0000-000000000000"),
				new XmlProperty("m_containerLantariaId", "Guid", "00000000-0000-0000-0000-000000000000")
			},
			ConversionUtils.XpathContainerRoot);
		var conversions = new List<XmlObjectModification>
		{
			new XmlObjectCollectionNewObjectModification("m_acquisitionContainers", string.Empty, globalDataAcquisitionObject)
		};

		// global conversion in file
		SerializationConversionHelper.ApplyObjectModifications(document, conversions);

		// The same instance is returned because the helper changed it in place.
		return document;

	}
}

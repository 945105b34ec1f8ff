/*
 * Upgrades format 1.7 to 1.8 by giving every BaseSafeConfiguration object a new m_subItemHold
 * property of the GlobalStatusStimulus type. The new property copies that object's existing
 * m_globalStatusStimulus value, or is empty when the object has none.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions;

internal class Convert1V7To1V8 : GenericXmlUpgrade
{
	public Convert1V7To1V8() :
		base(GlobalProvider.PackageId, new Version(1, 7),
			new Version(1, 8), DoUpdate)
	{

	}

	private static XDocument DoUpdate(XDocument document)
	{
		const string M_BASE_SAFE_CONFIGURATION = "ch.AlraBex.Lantaria.Configuration.VM600.BaseSafeConfiguration";
		const string M_GLOBAL_STATUS_STIMULUS = "m_globalStatusStimulus";
		const string M_SUB_ITEM_HOLD = "m_subItemHold";
		const string M_GLOBAL_STATUS_STIMULUS_TYPE = "ch.AlraBex.Lantaria.Configuration.VM600.GlobalStatusStimulus";
		var conversions = new List<XmlObjectModification>();

		// global conversion in file
		foreach (var xmlFoundObject in SerializationConversionHelper.GetObjects(document,
			         M_BASE_SAFE_CONFIGURATION, propertiesToInclude: new List<string>
			         {
				         M_GLOBAL_STATUS_STIMULUS
			         }))
		{
			string globalStatusValue;
			// A missing property yields the empty string, and the modification is still added with
			// that empty value.
			globalStatusValue = xmlFoundObject.PropertyValuesByName.TryGetValue(M_GLOBAL_STATUS_STIMULUS, out var property) ? property.PropertyValue : string.Empty;		
			
			// Each modification is addressed by the found object's NodeIdentifier, so every
			// configuration keeps its own stimulus value rather than sharing one.
			conversions.Add(new XmlObjectNewPropertyModification(
				M_BASE_SAFE_CONFIGURATION,
				new XmlProperty(M_SUB_ITEM_HOLD,
					M_GLOBAL_STATUS_STIMULUS_TYPE,
					globalStatusValue), xmlFoundObject.NodeIdentifier));
		}
		SerializationConversionHelper.ApplyObjectModifications(document, conversions);

		return document;

	}
}

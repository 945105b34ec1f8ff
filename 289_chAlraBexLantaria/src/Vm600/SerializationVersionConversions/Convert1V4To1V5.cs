/*
 * Upgrades format 1.4 to 1.5 with one declarative sub-object name modification built from three
 * names. SerializationConversionHelper applies it to the XDocument in place, and the same document
 * is returned.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions;

internal class Convert1V4To1V5 : GenericXmlUpgrade
{
    public Convert1V4To1V5() :
        base(GlobalProvider.PackageId, new Version(1, 4),
            new Version(1, 5), DoUpdate)
    {

    }

    private static XDocument DoUpdate(XDocument document)
    {
        const string PROPERTY_SUB_OBJECT = "m_analogOutputDefinition";
        const string M_OUTPUT_DEFINITIONS = "m_outputDefinitions";
        const string M_OUTPUT_DEFINITION = "m_outputDefinition";

        // m_analogOutputDefinition, m_outputDefinitions and m_outputDefinition are passed in that
        // order as the constructor's three arguments.
        var conversions = new List<XmlObjectModification>
        {
            new XmlObjectSubObjectNameModification(PROPERTY_SUB_OBJECT, M_OUTPUT_DEFINITIONS, M_OUTPUT_DEFINITION)
        };

        SerializationConversionHelper.ApplyObjectModifications(document, conversions);

        return document;

    }
}

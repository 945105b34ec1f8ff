/*
 * Upgrades format 1.5 to 1.6 by adding a m_speedDemodulationOuputConfiguration.m_windowType
 * property of the Mpc4g2WindowType type. Dynamic2PSignalProcessingSettings gets it through one
 * type-wide modification. Each existing SignalProcessingSettings and
 * SignalProcessingSettingsWithPseudoSpectrum object gets its own modification, whose value depends
 * on that object's current m_properties.m_windowType. All modifications are collected first and
 * applied in a single pass.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions;

internal class Convert1V5To1V6 : GenericXmlUpgrade
{
    /// <summary>
    /// Type name written on every new window property this class creates.
    /// </summary>
    private const string WINDOW_PROPERTY_TYPE = "ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2WindowType";

    public Convert1V5To1V6() :
        base(GlobalProvider.PackageId, new Version(1, 5),
            new Version(1, 6), DoUpdate)
    {

    }

    private static XDocument DoUpdate(XDocument document)
    {
        // This first entry is built without a node identifier, unlike the per-object ones added
        // below.
        var conversions = new List<XmlObjectModification>
        {
            new XmlObjectNewPropertyModification(
                                              "ch.AlraBex.Lantaria.Configuration.VM600.SignalProcessingSettings.Dynamic2PSignalProcessingSettings",
                                              new XmlProperty(
                                                              "m_speedDemodulationOuputConfiguration.m_windowType",
                                                              WINDOW_PROPERTY_TYPE,
                                                              "ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2Window"))
        };
        var windowPropertyPath = "m_properties.m_windowType";
        // Each lookup asks for m_properties.m_windowType, so the value can be read back from
        // PropertyValuesByName.
        var conversionSignalProcessingSettingsEntities =
            SerializationConversionHelper.GetObjects(
                document,
                "ch.AlraBex.Lantaria.Configuration.VM600.Settings.SignalProcessingSettings",
                new List<string> { windowPropertyPath });

        conversions.AddRange(GetNewPropertyModifications(conversionSignalProcessingSettingsEntities, windowPropertyPath));

        var conversionSignalProcessingSettingsWithPseudoSpectrumEntities =
            SerializationConversionHelper.GetObjects(
                document,
                "ch.AlraBex.Lantaria.Configuration.VM600.Settings.SignalProcessingSettings+SignalProcessingSettingsWithPseudoSpectrum",
                new List<string> { windowPropertyPath });

        conversions.AddRange(GetNewPropertyModifications(conversionSignalProcessingSettingsWithPseudoSpectrumEntities, windowPropertyPath));

        SerializationConversionHelper.ApplyObjectModifications(document, conversions);

        return document;

    }

    /// <summary>
    /// Turns each found object into a modification addressed by its NodeType and NodeIdentifier. An
    /// empty input list gives an empty result.
    /// </summary>
    private static List<XmlObjectNewPropertyModification>
        GetNewPropertyModifications(List<XmlFoundObject> xmlFoundObjects, string propertyPath)
    {
        var modifications = new List<XmlObjectNewPropertyModification>();

        foreach (var xmlFoundObject in xmlFoundObjects)
        {
            // A missing property reads as the empty string, which keeps the Equals call below from
            // running on null.
            var windowPropertyValue = xmlFoundObject.PropertyValuesByName.TryGetValue(propertyPath, out var property) ? property.PropertyValue : string.Empty;
            var windowPropertyValueName = "ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2Window";

            // The comparison is exact and case-sensitive. For example "Flat" yields "Hann", while
            // "flat", "" or any other value keeps the default written above.
            if (windowPropertyValue.Equals("Flat"))
            {
                windowPropertyValueName = "Hann";
            }

            var xmlProperty = new XmlProperty(
                "m_speedDemodulationOuputConfiguration.m_windowType",
                WINDOW_PROPERTY_TYPE,
                windowPropertyValueName);

            modifications.Add(new XmlObjectNewPropertyModification(xmlFoundObject.NodeType, xmlProperty, xmlFoundObject.NodeIdentifier));
        }

        return modifications;
    }
}

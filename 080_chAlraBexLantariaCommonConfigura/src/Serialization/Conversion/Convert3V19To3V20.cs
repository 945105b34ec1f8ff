/*
 * Upgrades standard-package documents from 3.19 to 3.20. Every LogicalFunction is retyped to
 * CustomLogicalFunction, and its ERROR_RELAY_TIME_LOCKED_STATE_MODE value is moved from
 * LOCKED_MODE to UPDATED_LOCKED_MODE. Each relay or inhibit locked-mode mapping that refers to one
 * of those logical functions has its LOGICAL_FUNCTION value passed through GetNewValue. DoUpdate
 * only collects these modifications while querying the unchanged document, then applies them in
 * one call.
 */
using ch.AlraBex.Lantaria.Extension;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Persistance.Helpers;
using System.Xml.Linq;
using ch.AlraBex.Domain.MachineSetup;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Localization;

namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion;

internal class Convert3V19To3V20 : GenericXmlUpgrade
{
    public Convert3V19To3V20()
        : base(PackageIdentifier.Standard, new Version(3, 19), new Version(3, 20), DoUpdate)
    {
    }

    private static XDocument DoUpdate(XDocument document)
    {
        // Logical functions are read before any modification is applied, so the reference matching
        // below uses their pre-upgrade node identifiers.
        var logicalFunctions = SerializationConversionHelper.GetObjects(document, nameof(LogicalFunction));
        var modifications = new List<XmlObjectModification>
        {
            new XmlObjectNodeTypeModification(nameof(LogicalFunction), nameof(CustomLogicalFunction)),
            new XmlObjectPropertyValueModification(nameof(LogicalFunction),
                                                   KnownXmlStrings.ERROR_RELAY_TIME_LOCKED_STATE_MODE,
                                                   Constants.LOCKED_MODE,
                                                   Constants.UPDATED_LOCKED_MODE)
        };

        foreach (var logicalFunction in logicalFunctions)
        {
            var nodeIdentifier = logicalFunction.NodeIdentifier;

            // Each pass re-queries all relay locked-mode mappings and keeps those whose
            // LOGICAL_FUNCTION reference has this function's node identifier; a missing or null
            // reference never matches. With n logical functions the document is queried 2n times.
            var relayMapsToLockedMode = SerializationConversionHelper.GetObjects(document,
                                            nameof(MappingRelayToLockedMode),
                                            null,
                                            [KnownXmlStrings.LOGICAL_FUNCTION])
                                       .Where(relay =>
                                                  relay.ObjectByName.TryGetValue(KnownXmlStrings.LOGICAL_FUNCTION,
                                                      out var lockedModeLogicalFunction)
                                                  && lockedModeLogicalFunction != null &&
                                                  lockedModeLogicalFunction.NodeIdentifier == nodeIdentifier).ToArray();

            foreach (var relayMap in relayMapsToLockedMode)
            {
                // Targets only this mapping node and passes GetNewValue instead of a fixed old
                // value, so the stored value is mapped through the function rather than compared
                // against a constant.
                modifications.Add(new XmlObjectPropertyValueModification(nameof(MappingRelayToLockedMode),
                                              KnownXmlStrings.LOGICAL_FUNCTION, GetNewValue, null,
                                              relayMap.NodeIdentifier));
            }

            // Inhibit mappings are matched the same way as the relay mappings above.
            var inhibitMapsToLockedMode = SerializationConversionHelper.GetObjects(document,
                                              nameof(MappingInhibitToLockedMode),
                                              null,
                                              [KnownXmlStrings.LOGICAL_FUNCTION])
                                         .Where(inhibit =>
                                                    inhibit.ObjectByName.TryGetValue(KnownXmlStrings.LOGICAL_FUNCTION,
                                                                                     out var logicalFunction)
                                                    && logicalFunction != null &&
                                                    logicalFunction.NodeIdentifier == nodeIdentifier).ToArray();

            foreach (var inhibitMap in inhibitMapsToLockedMode)
            {
                modifications.Add(new XmlObjectPropertyValueModification(nameof(MappingInhibitToLockedMode),
                                              KnownXmlStrings.LOGICAL_FUNCTION, GetNewValue, null,
                                              inhibitMap.NodeIdentifier));
            }
        }

        SerializationConversionHelper.ApplyObjectModifications(document, modifications);
        return document;
    }

    /// <summary>
    /// Swaps the two mode constants, so ENABLED_MODE becomes DISABLED_MODE and DISABLED_MODE
    /// becomes ENABLED_MODE. Any other value, null included, is returned unchanged.
    /// </summary>
    private static string GetNewValue(string oldValue)
    {
        return oldValue == Constants.ENABLED_MODE ? Constants.DISABLED_MODE
            : oldValue == Constants.DISABLED_MODE ? Constants.ENABLED_MODE : oldValue;
    }
}

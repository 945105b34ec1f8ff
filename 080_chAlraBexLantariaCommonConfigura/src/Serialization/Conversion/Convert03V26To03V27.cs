/*
 * Upgrades a standard package document from version 3.26 to 3.27 by queuing edits and applying
 * them together at the end. Objects of the reference selection enum type are retyped as culture
 * profile tables, and a Name value of ChannelProcessingReferenceSelectionEnum is replaced by
 * Generic. For each such enum object, the CultureSetting and LogicalFunction objects that
 * reference it have their Culture or Function value passed through GetNewValue. Each of these
 * edits is addressed by the referencing object's own node identifier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;

namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion
{
    /// <summary>
    /// Converter from XML package version 26 to 27.
    /// <para>Replaces the reference selection enumeration by the culture profile table and swaps the
    /// values of the objects that reference it.</para>
    /// </summary>
    class Convert03V26To03V27 : GenericXmlUpgrade
    {
        /// <summary>
        /// The base class receives the package, the source and target versions, and DoUpdate as the
        /// step to run.
        /// </summary>
        public Convert03V26To03V27()
            : base(PackageIdentifier.Standard, new Version(3, 26), new Version(3, 27),
                DoUpdate)
        {
        }

        private static XDocument DoUpdate(XDocument document)
        {
            // Read before any edit is applied, so the reference lookups below still see the
            // original type name and node identifiers.
            var cpEnums = document.GetObjects(nameof(ChannelProcessingReferenceSelectionEnum));
            var modifications = new List<XmlObjectModification>
            {
                new XmlObjectNodeTypeModification(nameof(ChannelProcessingReferenceSelectionEnum),
                    nameof(CultureProfileTable)),
                new XmlObjectPropertyValueModification(nameof(ChannelProcessingReferenceSelectionEnum),
                    nameof(XmlItem.Name), nameof(ChannelProcessingReferenceSelectionEnum),
                    nameof(CultureProfileTable.Generic))
            };

            // Runs once per enum object; a document without one gets only the two type-wide edits.
            foreach (var @enum in cpEnums)
            {
                var nodeIdentifier = @enum.NodeIdentifier;
                // A setting is picked only if its darelaisderegion reference exists, is not null
                // and carries this enum's node identifier; other settings keep their Culture
                // value.
                foreach (var cultureModelSelection in
                    document
                        .GetObjects(nameof(CultureSetting), null, new[] { nameof(CultureSetting.Culture) })
                        .Where(relay =>
                            relay.ObjectByName.TryGetValue(nameof(CultureSetting.darelaisderegion), out var cp) &&
                            cp != null && cp.NodeIdentifier == nodeIdentifier).ToArray())
                    modifications.Add(new XmlObjectPropertyValueModification(nameof(CultureSetting),
                        nameof(CultureSetting.Culture), GetNewValue, null, cultureModelSelection.NodeIdentifier));

                // Same selection for logical functions, keyed on the variableA reference and
                // editing Function.
                foreach (var logicalFunction in
                    document
                        .GetObjects(nameof(LogicalFunction), null, new[] { nameof(LogicalFunction.Function) })
                        .Where(logicalFunction =>
                            logicalFunction.ObjectByName.TryGetValue(nameof(LogicalFunction.variableA),
                                out var reference) &&
                            reference != null && reference.NodeIdentifier == nodeIdentifier).ToArray())
                    modifications.Add(new XmlObjectPropertyValueModification(nameof(LogicalFunction),
                        nameof(LogicalFunction.Function), GetNewValue, null, logicalFunction.NodeIdentifier));
            }

            // All queued edits are applied here, so the queries above were never affected by
            // earlier edits.
            document.ApplyObjectModifications(modifications);
            return document;
        }

        /// <summary>
        /// Swaps the two names in both directions, so Alrabex becomes Generic and Generic becomes
        /// Alrabex; any other value passes through unchanged.
        /// </summary>
        private static string GetNewValue(string oldValue)
        {
            // A null value falls to the discard arm and comes back as null.
            return oldValue switch
            {
                nameof(ChannelProcessingReferenceSelectionEnum.Alrabex) =>
                    nameof(ChannelProcessingReferenceSelectionEnum.Generic),
                nameof(ChannelProcessingReferenceSelectionEnum.Generic) =>
                    nameof(ChannelProcessingReferenceSelectionEnum.Alrabex),
                _ => oldValue
            };
        }
    }
}

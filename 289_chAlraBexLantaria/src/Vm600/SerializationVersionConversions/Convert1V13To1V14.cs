/*
 * Upgrades a document from version 1.13 to 1.14 by visiting StringTable nodes and setting the
 * Identifier of one fixed string-table entry to TempProtStatus. The entry is found by walking from
 * the Table dictionary to the item with key 45, then to the entry with key 43.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions
{
    /// <summary>
    ///     From version 1.13 to 1.14
    /// </summary>
    /// <remarks>Max temperature protection section must be truncated to max 29 chars.</remarks>
    internal class Convert1V13To1V14 : GenericXmlUpgrade
    {
        public Convert1V13To1V14()
            : base(GlobalProvider.PackageId, new(1, 13), new(1, 14), DoUpdate) { }

        private static XDocument DoUpdate(XDocument document)
        {
            var modifications = new List<XmlObjectModification>
            {
                new TemperatureProtectionSectionModification(),
            };

            document.ApplyObjectModifications(modifications);

            return document;
        }

        private class TemperatureProtectionSectionModification : XmlObjectModification
        {
            public TemperatureProtectionSectionModification()
                : base("StringTable", null, null) { }

            public override void ApplyModification(XElement objectNode)
            {
                // Each Single throws if its level has no match or several matches, so a
                // StringTable without this exact path stops the upgrade. The ?. operator only
                // makes elements without the attribute fail to match instead of throwing.
                var idAttribute = objectNode.Elements("XmlDictionary")
                    .Single(e => e.Attribute("name")?.Value == "Table")
                    .Elements("XmlDictionaryItem")
                    .Single(e => e.Attribute("key")?.Value == "45")
                    .Elements("StringTableEntry")
                    .Single(e => e.Attribute("key")?.Value == "43")
                    .Attribute("Identifier");

                if (idAttribute is null)
                    throw new InvalidOperationException("Can't find value for 'TempProtStatus'.");

                idAttribute.Value = "TempProtStatus";
            }
        }
    }
}

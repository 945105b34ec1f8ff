/*
 * Upgrades a standard package document from version 3.28 to 3.29. It queues one edit that adds a
 * ChannelFormula object to the DerivedPhysicalDefinitions collection of DerivedPhysicalDefinition
 * objects, then applies it.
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
    /// Converter from XML package version 28 to 29.
    /// <para>Adds a formula object to the derived physical definitions.</para>
    /// </summary>
    class Convert03V28To03V29 : GenericXmlUpgrade
    {
        public Convert03V28To03V29()
            : base(PackageIdentifier.Standard, new Version(3, 28), new Version(3, 29),
                DoUpdate)
        {
        }

        private static XDocument DoUpdate(XDocument document)
        {
            // Template with Formula typed as UnitEnum holding Generic1In, FormulaText holding the
            // same text and an empty ChannelFormulaPool; unlike the processing formula of the
            // previous step, its last argument is null.
            var newSubNode =
                new XmlObject(true, nameof(ChannelFormula), new IXmlItem[]
                {
                    new XmlProperty(nameof(ChannelFormula.Formula), nameof(UnitEnum), UnitEnum.Generic1In.ToString()),
                    new XmlProperty(nameof(ChannelFormula.FormulaText), nameof(String),
                        UnitEnum.Generic1In.ToString()),
                    new XmlProperty(nameof(ChannelFormula.Formula), nameof(UnitEnum), UnitEnum.Generic1In.ToString()),
                    new XmlCollection(nameof(ChannelFormula.ChannelFormulaPool), Enumerable.Empty<XmlObject>())
                }, null);

            // There is no per-object loop here: a single edit carries the template, with null as
            // its last argument.
            var modifications = new List<XmlObjectModification>
            {
                new XmlObjectCollectionNewObjectModification(
                    nameof(ChannelDefinitionProcessing.DerivedPhysicalDefinitions),
                    nameof(DerivedPhysicalDefinition),
                    newSubNode,
                    null)
            };

            // Applies the single collection edit and returns the same document instance.
            document.ApplyObjectModifications(modifications);
            return document;
        }
    }
}

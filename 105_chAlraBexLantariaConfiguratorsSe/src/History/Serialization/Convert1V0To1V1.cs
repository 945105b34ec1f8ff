/*
 * Upgrades stored connection history XML from package version 1.0 to 1.1 by applying a fixed set
 * of node type modifications.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
namespace ch.AlraBex.Lantaria.Configurators.Services.Core.History.Serialization
{
    public class Convert1V0To1V1 : GenericXmlUpgrade
    {
        /// <summary>
        /// Binds the upgrade to the history package identifier and the version pair, with DoUpdate
        /// as the conversion step.
        /// </summary>
        public Convert1V0To1V1() : base(ConnectionHistoryServiceSerialization.PackageId, new System.Version(1, 0), new System.Version(1, 1), DoUpdate) { }

        private static XDocument DoUpdate(XDocument document)
        {
            // Each entry pairs a Machine-prefixed node type name with its System-prefixed
            // counterpart, covering identifiers, project references, references and their
            // collections.
            List<XmlObjectModification> modifications = new List<XmlObjectModification>() {
                new XmlObjectNodeTypeModification("MachineIdentifier", "SystemIdentifier", null),
                new XmlObjectNodeTypeModification("MachineProjectReference", "SystemProjectReference", null),
                new XmlObjectNodeTypeModification("MachineProjectReferenceCollection", "SystemProjectReferenceCollection", null),
                new XmlObjectNodeTypeModification("MachineReference", "SystemReference", null),
                new XmlObjectNodeTypeModification("MachineReferenceCollection", "SystemReferenceCollection", null)
            };

            // The modifications are applied to the passed document, which is then returned as the
            // result.
            SerializationConversionHelper.ApplyObjectModifications(document, modifications);
            return document;
        }


    }
}

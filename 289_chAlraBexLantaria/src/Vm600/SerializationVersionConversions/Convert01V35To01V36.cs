/*
 * Upgrades stored XML from format 1.35 to 1.36 by giving every domain of the listed node types a
 * new BooleanEntities collection. DoUpdate finds the domains of each type and queues one
 * new-collection modification per domain, addressed by its NodeIdentifier. It applies the whole
 * list in one call at the end.
 */
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Standard.Vm600;
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions
{
    class Convert01V35To01V36 : GenericXmlUpgrade
    {
        /// <summary>
        /// Node types whose objects receive the collection; a type with no objects in the document
        /// adds no modification.
        /// </summary>
        private static readonly string[] _nodeTypes =
        {
            "HoldDomain",
            "KeyPhaseDomain",
            "LedDomain",
            "OutputStageDomain",
            "PpsKeyPhaseDomain",
            "RelayDomain",
            "SteadyStateDomain",
            "TransientDataDomain",
            "TransientExportFormatDomain",
            "TransientMeasurementDomain",
            "PpsVDomain",
            "TurbineProtectionDomain",
            "IoCommuncationService"
        };

        public Convert01V35To01V36()
            : base(GlobalProvider.PackageId, new Version(1, 35), new Version(1, 36), DoUpdate)
        {
        }

        private static XDocument DoUpdate(XDocument document)
        {
            var changes = new List<XmlObjectModification>();

            foreach (var nodeType in _nodeTypes)
            {
                // Add a new boolean entities collection to every domain of the given type
                var domains = SerializationConversionHelper.GetObjects(document, nodeType);

                foreach (var domain in domains)
                {
                    // A fresh collection is built per domain because each call draws a new Guid,
                    // giving every inserted object its own identifier.
                    var booleanFlagsCollection = CreateNewBooleanEntitiesCollection();

                    // The change is keyed by both the node type and this domain's identifier.
                    changes.Add(new XmlObjectNewCollectionModification(nodeType, booleanFlagsCollection, domain.NodeIdentifier));
                }
            }

            SerializationConversionHelper.ApplyObjectModifications(document, changes);

            return document;
        }

        /// <summary>
        /// Builds a collection named BooleanEntities holding one object of the hydro
        /// BooleanEntities config type, with communication disabled and fixed Name and Type values.
        /// </summary>
        private static XmlCollection CreateNewBooleanEntitiesCollection()
        {
            var newBooleanFlagsCollection = new XmlCollection("BooleanEntities",
                    new[]
                    {
                        new ch.AlraBex.Lantaria.Persistance.XmlObject(
                            Guid.NewGuid().ToString(),
                            "ch.alrabex.lantaria.hydro.components.config.BooleanEntities", new ch.AlraBex.Lantaria.Persistance.IXmlItem[]
                            {
                                new XmlProperty("CommunicationEnabled", "System.Boolean", "False"),
                                new XmlProperty("Name", "System.String", "PpsHsRelayIso1LowErr"),
                                new XmlProperty("BooleanEntityId", "System.Boolean", ""),
                                new XmlProperty("Type", "System.String", "PpsHsRelayIso1LowErr")
                            })
                    });

            return newBooleanFlagsCollection;
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Persistance;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;
using ch.AlraBex.Lantaria.Persistance.Helpers;
using ch.AlraBex.Lantaria.Standard.Vm600;

// ReSharper disable StringLiteralTypo

namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions
{
    /// <summary>
    ///     From version 1.8 to 1.9
    /// </summary>
    /// <remarks>
    ///     Bayonet connectors were removed in the "Channel.Sensor.Connector" arrays.
    ///     Those are redundant and existing ones created bad conditions (e.g. #384, #385).
    /// </remarks>
    internal class Convert1V8To1V9 : GenericXmlUpgrade
    {
        /// <summary>
        /// Registers this step to upgrade documents of this package from schema 1.8 to 1.9;
        /// DoUpdate performs the whole conversion.
        /// </summary>
        public Convert1V8To1V9()
            : base(GlobalProvider.PackageId, new(1, 8), new(1, 9), DoUpdate) { }

        private static XDocument DoUpdate(XDocument document)
        {
            var objMods = new List<XmlObjectModification>();

            var arrayConnectors = document.GetObjects("ConnectorsArray", propertiesToInclude: new[] { "Connector" });
            // Groups the connector entries by the node they reference through ConnectorType, so
            // that each group holds every entry pointing at the same connector node.
            var firstBayonetConnectorOfEachArray = arrayConnectors
                .Where(o => o.ObjectByName.ContainsKey("ConnectorType"))
                .GroupBy(o => o.ObjectByName["ConnectorType"].NodeIdentifier);

            // Groups with a single entry, or whose referenced node is not a BayonetConnector, stay
            // untouched; for the rest the first entry is kept and every later duplicate is queued
            // for removal.
            foreach (var bayoBayonetConnectorsOfArray in firstBayonetConnectorOfEachArray)
            {
                // Only modify if there is more than one
                if (bayoBayonetConnectorsOfArray.Count() <= 1
                    || document.GetObjectByNodeIdentifier(bayoBayonetConnectorsOfArray.Key).NodeType != "BayonetConnector")
                    continue;

                // Remove all elements but the first one
                foreach (
                    var bayonetConnectorToRemove in
                    bayoBayonetConnectorsOfArray.Skip(1))
                    objMods.Add(
                        new ObjectReferenceRemover(
                            "ConnectorsArray",
                            "Connector",
                            bayonetConnectorToRemove.NodeIdentifier));
            }

            // Removals are collected first and applied together, so the objects being grouped are
            // not changed while the groups are still being read.
            document.ApplyObjectModifications(objMods);
            return document;
        }
    }
}

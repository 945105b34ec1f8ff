/*
 * Upgrades documents from 1.40 to 1.41 by adding a LogicalFunctions object to RLC16 SIL device
 * nodes. The new object is a slot collection whose Slots collection has no entries, so upgraded
 * devices start with zero logical functions. One modification is applied through the helper, and
 * the same document is returned.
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
    public class Convert01V40To01V41 : GenericXmlUpgrade
    {
        private const string RLC16_SIL_DEVICE_NODE_TYPE = "Lantaria.Configuration.Rlc16.Rlc16Sil.Rlc16SilDevice";
        private const string LOGICAL_FUNCTION_COLLECTION_NAME = "LogicalFunctions";
        private const string LOGICAL_FUNCTION_COLLECTION_NODE_TYPE = "Lantaria.Common.SlotCollection<Rlc16LogicalFunction>";
        private const string SLOT_COLLECTION_NAME = "Slots";

        public Convert01V40To01V41()
            : base(GlobalProvider.PackageId, new Version(1, 40), new Version(1, 41), DoUpdate)
        {
        }

        private static XDocument DoUpdate(XDocument document)
        {
            // The inner Slots collection is created from an empty sequence, so the saved object
            // contains the collection structure but no slot elements.
            var logicalFunctionCollection = new XmlObject(false, LOGICAL_FUNCTION_COLLECTION_NODE_TYPE,
                new IXmlItem[] { new XmlCollection(SLOT_COLLECTION_NAME, Enumerable.Empty<XmlObject>()) }, LOGICAL_FUNCTION_COLLECTION_NAME);
            var modifications = new List<XmlObjectModification>()
                {
                    new XmlObjectNewObjectModification(RLC16_SIL_DEVICE_NODE_TYPE, logicalFunctionCollection, null)
                };
            SerializationConversionHelper.ApplyObjectModifications(document, modifications);
            return document;
        }
    }
}

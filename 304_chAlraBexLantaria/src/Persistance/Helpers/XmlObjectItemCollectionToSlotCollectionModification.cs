/*
 * Rewrites, inside one persisted object node, a named property element into an ObjectCollection
 * whose former child Property elements each sit in a generated Slot. ApplyModification looks for
 * the single data-model Property child whose name attribute equals the collection name; if none
 * matches, nothing changes. UpdateCollection renames that element, tags it with an
 * ObjectCollection type built from the inner type, adds a Slots element and moves each child
 * Property into a new Slot there.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;

namespace ch.AlraBex.Lantaria.Persistance.Helpers
{
    public class XmlObjectItemCollectionToSlotCollectionModification : XmlObjectModification
    {
        private readonly string _collectionName;
        private readonly string _collectionInnerType;

        public XmlObjectItemCollectionToSlotCollectionModification(string objectNodeType, string collectionName, string collectionInnerType) : base(objectNodeType)
        {
            _collectionName = collectionName;
            _collectionInnerType = collectionInnerType;
        }

        public override void ApplyModification(XElement objectNode)
        {
            if (objectNode == null)
            {
                throw new ArgumentNullException("objectNode");
            }

            // SingleOrDefault throws InvalidOperationException if more than one property carries
            // the collection name.
            var collectionNode = objectNode.Elements(PersistanceNamespaceManager.DataModel + XmlPersistanceEngine.PropertyTagName).SingleOrDefault(e => e.Attribute(PersistanceNamespaceManager.Ns + XmlPersistanceEngine.PropertyNameTag) != null && e.Attribute(PersistanceNamespaceManager.Ns + XmlPersistanceEngine.PropertyNameTag).Value == _collectionName);
            if (collectionNode != null)
            {
                UpdateCollection(collectionNode);
            }
        }

        private void UpdateCollection(XElement collectionNode)
        {
            collectionNode.Name = PersistanceNamespaceManager.DataModel + "ObjectCollection";

            // Add Item Type attribute on collection
            collectionNode.Add(new XAttribute(PersistanceNamespaceManager.XmlSchemaInstance + "type", "ObjectCollection`1[" + _collectionInnerType + "]"));

            var outerSlotCollection = new XElement(PersistanceNamespaceManager.DataModel + "Slots");
            outerSlotCollection.Add(new XAttribute(PersistanceNamespaceManager.XmlSchemaInstance + "nil", "true"));
            collectionNode.Add(outerSlotCollection);

            // Snapshot taken after Slots is added; Slots is not a Property so it is excluded, and
            // the array stays valid while children are removed.
            var childNodes = collectionNode.Elements(PersistanceNamespaceManager.DataModel + "Property").ToArray();

            // Slot names count from 1: the first child goes into ObjectCollection.Item1, the
            // second into Item2.
            var count = 1;

            foreach (var childNode in childNodes)
            {
                childNode.Remove();

                var slotNode = new XElement(PersistanceNamespaceManager.DataModel + "Slot");
                slotNode.Add(new XAttribute(PersistanceNamespaceManager.XmlSchemaInstance + "type", "Slot`1[" + _collectionInnerType + "]"));

                // Each slot gets a fresh random Guid, so two runs over the same input produce
                // different Ids.
                slotNode.Add(new XAttribute(PersistanceNamespaceManager.Ns + "Id", Guid.NewGuid().ToString()));

                outerSlotCollection.Add(slotNode);

                // Each slot gets four metadata properties: its name, IsReadOnly with an empty
                // value, and null DefaultValue and OriginalValue references.
                AddXmlProperty(slotNode, PersistanceNamespaceManager.Ns + "Name", "ObjectCollection.Item" + count++, "ElementValue");
                AddXmlProperty(slotNode, PersistanceNamespaceManager.Ns + "IsReadOnly", "", "ElementValue");
                AddXmlProperty(slotNode, PersistanceNamespaceManager.Ns + "DefaultValue", "null", "ElementReference");
                AddXmlProperty(slotNode, PersistanceNamespaceManager.Ns + "OriginalValue", "null", "ElementReference");

                // The moved child is labelled MasterChild and becomes the slot's content after its
                // metadata properties.
                childNode.Add(new XAttribute(PersistanceNamespaceManager.Ns + "Name", "MasterChild"));
                slotNode.Add(childNode);
            }
        }

        /// <summary>
        /// Appends a data-model Property element holding Name, Value and PersistedElementType
        /// attributes to the given container.
        /// </summary>
        private static void AddXmlProperty(XContainer element, string name, string value, string type)
        {
            var masterChild = new XElement(PersistanceNamespaceManager.DataModel + "Property");
            masterChild.Add(new XAttribute(PersistanceNamespaceManager.Ns + "Name", name));
            masterChild.Add(new XAttribute(PersistanceNamespaceManager.Ns + "Value", value));
            masterChild.Add(new XAttribute(PersistanceNamespaceManager.Ns + "PersistedElementType", type));
            element.Add(masterChild);
        }
    }
}

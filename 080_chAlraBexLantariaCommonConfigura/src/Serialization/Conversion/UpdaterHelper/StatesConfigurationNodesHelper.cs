/*
 * Adds state entity objects to configuration XML documents and rewrites old state references. The
 * two Add methods ask SerializationConversionHelper.GetObjects for objects of a given node type.
 * For each one they build new entity objects whose identifiers merge that object's NodeIdentifier
 * with an entity id. They queue one modification per object, either appending to an existing
 * StateEntities collection or creating that collection, and apply all modifications in a single
 * call at the end. UpdateStateReferences works on an XmlDocument instead, so it can use XPath, and
 * converts the result back.
 */
#region Lantaria.Common.Configuration/Serialization/Conversion/UpdaterHelper/StatesConfigurationNodesHelper.cs
namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion.UpdaterHelper
{
    using System;
    using System.Collections.Generic;
    using ch.AlraBex.Lantaria.Extension;
    using ch.AlraBex.Lantaria.Persistance;

    public static partial class StatesConfigurationNodesHelper
    {
        /// <summary>
        /// Used both to look up an existing collection and to name a newly created one, so the two
        /// cases always agree.
        /// </summary>
        private const string STATE_ENTITIES_COLLECTION_NAME = "StateEntities";

        /// <summary>
        /// Gives each object of type parentNodeType one GenericStateEntity per supplied (Name, Id)
        /// pair.
        /// </summary>
        public static void AddGenericStateEntities(System.Xml.Linq.XDocument document,
                                                   string parentNodeType,
                                                   IEnumerable<(string Name, Guid Id)> genericStateEntities)
        {
            // Modifications from all parents are collected here and applied only after the loop,
            // so the document is not changed while its objects are still being worked through.
            List<XmlObjectModification> modifications = [];
            foreach (XmlFoundObject transducerConfiguration in SerializationConversionHelper.GetObjects(document,
                parentNodeType,
                null,
                null,
                null,
                new[]
                {
                    STATE_ENTITIES_COLLECTION_NAME
                }))
            {
                // Built fresh for each parent, because each parent's entities carry identifiers
                // derived from that parent.
                List<XmlObject> genericStateEntityObjects = [];
                foreach ((string Name, Guid Id) genericStateEntity in genericStateEntities)
                {
                    // Guid.Parse throws a FormatException if NodeIdentifier is not a GUID string.
                    // The same entity Id under two parents therefore yields two identifiers, one
                    // merged with each parent's identifier.
                    string identifier = GuidHelper.MergeGuid(Guid.Parse(transducerConfiguration.NodeIdentifier),
                        genericStateEntity.Id).ToString();
                    // Unlike the alarm entity, a generic entity also stores its unmerged Id as a
                    // property.
                    genericStateEntityObjects.Add(new XmlObject(identifier,
                        "GenericStateEntity",
                        [
                            new XmlProperty("Name", "ch.AlraBex.String", genericStateEntity.Name),
                            new XmlProperty("Description", "ch.AlraBex.String", string.Empty),
                            new XmlProperty("TypeId", "ch.AlraBex.Lantaria.Persistance.Identifier", "0e627f95-b2c2-4ca6-a088-4a412770daa9"),
                            new XmlProperty("Guid", "ch.AlraBex.Lantaria.Persistance.Identifier", "0e627f95-b2c2-4ca6-a088-4a412770daa9"),
                            new XmlProperty("Id", "ch.AlraBex.Guid", genericStateEntity.Id.ToString()),
                        ]
                    ));
                }

                // With an existing collection, each entity becomes its own append modification, so
                // an empty genericStateEntities adds nothing here.
                if (transducerConfiguration.CollectionByName.ContainsKey(STATE_ENTITIES_COLLECTION_NAME))
                {
                    foreach (XmlObject genericStateEntity in genericStateEntityObjects)
                    {
                        modifications.Add(new XmlObjectCollectionNewObjectModification(parentNodeType,
                            STATE_ENTITIES_COLLECTION_NAME,
                            genericStateEntity,
                            transducerConfiguration.NodeIdentifier));
                    }
                }
                else
                {
                    // Without the collection, the whole list becomes a new collection in one
                    // modification. This still happens when genericStateEntities is empty, giving
                    // an empty StateEntities collection.
                    modifications.Add(new XmlObjectNewCollectionModification(parentNodeType,
                        new XmlCollection(STATE_ENTITIES_COLLECTION_NAME, genericStateEntityObjects),
                        transducerConfiguration.NodeIdentifier));
                }
            }

            SerializationConversionHelper.ApplyObjectModifications(document, modifications);
        }

        /// <summary>
        /// Same flow as AddGenericStateEntities, but with one fixed AlarmStateEntity per found
        /// object and no Id property.
        /// </summary>
        public static void AddAlarmStateEntity(System.Xml.Linq.XDocument document, string parentNodeType)
        {
            string alarmStateId = "53f32335-3273-45f1-8d96-bb0da938be9b";
            // The literal "StateEntities" matches STATE_ENTITIES_COLLECTION_NAME.
            List<XmlFoundObject> stateInterpreterCalculationOption = SerializationConversionHelper.GetObjects(document,
                parentNodeType,
                null,
                null,
                null,
                new[]
                {
                    "StateEntities",
                });
            List<XmlObjectModification> objectModifications = [];
            foreach (XmlFoundObject option in stateInterpreterCalculationOption)
            {
                // The identifier is the object's NodeIdentifier merged with the fixed
                // alarmStateId, so each parent gets its own alarm entity identifier.
                XmlObject alarmStateEntity = new(GuidHelper.MergeGuid(Guid.Parse(option.NodeIdentifier),
                        Guid.Parse(alarmStateId))
                    .ToString(),
                    "AlarmStateEntity",
                    [
                        new XmlProperty("Name", "ch.AlraBex.String", "Alarm"),
                        new XmlProperty("Description", "ch.AlraBex.String", string.Empty),
                        new XmlProperty("TypeId",
                            "ch.AlraBex.Lantaria.Persistance.Identifier",
                            "beb7fec0-1dd9-4074-84f7-2080f2b9b51b"),
                        new XmlProperty("Guid",
                            "ch.AlraBex.Lantaria.Persistance.Identifier",
                            "beb7fec0-1dd9-4074-84f7-2080f2b9b51b")
                    ]);

                // Appends to the existing collection, or otherwise creates it holding just the
                // alarm entity.
                if (option.CollectionByName.ContainsKey("StateEntities"))
                {
                    objectModifications.Add(new XmlObjectCollectionNewObjectModification(parentNodeType,
                        "StateEntities",
                        alarmStateEntity,
                        option.NodeIdentifier));
                }
                else
                {
                    objectModifications.Add(new XmlObjectNewCollectionModification(parentNodeType,
                        new XmlCollection("StateEntities", [
                            alarmStateEntity
                        ]),
                        option.NodeIdentifier));
                }
            }

            SerializationConversionHelper.ApplyObjectModifications(document, objectModifications);
        }

        /// <summary>
        /// Replaces each matching XEnum StateReference element with an XCollection element that
        /// keeps its label and holds the merged Guid1/Guid2 value.
        /// </summary>
        public static System.Xml.Linq.XDocument UpdateStateReferences(System.Xml.Linq.XDocument document)
        {
            // Converted to XmlDocument so that SelectNodes and XPath can be used.
            var doc = document.ToXmlDocument();
            // The leading // matches these elements at any depth, not only at the root.
            var nodes = doc.SelectNodes("//XObject[@type='ch.AlraBex.Lantaria.Persistance.XEnum' and @label='StateReference']");
            if (nodes != null)
            {
                // The matched nodes are copied into a list first, so removing them from their
                // parents while iterating does not skip any entries.
                foreach (System.Xml.XmlNode node in System.Linq.Enumerable.ToList(System.Linq.Enumerable.Cast<System.Xml.XmlNode>(nodes)))
                {
                    var parent = node.ParentNode;
                    // A node with no parent cannot be replaced, so it is left as is.
                    if (parent == null)
                        continue;

                    var label = node.Attributes?["label"]?.Value;
                    var guid1 = node.Attributes?["Guid1"]?.Value;
                    var guid2 = node.Attributes?["Guid2"]?.Value;

                    // All three attributes must be non-empty and both GUIDs must parse. Otherwise
                    // the node is left unchanged, without any error.
                    if (!string.IsNullOrEmpty(label) &&
                        !string.IsNullOrEmpty(guid1) &&
                        !string.IsNullOrEmpty(guid2) &&
                        Guid.TryParse(guid1, out var g1) &&
                        Guid.TryParse(guid2, out var g2))
                    {
                        var merged = GuidHelper.MergeGuid(g1, g2);

                        // The old node is removed before the replacement is appended. The new
                        // XCollection ends up as the parent's last child, so a reference that was
                        // first of three children becomes third.
                        parent.RemoveChild(node);

                        var collection = doc.CreateElement("XCollection");
                        var prop = doc.CreateAttribute("label");
                        prop.Value = label;
                        collection.Attributes.Append(prop);
                        // Append returns the attribute it added, which lets its value be set on
                        // the same line.
                        collection.Attributes.Append(doc.CreateAttribute("value")).Value = merged.ToString();

                        parent.AppendChild(collection);
                    }
                }
            }

            // The edited XmlDocument is converted back to an XDocument for callers working with
            // LINQ to XML.
            return doc.ToXDocument();
        }
    }
}
#endregion

#region Lantaria.Common.Configuration/Serialization/Conversion/UpdaterHelper/TransducerConfigurationComponentUpdate.cs
namespace ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion.UpdaterHelper
{
    using System;
    using System.Reflection;
    using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Conversion.Infrastructure;

    /// <summary>
    /// Fixes every constructor argument of the base update except optionId and the properties to
    /// set, so callers only choose the option and the properties.
    /// </summary>
    public class TransducerConfigurationComponentUpdate : CustomComposedSensorChainComponentUpdate
    {
        public TransducerConfigurationComponentUpdate(string optionId,
                                                      params PropertyInfo[] propertiesToSet)
            : base("TransducerDataOption",
                "TransducerDataOption",
                optionId,
                "BriletroConditionTypeEnumOption",
                propertiesToSet)
        {
        }
    }
}
#endregion

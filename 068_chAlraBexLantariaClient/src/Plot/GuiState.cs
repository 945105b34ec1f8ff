/*
 * Defines a base for view states that write themselves as XML, plus a helper that stores many such
 * states keyed by Guid. SerializeDocuments writes one Item element per non-null state, carrying
 * the key and the concrete type's name, and lets XmlSerializer write the state inside it.
 * TryDeserializeDocuments walks a reader, resolves each Item's Type attribute to a type, and
 * checks that it is a concrete GuiState. It then has XmlSerializer read the nested element back,
 * producing a list of key and state pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public abstract class GuiState : IXmlSerializable
    {
        public virtual XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Must be implemented by derived classes.
        /// Note: Do not forget to add a default constructor for the deserialization
        /// </summary>
        /// <param name="reader">The <see cref="XmlReader"/> used to read the element node.</param>
        public abstract void ReadXml(XmlReader reader);

        /// <summary>
        /// Must be implemented by derived classes.
        /// </summary>
        /// <param name="writer">The <see cref="XmlWriter"/> used to write the element node.</param>
        public abstract void WriteXml(XmlWriter writer);
    }

    public static class GuiStateSerializationHelper
    {
        #region Constants

    
        /// <summary>
        /// The document GUI element.
        /// </summary>
        public const string XML_ELEMENT_GUIOBJECTSITEM = "Item";

        /// <summary>
        /// The document key.
        /// </summary>
        public const string XML_ATTRIBUTE_GUIOBJECTKEY = "Key";
        /// <summary>
        /// The document type.
        /// </summary>
        public const string XML_ATTRIBUTE_GUIOBJECTTYPE = "Type";

        #endregion


        #region Implementation

        /// <summary>
        /// Returns false as soon as an Item has no Key, and otherwise true only if at least one
        /// state was read; a missing, unknown or non-GuiState type throws instead of returning
        /// false.
        /// </summary>
        public static bool TryDeserializeDocuments(XmlReader reader, out IEnumerable<KeyValuePair<Guid, GuiState>> guiStates)
        {
            var states = new List<KeyValuePair<Guid, GuiState>>();
            // The out parameter is bound to the working list before parsing, so after an early
            // false return it still holds the states read up to that point.
            guiStates = states;

            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {

                    if (reader.LocalName.Equals(XML_ELEMENT_GUIOBJECTSITEM))
                    {

                        var guidString = reader.GetAttribute(XML_ATTRIBUTE_GUIOBJECTKEY);
                        if (string.IsNullOrEmpty(guidString))
                        {
                            return false;
                        }
                        // A non-empty key that is not a Guid makes this throw FormatException, so
                        // only a missing or empty key leads to false.
                        var key = new Guid(guidString);

                        // Get object type
                        var typeString = reader.GetAttribute(XML_ATTRIBUTE_GUIOBJECTTYPE);
                        if (string.IsNullOrEmpty(typeString))
                        {
                            throw new InvalidOperationException("No valid node type provided.");
                        }
                        // Type.GetType returns null when the name cannot be resolved, and the next
                        // check turns that into an exception.
                        var type = Type.GetType(typeString);
                        if (type == null)
                        {
                            throw new InvalidOperationException("Unknow type");
                        }
                        // Rejects types outside the GuiState hierarchy and abstract types, so
                        // XmlSerializer is only built for concrete GuiState types.
                        if (!typeof(GuiState).IsAssignableFrom(type) || type.IsAbstract)
                        {
                            throw new InvalidOperationException("Type is not a GUI state.");
                        }
                      
                        // The subtree is scoped to this Item, whose own element is skipped by the
                        // name check. Every other element is deserialized as the state type, and
                        // Deserialize consumes that element with its children. Several such
                        // elements in one Item give several pairs with the same key.
                        using (var documentReader = reader.ReadSubtree())
                        {
                            while (documentReader.Read())
                            {
                                if (documentReader.NodeType.Equals(XmlNodeType.Element))
                                {
                                    if (!documentReader.LocalName.Equals(XML_ELEMENT_GUIOBJECTSITEM))
                                    {
                                        var serializer = new XmlSerializer(type);
                                        var documentInstance = serializer.Deserialize(documentReader) as GuiState;
                                        states.Add(new KeyValuePair<Guid, GuiState>(key, documentInstance));
                                    }
                                }
                            }
                        }

                    }
                }
            }
            // Input without any Item elements gives false with an empty list.
            return states.Any();
        }

        /// <summary>
        /// The Guid key and the type name from GetAssemblyQualifiedNameWithoutVersionAndCulture go
        /// in attributes, which TryDeserializeDocuments reads back to rebuild the pair.
        /// </summary>
        public static void SerializeDocuments(XmlWriter writer, IDictionary<Guid, GuiState> guiStates)
        {
            // Entries whose state is null are dropped, so they do not survive a write and read; a
            // null dictionary makes Where throw ArgumentNullException.
            var validEntries = guiStates.Where(pair => pair.Value != null);
            foreach (var pair in validEntries)
            {
                writer.WriteStartElement(XML_ELEMENT_GUIOBJECTSITEM);
                writer.WriteAttributeString(XML_ATTRIBUTE_GUIOBJECTKEY, pair.Key);
                writer.WriteAttributeString(XML_ATTRIBUTE_GUIOBJECTTYPE, pair.Value.GetType().GetAssemblyQualifiedNameWithoutVersionAndCulture());

                // XmlSerializer writes the state as a child element of Item; the reader side picks
                // it up as a non-Item element inside Item.
                var serializer = new XmlSerializer(pair.Value.GetType());
                serializer.Serialize(writer, pair.Value);

                writer.WriteEndElement();
            }
        }

        #endregion

    }
}

/*
 * Lets a generic dictionary be read and written by XmlSerializer through IXmlSerializable.
 * WriteXml emits one "item" element per entry, each holding a "key" and a "value" element whose
 * content comes from an XmlSerializer for TKey or TValue; ReadXml walks the same shape back and
 * adds each pair. The element names are fixed, so XML using other names cannot be read.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.DataTypes
{
    [XmlRoot]
    public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, System.Xml.Serialization.IXmlSerializable
    {
        readonly string KEY_ITEM_NAME = "key";
        readonly string VALUE_ITEM_NAME = "value";
        readonly string ITEM_NAME = "item";

        public SerializableDictionary() { }

        public SerializableDictionary(IDictionary<TKey, TValue> dictionary)
            : base(dictionary)
        {
            KEY_ITEM_NAME = "key";
            VALUE_ITEM_NAME = "value";
            ITEM_NAME = "item";
        }

        public XmlSchema GetSchema()
        {
            // Returning null is allowed for IXmlSerializable and means no schema is supplied.
            return (null);
        }

        /// <summary>
        /// An empty wrapper element is consumed by the first Read and adds nothing; otherwise items
        /// are read until the wrapper's end tag, a declaration or a comment, and that end tag is
        /// then consumed.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

            bool wasEmpty = reader.IsEmptyElement;
            reader.Read();

            if (wasEmpty)
                return;

            while (reader.NodeType != XmlNodeType.EndElement &&
                   reader.NodeType != XmlNodeType.XmlDeclaration &&
                   reader.NodeType != XmlNodeType.Comment)
            {
                reader.ReadStartElement(ITEM_NAME);

                reader.ReadStartElement(KEY_ITEM_NAME);
                TKey key = (TKey)keySerializer.Deserialize(reader);
                reader.ReadEndElement();

                reader.ReadStartElement(VALUE_ITEM_NAME);
                TValue value = (TValue)valueSerializer.Deserialize(reader);
                reader.ReadEndElement();

                // Add throws ArgumentException when a key repeats in the XML or already exists in
                // the dictionary.
                this.Add(key, value);

                reader.ReadEndElement();
                // Skips whitespace between items so the loop test sees the next item or the end
                // tag.
                reader.MoveToContent();
            }
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

            // Only entries are written; the enclosing element comes from the caller, matching
            // ReadXml consuming it.
            foreach (TKey key in this.Keys)
            {
                writer.WriteStartElement(ITEM_NAME);

                writer.WriteStartElement(KEY_ITEM_NAME);
                keySerializer.Serialize(writer, key);
                writer.WriteEndElement();

                writer.WriteStartElement(VALUE_ITEM_NAME);
                TValue value = this[key];
                valueSerializer.Serialize(writer, value);
                writer.WriteEndElement();

                writer.WriteEndElement();
            }
        }
    }
}

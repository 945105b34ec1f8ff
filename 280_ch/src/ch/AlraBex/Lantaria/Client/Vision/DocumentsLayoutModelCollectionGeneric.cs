/*
 * Wraps a List<T> as an IList<T> whose items are also written to and read from XML as a
 * three-level tree. The tree has a DocumentsViewModelCollection root, a DocumentsViewModels
 * element, and one Item element per entry that holds the entry's own XML. Every list operation
 * passes straight through to the inner list, so order, bounds checks and exceptions are those of
 * List<T>.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace ch.AlraBex.Lantaria.Client.Vision
{
    public class DocumentsLayoutModelCollectionGeneric<T> : IXmlSerializable, IList<T> where T : IXmlSerializable
    {
        /// <summary>
        /// WriteXml writes this name as the root element, but ReadXml does not check it and only
        /// looks for DocumentsViewModels.
        /// </summary>
        public const string XMLELEMENT_ROOT = "DocumentsViewModelCollection";

        private const string XMLELEMENT_DOCUMENTSVIEW = "DocumentsViewModels";
        private const string XMLELEMENT_DOCUMENTSVIEW_ITEM = "Item";

        /// <summary>
        /// Holds the items in insertion order; it is assigned once in a constructor and never null
        /// afterwards.
        /// </summary>
        private readonly List<T> m_documentsViewModelContainers;

        public int Count { get { return m_documentsViewModelContainers.Count; } }

        public bool IsReadOnly { get { return false; } }

        public T this[int index]
        {
            get { return m_documentsViewModelContainers[index]; }
            set { m_documentsViewModelContainers[index] = value; }
        }

        public DocumentsLayoutModelCollectionGeneric()
        {
            m_documentsViewModelContainers = new List<T>();
        }

        public DocumentsLayoutModelCollectionGeneric(IEnumerable<T> documentsViewModelContainers)
        {
            // A null source throws. Otherwise the items are copied into a new list, so later
            // changes to the source do not show here.
            if (documentsViewModelContainers == null) throw new ArgumentNullException("documentsViewModelContainers");

            m_documentsViewModelContainers = new List<T>(documentsViewModelContainers);
        }

        #region Implementation of IXmlSerializable

        public System.Xml.Schema.XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // Starts at the current node and reads to the end of the input. Items are appended, so
            // reading into a non-empty collection keeps the entries already there.
            do
            {
                if (reader.NodeType != XmlNodeType.Element) continue;
                switch (reader.LocalName)
                {
                    case XMLELEMENT_DOCUMENTSVIEW:
                        using (var subtreeReader = reader.ReadSubtree())
                        {
                            while (subtreeReader.Read())
                            {
                                if (subtreeReader.NodeType != XmlNodeType.Element) continue;
                                // Only Item elements become entries; any other element inside
                                // DocumentsViewModels is skipped.
                                if (!subtreeReader.LocalName.Equals(XMLELEMENT_DOCUMENTSVIEW_ITEM)) continue;

                                using (var itemSubtreeReader = subtreeReader.ReadSubtree())
                                {
                                    // T is created through its public parameterless constructor,
                                    // so a type without one fails here at run time. The item
                                    // subtree reader is then moved onto the Item element, so the
                                    // item's ReadXml starts on a real node.
                                    var documentsViewModelContainer = (T) Activator.CreateInstance(typeof (T));
                                    itemSubtreeReader.Read();
                                    documentsViewModelContainer.ReadXml(itemSubtreeReader);
                                    m_documentsViewModelContainers.Add(documentsViewModelContainer);
                                }
                            }
                        }
                        break;
                }
            } while (reader.Read());
        }

        public void WriteXml(XmlWriter writer)
        {
            // Writes the root element itself, so callers should not wrap the output in another
            // DocumentsViewModelCollection element. Each item writes its own content inside its
            // Item element.
            writer.WriteStartElement(XMLELEMENT_ROOT);
            writer.WriteStartElement(XMLELEMENT_DOCUMENTSVIEW);
            foreach (var documentsViewModelContainer in m_documentsViewModelContainers)
            {
                writer.WriteStartElement(XMLELEMENT_DOCUMENTSVIEW_ITEM);
                documentsViewModelContainer.WriteXml(writer);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        #endregion

        #region Implementation of IEnumerable<T>

        public IEnumerator<T> GetEnumerator()
        {
            return m_documentsViewModelContainers.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        #region Implementation of ICollection<T>

        public void Add(T item)
        {
            m_documentsViewModelContainers.Add(item);
        }

        public void Clear()
        {
            m_documentsViewModelContainers.Clear();
        }

        public bool Contains(T item)
        {
            return m_documentsViewModelContainers.Contains(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            m_documentsViewModelContainers.CopyTo(array, arrayIndex);
        }

        public bool Remove(T item)
        {
            return m_documentsViewModelContainers.Remove(item);
        }

        #endregion

        #region Implementation of IList<T>

        public int IndexOf(T item)
        {
            return m_documentsViewModelContainers.IndexOf(item);
        }

        public void Insert(int index, T item)
        {
            m_documentsViewModelContainers.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            m_documentsViewModelContainers.RemoveAt(index);
        }

        #endregion
    }
}

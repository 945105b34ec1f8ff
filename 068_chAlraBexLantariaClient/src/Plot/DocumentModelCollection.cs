/*
 * Holds an ordered, changeable list of DocumentModel objects and converts it to and from XML.
 * Every IList member passes straight through to one private List, and DocumentModels exposes that
 * same list for enumeration. WriteXml emits a DocumentModelCollection root containing a
 * DocumentModels element with one Item per model, tagged with the model's type id in a Type
 * attribute. ReadXml looks for DocumentModels, parses each Item's Type as a Guid, gets the
 * matching type from DocumentTypeManager, creates an instance, lets the instance read its own XML,
 * and appends it.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;


namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class DocumentModelCollection : IList<DocumentModel>, IXmlSerializable
    {
        public const string XML_ELEMENT_ROOT = "DocumentModelCollection";
        private const string XML_ELEMENT_DOCUMENTMODELS = "DocumentModels";
        private const string XML_ELEMENT_DOCUMENTMODEL_ITEM = "Item";
        private const string XML_ATTRIBUTE_DOCUMENT_TYPE = "Type";

        /// <summary>
        /// Backing store for every list operation; insertion order is kept, and a write followed by
        /// a read gives the models back in the same order.
        /// </summary>
        private readonly List<DocumentModel> m_documentModels;
        public IEnumerable<DocumentModel> DocumentModels
        {
            get
            {
                // Returns the backing list itself, not a copy, so enumeration reflects later
                // changes, and changing the collection during enumeration throws as a List
                // enumerator does.
                return m_documentModels;
            }
        }

        #region IList<DocumentModel>

        /// <summary>
        /// The number of <see cref="DocumentModel"/>.
        /// </summary>
        public int Count
        {
            get
            {
                return m_documentModels.Count;
            }
        }

        /// <summary>
        /// Gets a value indicating the collection is read-only.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Indexed access to the <see cref="DocumentModel"/>.
        /// </summary>
        /// <param name="index">The indexed value.</param>
        /// <returns>The <see cref="DocumentModel"/>.</returns>
        public DocumentModel this[int index]
        {
            get
            {
                return m_documentModels[index];
            }
            set
            {
                m_documentModels[index] = value;
            }
        }


        public DocumentModelCollection()
        {
            m_documentModels = new List<DocumentModel>();
        }

        public DocumentModelCollection(IEnumerable<DocumentModel> documentModels)
        {
            if (documentModels == null)
            {
                throw new ArgumentNullException(nameof(documentModels));
            }
            // Copies the source items into a new list, so later changes to the source sequence do
            // not reach this collection; null items are kept.
            m_documentModels = new List<DocumentModel>(documentModels);
        }

        #endregion

        #region IXmlSerializable

        public XmlSchema GetSchema()
        {
            // No schema is supplied, as is usual for IXmlSerializable implementations.
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // The do-while tests the current node before advancing, so the reader may be on
            // DocumentModels itself or any node before it; the loop then reads to the end of the
            // given reader, so pass a subtree reader if only this collection should be consumed.
            do
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.LocalName)
                    {
                        case XML_ELEMENT_DOCUMENTMODELS:
                            // The subtree confines the inner loop to DocumentModels; disposing it
                            // leaves the outer reader on that element's end tag, and the outer
                            // Read continues after it.
                            using (var documentModelReader = reader.ReadSubtree())
                            {
                                while (documentModelReader.Read())
                                {
                                    if (documentModelReader.NodeType == XmlNodeType.Element)
                                    {
                                        if (documentModelReader.LocalName.Equals(XML_ELEMENT_DOCUMENTMODEL_ITEM))
                                        {
                                            using (var reportReader = documentModelReader.ReadSubtree())
                                            {
                                                reportReader.Read(); // Move to root element node.

                                                // A missing or empty Type aborts the whole read with
                                                // an exception, but models read before it stay in
                                                // the collection; a non-empty value that is not a
                                                // Guid makes new Guid throw FormatException.
                                                var guidString = reportReader.GetAttribute(XML_ATTRIBUTE_DOCUMENT_TYPE);
                                                if (string.IsNullOrEmpty(guidString))
                                                {
                                                    throw new InvalidOperationException("Document type attribute not found.");
                                                }

                                                var documentModel = DocumentTypeManager.GetDocumentType(new Guid(guidString)).CreateInstance();

                                                reportReader.Read(); // Move to the document model node.
                                                // The model reads from a reader scoped to its own
                                                // Item, so it cannot run into the next Item.
                                                documentModel.ReadXml(reportReader);

                                                // Models are appended to whatever the collection
                                                // already holds, because ReadXml does not clear
                                                // existing entries first.
                                                m_documentModels.Add(documentModel);
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                    }
                }
            }
            while (reader.Read());
        }

        public void WriteXml(XmlWriter writer)
        {
            // Writes its own DocumentModelCollection root around DocumentModels; ReadXml does not
            // need that root and only looks for the DocumentModels element.
            writer.WriteStartElement(XML_ELEMENT_ROOT);

            writer.WriteStartElement(XML_ELEMENT_DOCUMENTMODELS);
            foreach (var entry in m_documentModels)
            {
                writer.WriteStartElement(XML_ELEMENT_DOCUMENTMODEL_ITEM);
                // The id written here is what ReadXml later parses as a Guid to recreate the
                // model; it has to be written before the model's content, because XmlWriter only
                // accepts attributes before child content.
                writer.WriteAttributeString(XML_ATTRIBUTE_DOCUMENT_TYPE, entry.Type.Id);
                ((IXmlSerializable)entry).WriteXml(writer);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        #endregion


        public void Add(DocumentModel item)
        {
            m_documentModels.Add(item);
        }

        public void Clear()
        {
            m_documentModels.Clear();
        }

        public bool Contains(DocumentModel item)
        {
            return m_documentModels.Contains(item);
        }

        /// <summary>
        /// Copies in list order starting at arrayIndex, so the array needs Count free slots from
        /// there: three models with arrayIndex 2 fill array[2] through array[4].
        /// </summary>
        public void CopyTo(DocumentModel[] array, int arrayIndex)
        {
            for (var i = 0; i < m_documentModels.Count; i++)
            {
                array[i + arrayIndex] = m_documentModels[i];
            }
        }

        public bool Remove(DocumentModel item)
        {
            // Removes only the first entry equal to item under the default equality for
            // DocumentModel, and returns false if none matches.
            return m_documentModels.Remove(item);
        }

        public int IndexOf(DocumentModel item)
        {
            return m_documentModels.IndexOf(item);
        }

        public void Insert(int index, DocumentModel item)
        {
            m_documentModels.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            m_documentModels.RemoveAt(index);
        }

        public IEnumerator<DocumentModel> GetEnumerator()
        {
            return m_documentModels.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // Non-generic enumeration forwards to the generic enumerator of the backing list.
            return GetEnumerator();
        }
    }
}

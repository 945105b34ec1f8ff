/*
 * Pairs a collection of document models with a GUI state per document and moves both through XML.
 * Writing puts the documents first, serialized with `XmlSerializer`, and then a
 * `GuiStateCollection` element whose states are keyed by document `Id`. Reading takes the
 * documents back and then joins each stored state to the document with the same `Id`. The join
 * therefore depends on the documents element coming before the states element.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class DocumentModelGuiCollection : IXmlSerializable
    {
        #region Private constants

        private const string XML_ELEMENT_GUI_STATE_COLLECTION = "GuiStateCollection";

        #endregion

        #region Public properties

        public DocumentModelCollection DocumentModels
        {
            get;
            set;
        }

        public Dictionary<DocumentModel, GuiState> GuiStates
        {
            get;
            set;
        }

        #endregion

        #region Public methods

        public DocumentModelGuiCollection()
        {
            DocumentModels = new DocumentModelCollection();
            GuiStates = new Dictionary<DocumentModel, GuiState>();
        }

        /// <summary>
        /// Null input throws from LINQ. Both properties are built from the same keys, so every
        /// document starts with a state.
        /// </summary>
        public DocumentModelGuiCollection(Dictionary<DocumentModel, GuiState> documentsModelsWithGui)
        {
            DocumentModels = new DocumentModelCollection(documentsModelsWithGui.Select(d => d.Key));

            GuiStates = documentsModelsWithGui.ToDictionary(d => d.Key,
                                                            d => d.Value);
        }

        #endregion

        #region IXmlSerializable Members

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // A do/while handles the node the reader is on before advancing, so the element the
            // caller is positioned on is not skipped.
            do
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    switch (reader.LocalName)
                    {
                        case DocumentModelCollection.XML_ELEMENT_ROOT: // get inner <DocumentModelCollection>
                            {
                                // When the subtree reader is disposed, the outer reader sits on
                                // that element's end tag, and the loop's `Read` moves past it.
                                using (XmlReader innerReader = reader.ReadSubtree())
                                {
                                    var serializer = new XmlSerializer(typeof(DocumentModelCollection));

                                    // `as` yields null if the result is not a
                                    // `DocumentModelCollection`; the states branch then skips the
                                    // join.
                                    this.DocumentModels = serializer.Deserialize(innerReader) as DocumentModelCollection;
                                }
                                break;
                            }

                        case XML_ELEMENT_GUI_STATE_COLLECTION: // get inner <GuiStateCollection>
                            {
                                using (XmlReader innerReader = reader.ReadSubtree())
                                {
                                    if (GuiStateSerializationHelper.TryDeserializeDocuments(innerReader, out var guiStates) &&
                                        this.DocumentModels != null)
                                    {
                                        foreach (var guiState in guiStates)
                                        {
                                            // Only the first document with a matching `Id` gets
                                            // the state. States with no matching document are
                                            // dropped, and that includes any read before the
                                            // documents element, when `DocumentModels` is still
                                            // empty.
                                            var dm = this.DocumentModels.FirstOrDefault(d => d.Id == guiState.Key);

                                            if (dm != null)
                                            {
                                                // `Add` throws if that document already has a state,
                                                // e.g. when this instance already held entries
                                                // before reading.
                                                this.GuiStates.Add(dm, guiState.Value);
                                            }
                                        }
                                    }
                                }
                                break;
                            }
                    }
                }
            } while (reader.Read());
        }

        public void WriteXml(XmlWriter writer)
        {
            var serializer = new XmlSerializer(typeof(DocumentModelCollection));

            serializer.Serialize(writer, this.DocumentModels);

            writer.WriteStartElement(XML_ELEMENT_GUI_STATE_COLLECTION);

            GuiStateSerializationHelper.SerializeDocuments(
                writer,
                this.GuiStates.ToDictionary(gs => gs.Key.Id, gs => gs.Value));

            writer.WriteEndElement();
        }

        #endregion
    }
}

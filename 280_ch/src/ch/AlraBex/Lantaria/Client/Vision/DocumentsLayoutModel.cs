/*
 * Keeps the ordered documents of one layout, with the layout's identity, name, sort position and
 * active document, and reports changes through events. Adding or removing a document first passes
 * the projected performance load to the base load element. It then updates ownership,
 * subscriptions and sort indexes, and raises the matching events. Documents added through
 * AddDocumentModel have their LoadChanging handled here, so each proposed load is checked against
 * the sum of all other documents. Document unique IDs come from the layout's base number plus a
 * running counter. The whole state, documents included, is saved to and restored from XML.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Plot.Document;
using ch.AlraBex.Lantaria.Client.DataHandling;

namespace ch.AlraBex.Lantaria.Client.Vision
{
    public class DocumentsLayoutModel : PerformanceLoadElement, IXmlSerializable, IDisposable, IDocumentsOwner
    {
        #region m

        /// <summary>
        /// WriteXml writes these element and attribute names and ReadXml expects them, so renaming
        /// one stops layouts stored under the old name from being read.
        /// </summary>
        private const string XML_ELEMENT_DOCUMENT_VIEW_MODEL = @"DocumentsViewModel";
        private const string XML_ATTRIBUTE_ID = @"Id";
        private const string XML_ATTRIBUTE_UNIQUE_ID =  @"UniqueId";
        private const string XML_ATTRIBUTE_LAST_DOCUMENT_GENERATED_UNIQUE_ID = @"LastDocumentGeneratedUniqueId";
        private const string XML_ATTRIBUTE_NAME = @"Name";
        private const string XML_ATTRIBUTE_SORT_INDEX = @"SortIndex";
        private const string XML_ATTRIBUTE_ACTIVE_DOCUMENT_MODEL_ID = @"ActiveDocumentModelId";

        private static readonly Logger _logger = LoggerProvider.GetLogger("DocumentsLayoutModel");

        /// <summary>
        /// Each new instance gets a fresh Id, and ReadXml overwrites it with the stored one. Equals
        /// and GetHashCode depend on this value alone.
        /// </summary>
        private Guid _id = Guid.NewGuid();
        private string _name = Properties.Resources.NewViewName;

        #endregion

        #region p

        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public override PerformanceLoadData CurrentPerformanceLoad
        {
            // Recomputed on every read by summing the current load of every document in the
            // collection; nothing is cached.
            get { return ComputePerformanceLoad(_documentModels); }
        }

        public string Name
        {
            get { return _name; }
            set
            {
                // Assigning the same name does nothing and raises no events; a real change raises
                // NameChanged before DocumentsLayoutModelChanged.
                if (value == _name) return;
                _name = value;
                NotifyNameChanged();
                NotifyDocumentsLayoutModelChanged();
            }
        }

        /// <summary>
        /// AddDocumentModel and ReadXml fill this list, and the remove methods and Dispose empty
        /// it. Outside code sees it only as a plain enumeration through DocumentModels.
        /// </summary>
        private readonly DocumentModelCollection _documentModels;

        public IEnumerable<DocumentModel> DocumentModels
        {
            get { return _documentModels; }
        }

        private DocumentModel _activeDocumentModel;

        public DocumentModel ActiveDocumentModel
        {
            get { return _activeDocumentModel; }
            set
            {
                // The ModelChanged subscription follows the active document: it is taken off the
                // old one and put on the new one, so DocumentModelChanged only reports changes of
                // the active document. Null is allowed on either side.
                if (value == _activeDocumentModel) return;
                UnRegisterDocumentModelEvents(_activeDocumentModel);

                _activeDocumentModel = value;

                RegisterDocumentModelEvents(_activeDocumentModel);
                NotifyActiveDocumentModelChanged();
            }
        }

        private int _sortIndex;
        public int SortIndex
        {
            get { return _sortIndex; }
            set
            {
                // A value equal to the current one is ignored; a change raises SortIndexChanged
                // and then DocumentsLayoutModelChanged.
                if (value == _sortIndex)
                    return;

                _sortIndex = value;
                NotifySortIndexChanged();
                NotifyDocumentsLayoutModelChanged();
            }
        }

        /// <summary>
        ///     用于生成文档唯一 ID 的基数
        /// </summary>
        private int _uniqueId;

        public int UniqueId
        {
            get { return _uniqueId; }

            // Setting the base renumbers every current document from it, because the counter
            // restarts at zero: with base 100 and three documents they get 101, 102 and 103. The
            // layout raises none of its own change events here.
            set
            {
                _uniqueId = value;
                _lastDocumentGeneratedUniqueId = 0;
                foreach (var documentViewModel in DocumentModels)
                {
                    documentViewModel.UniqueId = GetNextDocumentUniqueId();
                }
            }
        }

        /// <summary>
        ///     上次生成的文档唯一 ID
        /// </summary>
        private int _lastDocumentGeneratedUniqueId;

        #endregion

        #region e+-

        /// <summary>
        /// DocumentsLayoutModelChanged follows Name, SortIndex, add and remove changes; an
        /// ActiveDocumentModel change and the forwarded ModelChanged of the active document raise
        /// only their own events.
        /// </summary>
        public event EventHandler<DocumentsLayoutModel, EventArgs> DocumentsLayoutModelChanged;
        public event EventHandler<DocumentsLayoutModel, EventArgs> NameChanged;
        public event EventHandler<DocumentsLayoutModel, EventArgs> SortIndexChanged;
        public event EventHandler<DocumentsLayoutModel, DocumentModelAddedEventArgs> DocumentModelAdded;
        public event EventHandler<DocumentsLayoutModel, DocumentModelRemovedEventArgs> DocumentModelRemoved;
        public event EventHandler<DocumentsLayoutModel, EventArgs> AllDocumentModelsRemoved;
        public event EventHandler<DocumentsLayoutModel, EventArgs> ActiveDocumentModelChanged;
        public event EventHandler<DocumentsLayoutModel, EventArgs> DocumentModelChanged;

        #endregion

        #region c

        public DocumentsLayoutModel()
        {
            _documentModels = new DocumentModelCollection();
        }

        #endregion

        #region += Document +-= Document

        public void AddDocumentModel(DocumentModel documentModel)
        {
            // The projected load is computed before anything changes, so listeners see a sum that
            // includes the new document while the collection still lacks it. Union counts that
            // document once. Example: documents at 10 and 20 plus a new one at 5 give 35.
            var futurePerformance = ComputePerformanceLoad(_documentModels.Union(new[] {documentModel}));

            TryToInvokeLoadChangingEvent(futurePerformance);

            // The ID is drawn and the load handler attached before the document enters the
            // collection. SortIndex is set to the old count, which places the document last: with
            // three documents already present it gets 3.
            documentModel.UniqueId = GetNextDocumentUniqueId();
            documentModel.LoadChanging += HandleDocumentLoadChanging;
            documentModel.SortIndex = _documentModels.Count;
            documentModel.DocumentsOwner = this;

            _documentModels.Add(documentModel);
            NotifyDocumentModelAdded(documentModel);
            NotifyDocumentsLayoutModelChanged();
            _logger.Debug("Added document model " + documentModel.Name + " to layout model " + _name);
        }

        public void RemoveDocumentModel(DocumentModel documentModel)
        {
            // A document that is not in this layout is ignored, and no events fire.
            if (!_documentModels.Contains(documentModel)) return;

            // The load handler is detached first, so load changes this document raises while it is
            // emptied and disposed are no longer checked by this layout. The load without it is
            // announced next.
            documentModel.LoadChanging -= HandleDocumentLoadChanging;
            TryToInvokeLoadChangingEvent(ComputePerformanceLoad(_documentModels.Except(new[] {documentModel})));
            (documentModel as SeriesDocumentModel)?.RemoveAllSeries();

            // Ownership and subscriptions are released and the removal is announced while the
            // document is still alive. It is disposed only afterwards, so event handlers can still
            // read it.
            _documentModels.Remove(documentModel);
            documentModel.DocumentsOwner = null;
            UnRegisterDocumentModelEvents(documentModel);
            NotifyDocumentModelRemoved(documentModel);
            NotifyDocumentsLayoutModelChanged();
            _logger.Debug("Removed document model " + documentModel.Name + " from layout model " + _name);
            documentModel.Dispose();
            // Closes the gap left in the sort order: with indexes 0, 1 and 2, removing 1 leaves 0
            // and 1.
            CheckDocumentModelSortIndexes();
        }

        public void RemoveAllDocumentModels()
        {
            // The load of an empty set is announced before any document is touched.
            TryToInvokeLoadChangingEvent(ComputePerformanceLoad(new List<DocumentModel>()));
            // ActiveDocumentModel is cleared once all documents are disposed, which raises its
            // changed event.
            foreach (var documentModel in _documentModels)
            {
                documentModel.LoadChanging -= HandleDocumentLoadChanging;
                documentModel.DocumentsOwner = null;
                UnRegisterDocumentModelEvents(documentModel);
                documentModel.Dispose();
            }

            _documentModels.Clear();
            // The setter also takes the ModelChanged handler off the previous active document.
            ActiveDocumentModel = null;
            NotifyAllDocumentModelsRemoved();
            NotifyDocumentsLayoutModelChanged();
            _logger.Debug("Removed all document models from layout model " + _name);
        }

        #endregion

        #region Overrides of Object

        public override bool Equals(object obj)
        {
            // Two layouts are equal when their Ids match, whatever their names or documents.
            // GetHashCode uses the same Id, so equal layouts hash alike.
            if (obj is DocumentsLayoutModel model)
            {
                return model.Id.Equals(_id);
            }
            return false;
        }

        public override int GetHashCode()
        {
            return _id.GetHashCode();
        }

        #endregion

        #region IXmlSerializable

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // Stays empty when the attribute is absent; the active document is then looked up by
            // the empty Guid.
            var activeDocumentModelId = Guid.Empty;
            // Starts at the reader's current node and reads to the end of the input, so the reader
            // must begin on or before the DocumentsViewModel element.
            // DocumentsLayoutModelContainer.ReadXml passes a subtree reader for this.
            do
            {
                if (reader.NodeType != XmlNodeType.Element) continue;
                switch (reader.LocalName)
                {
                    case XML_ELEMENT_DOCUMENT_VIEW_MODEL:
                        {
                            // Id, UniqueId and LastDocumentGeneratedUniqueId are required, and a
                            // missing one throws InvalidOperationException. A malformed value
                            // throws from the Guid constructor or int.Parse.
                            var documentId = reader.GetAttribute(XML_ATTRIBUTE_ID);
                            if (string.IsNullOrEmpty(documentId))
                                throw new InvalidOperationException("Missing document id");
                            _id = new Guid(documentId);

                            var uniqueId = reader.GetAttribute(XML_ATTRIBUTE_UNIQUE_ID);
                            if (string.IsNullOrEmpty(uniqueId))
                                throw new InvalidOperationException("Missing document unique id");
                            // Written to the field rather than the UniqueId property, so documents
                            // are not renumbered and the stored counter carries on for the next
                            // generated ID.
                            _uniqueId = int.Parse(uniqueId);
                            var lastUniqueId = reader.GetAttribute(XML_ATTRIBUTE_LAST_DOCUMENT_GENERATED_UNIQUE_ID);
                            if (string.IsNullOrEmpty(lastUniqueId))
                                throw new InvalidOperationException("Missing this.LastDocumentGeneratedUniqueId");
                            _lastDocumentGeneratedUniqueId = int.Parse(lastUniqueId);
                            
                            // Name and SortIndex are optional and go through their setters, so
                            // NameChanged, SortIndexChanged and DocumentsLayoutModelChanged can
                            // fire while reading. A sort index that does not parse is skipped
                            // without error.
                            var name = reader.GetAttribute(XML_ATTRIBUTE_NAME);
                            if (!string.IsNullOrEmpty(name))
                            {
                                Name = name;
                            }

                            var sortIndex = reader.GetAttribute(XML_ATTRIBUTE_SORT_INDEX);
                            if (!string.IsNullOrEmpty(sortIndex))
                            {
                                if (int.TryParse(sortIndex, out int newSortIndex))
                                {
                                    SortIndex = newSortIndex;
                                }
                            }

                            var tempActiveDocumentModelId = reader.GetAttribute(XML_ATTRIBUTE_ACTIVE_DOCUMENT_MODEL_ID);
                            if (!string.IsNullOrEmpty(tempActiveDocumentModelId))
                            {
                                // A malformed active id is reported as InvalidOperationException,
                                // like the missing required attributes.
                                try
                                {
                                    activeDocumentModelId = new Guid(tempActiveDocumentModelId);
                                }
                                catch (FormatException)
                                {
                                    throw new InvalidOperationException("Malformed document active model id");
                                }
                            }
                        }
                        break;
                    case DocumentModelCollection.XML_ELEMENT_ROOT:
                        {
                            // The document collection reads from its own subtree, so it cannot
                            // move the outer reader past the end of that element.
                            using (var subtreeReader = reader.ReadSubtree())
                            {
                                _documentModels.ReadXml(subtreeReader);
                            }
                        }
                        break;
                }
            } while (reader.Read());

            // Resolved after the loop because the attribute is read before the documents exist. It
            // is set on the field, so ActiveDocumentModelChanged is not raised, and the
            // ModelChanged subscription is added by hand. When nothing matches, the active
            // document stays null.
            _activeDocumentModel = _documentModels.FirstOrDefault(d => d.Id.Equals(activeDocumentModelId));
            RegisterDocumentModelEvents(_activeDocumentModel);

            // Renumbers the stored sort indexes to 0..n-1 in case the XML holds gaps or
            // duplicates.
            CheckDocumentModelSortIndexes();
        }

        public void WriteXml(XmlWriter writer)
        {
            // All attributes are written before the document collection, because XmlWriter accepts
            // attributes only before an element's content.
            writer.WriteStartElement(XML_ELEMENT_DOCUMENT_VIEW_MODEL);

            writer.WriteAttributeString(XML_ATTRIBUTE_ID, _id.ToString());
            writer.WriteAttributeString(XML_ATTRIBUTE_UNIQUE_ID, _uniqueId);
            writer.WriteAttributeString(XML_ATTRIBUTE_LAST_DOCUMENT_GENERATED_UNIQUE_ID, _lastDocumentGeneratedUniqueId);
            writer.WriteAttributeString(XML_ATTRIBUTE_NAME, _name);
            writer.WriteAttributeString(XML_ATTRIBUTE_SORT_INDEX, _sortIndex);

            // Without an active document the attribute is left out, and ReadXml then resolves the
            // active document by looking for the empty Guid.
            if (_activeDocumentModel != null)
            {
                writer.WriteAttributeString(XML_ATTRIBUTE_ACTIVE_DOCUMENT_MODEL_ID,
                    _activeDocumentModel.Id);
            }
            _documentModels.WriteXml(writer);

            writer.WriteEndElement();
        }

        #endregion

        #region Implementation of IDisposable

        public void Dispose()
        {
            // Every document is disposed and the list cleared. The active document is reset
            // through the setter afterwards, which drops its ModelChanged handler and raises
            // ActiveDocumentModelChanged if one was set.
            if (_documentModels != null)
            {
                foreach (var documentModel in _documentModels)
                {
                    documentModel.Dispose();
                }

                _documentModels.Clear();
            }

            ActiveDocumentModel = null;
        }

        #endregion

        #region PerformanceLoad Compute

        private void HandleDocumentLoadChanging(IPerformanceLoadElement sender, PerformanceLoadChangeEvent args)
        {
            // Senders that are not DocumentModel instances are ignored.
            if (sender is DocumentModel documentViewModel)
            {
                //calcul la charge perf pour tous les other page sauf la page du document change, les  documents de view sont ajouté sans mise a jour de valuer
                //cela evite le problem de dans sender object le treat value is not yet set
                var futureLoad = ComputePerformanceLoad(_documentModels.Except(new[] { documentViewModel })) +
                                    args.NewPerformanceLoad;
                // When InvokeLoadChangingEvent reports the total as too high, the flag on the args
                // tells the document. Example: other documents at 30 and a proposed 50 are checked
                // as 80.
                if(InvokeLoadChangingEvent(futureLoad))
                {
                    args.IsPerformanceLoadToHigh = true;
                }
            }
        }

        private PerformanceLoadData ComputePerformanceLoad(IEnumerable<DocumentModel> documents)
        {
            // Reads each document's current load at call time and adds the values with the Sum
            // defined for PerformanceLoadData.
            return documents.Select(d => d.CurrentPerformanceLoad).Sum();
        }

        #endregion

        #region DocumentModel SortIndex

        private void CheckDocumentModelSortIndexes()
        {
            // Ties in SortIndex are broken by Name: A and B at 1 and C at 5 become A 0, B 1 and C
            // 2. The ordered copy is made first, so changing indexes inside the loop does not
            // change the order.
            var documents = _documentModels.OrderBy(d => d.SortIndex).ThenBy(d => d.Name).ToList();
            for (var index = 0; index < documents.Count; index++)
            {
                documents[index].SortIndex = index;
            }
        }

        #endregion

        #region DocumentModel UniqueId

        private int GetNextDocumentUniqueId()
        {
            // Increments the counter first and then adds the base: base 100 with counter 4 returns
            // 105 and leaves the counter at 5.
            return ++_lastDocumentGeneratedUniqueId + _uniqueId;
        }

        #endregion

        #region Notify Methodes

        private void NotifyDocumentsLayoutModelChanged()
        {
            // Each Notify method invokes its event only when there are subscribers, with the
            // layout as sender.
            DocumentsLayoutModelChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifySortIndexChanged()
        {
            SortIndexChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyNameChanged()
        {
            NameChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyDocumentModelAdded(DocumentModel documentModel)
        {
            DocumentModelAdded?.Invoke(this, new DocumentModelAddedEventArgs(documentModel));
        }

        private void NotifyDocumentModelRemoved(DocumentModel documentModel)
        {
            DocumentModelRemoved?.Invoke(this, new DocumentModelRemovedEventArgs(documentModel));
        }

        #endregion

        #region Document Handling

        private void RegisterDocumentModelEvents(DocumentModel documentModel)
        {
            // Null is accepted, so callers can pass the active document without checking it first.
            if (documentModel != null)
            {
                documentModel.ModelChanged += OnDocumentModelChanged;
            }
        }

        private void UnRegisterDocumentModelEvents(DocumentModel documentModel)
        {
            if (documentModel != null)
            {
                documentModel.ModelChanged -= OnDocumentModelChanged;
            }
        }

        private void OnDocumentModelChanged(DocumentModel sender, EventArgs args)
        {
            // Forwards ModelChanged of the active document as the layout's DocumentModelChanged;
            // the document's own args are not passed on.
            NotifyDocumentModelChanged();
        }

        private void NotifyDocumentModelChanged()
        {
            DocumentModelChanged?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyAllDocumentModelsRemoved()
        {
            AllDocumentModelsRemoved?.Invoke(this, EventArgs.Empty);
        }

        private void NotifyActiveDocumentModelChanged()
        {
            ActiveDocumentModelChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion
    }

}

/*
 * Defines event argument types that carry the layout or document a change is about. Each
 * constructor rejects null with ArgumentNullException and stores the reference in a read-only
 * field, so handlers get a non-null value that cannot change.
 */
using System;

namespace ch.AlraBex.Lantaria.Client.Vision
{
    /// <summary>
    /// Carries the layout model an added notification is about; the removed variant below applies
    /// the same null check.
    /// </summary>
    public class DocumentsLayoutModelAddedEventArgs : EventArgs
    {
        private readonly DocumentsLayoutModel m_documentsLayoutModel;

        public DocumentsLayoutModel DocumentsLayoutModel
        {
            get { return m_documentsLayoutModel; }
        }

        public DocumentsLayoutModelAddedEventArgs(DocumentsLayoutModel documentsLayoutModel)
        {
            if (documentsLayoutModel == null)
                throw new ArgumentNullException("documentsLayoutModel");
            m_documentsLayoutModel = documentsLayoutModel;
        }
    }

    public class DocumentsLayoutModelRemovedEventArgs : EventArgs
    {
        private readonly DocumentsLayoutModel m_documentsLayoutModel;

        public DocumentsLayoutModel DocumentsLayoutModel
        {
            get { return m_documentsLayoutModel; }
        }

        public DocumentsLayoutModelRemovedEventArgs(DocumentsLayoutModel documentsLayoutModel)
        {
            if (documentsLayoutModel == null)
                throw new ArgumentNullException("documentsLayoutModel");
            m_documentsLayoutModel = documentsLayoutModel;
        }
    }

    /// <summary>
    /// DocumentsLayoutModel raises DocumentModelAdded with these args after the document is already
    /// in its collection.
    /// </summary>
    public class DocumentModelAddedEventArgs : EventArgs
    {
        private readonly Plot.DocumentModel m_documentModel;

        public Plot.DocumentModel DocumentModel
        {
            get { return m_documentModel; }
        }

        public DocumentModelAddedEventArgs(Plot.DocumentModel documentModel)
        {
            if (documentModel == null)
                throw new ArgumentNullException("documentModel");
            m_documentModel = documentModel;
        }
    }

    /// <summary>
    /// DocumentsLayoutModel raises DocumentModelRemoved with these args after the document has left
    /// its collection but before it is disposed.
    /// </summary>
    public class DocumentModelRemovedEventArgs : EventArgs
    {
        private readonly Plot.DocumentModel m_documentModel;

        public Plot.DocumentModel DocumentModel
        {
            get { return m_documentModel; }
        }

        public DocumentModelRemovedEventArgs(Plot.DocumentModel documentModel)
        {
            if (documentModel == null)
                throw new ArgumentNullException("documentModel");
            m_documentModel = documentModel;
        }
    }
}

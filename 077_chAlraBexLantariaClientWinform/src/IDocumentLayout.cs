using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Vision;
using ch.AlraBex.Lantaria.Client.Winform.Interfaces;
using ch.AlraBex.Lantaria.Print;

namespace ch.AlraBex.Lantaria.Client.Winform
{
    /// <summary>
    /// Represents an implementation of a document layout with hardware acceleration support.
    /// Also contains a document layout view model
    /// </summary>
    public interface IDocumentLayout : IDisposable, IPrintableContainer
    {
        /// <summary>
        /// Occurs when the document layout's name has changed
        /// </summary>
        event EventHandler<IDocumentLayout, EventArgs> NameChanged;

        /// <summary>
        /// Occurs when the document was added to the document layout
        /// </summary>
        event EventHandler<IDocumentLayout, DocumentAddedEventArgs> DocumentAdded;

        /// <summary>
        /// Occurs when the document was removed from the document layout
        /// </summary>
        event EventHandler<IDocumentLayout, DocumentRemovedEventArgs> DocumentRemoved;

        /// <summary>
        /// Occurs when all documents were removed from the document layout
        /// </summary>
        event EventHandler<IDocumentLayout, EventArgs> AllDocumentsRemoved;

        /// <summary>
        /// Occurs when the active document was changed
        /// </summary>
        event EventHandler<IDocumentLayout, ActiveDocumentChangedEventArgs> ActiveDocumentChanged;

        /// <summary>
        /// Provides access to the documents of the document layout
        /// </summary>
        IEnumerable<IDocument> Documents { get; }

        /// <summary>
        /// Gets or sets the active document
        /// </summary>
        IDocument ActiveDocument { get; set; }

        /// <summary>
        /// Provides access to the document layout view model
        /// </summary>
        IDocumentLayoutViewModel DocumentLayoutViewModel { get; set; }
    }
}

using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.Plot;

namespace ch.AlraBex.Lantaria.Client.Winform
{
    /// <summary>
    /// Represents an implementation of a document layout owner with hardware acceleration support
    /// </summary>
    public interface IDocumentLayoutOwner
    {
        /// <summary> 
        /// Occurs when the document layout was added to the document layout owner
        /// </summary>
        event EventHandler<IDocumentLayoutOwner, DocumentLayoutAddedEventArgs> DocumentLayoutAdded;

        /// <summary>
        /// Occurs when the document layout was removed from the document layout owner
        /// </summary>
        event EventHandler<IDocumentLayoutOwner, DocumentLayoutRemovedEventArgs> DocumentLayoutRemoved;

        /// <summary>
        /// Occurs when the active document layout was changed
        /// </summary>
        event EventHandler<IDocumentLayoutOwner, EventArgs> ActiveDocumentLayoutChanged;

        /// <summary>
        /// Gets or sets the active document layout
        /// </summary>
        IDocumentLayout ActiveDocumentLayout { get; set; }

        /// <summary>
        /// Provides access to the document layouts of the document layout owner
        /// </summary>
        IEnumerable<IDocumentLayout> DocumentLayouts { get; }
    }
}

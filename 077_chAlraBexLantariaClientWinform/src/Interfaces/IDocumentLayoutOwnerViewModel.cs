using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Winform.Interfaces
{
    /// <summary>
    /// Represents an implementation of a document layout owner view model with hardware acceleration support
    /// </summary>
    public interface IDocumentLayoutOwnerViewModel
    {
        /// <summary>
        /// Gets or sets the active document layout's view model
        /// </summary>
        IDocumentLayoutViewModel ActiveDocumentLayoutViewModel { get; set; }


        /// <summary>
        /// Provides access to the document layout id and the document layout view model of all the document layout view models
        /// </summary>
        Dictionary<Guid, IDocumentLayoutViewModel> DocumentLayoutViewModels { get; }
    }
}

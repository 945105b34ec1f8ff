using System;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Vision;

namespace ch.AlraBex.Lantaria.Client.Winform
{
    /// <summary>
    /// Represents an implementation of a document layout view model with hardware acceleration support
    /// </summary>
    public interface IDocumentLayoutViewModel : IDisposable
    {
        /// <summary>
        /// Occurs when the document layout's name has changed
        /// </summary>
        event EventHandler<IDocumentLayoutViewModel, EventArgs> NameChanged;

        /// <summary>
        /// Occurs when a document view model was added to the document layout
        /// </summary>
        event EventHandler<IDocumentLayoutViewModel, DocumentViewModelEventArgs> DocumentViewModelAdded;

        /// <summary>
        /// Occurs when a document view model was removed from the document layout
        /// </summary>
        event EventHandler<IDocumentLayoutViewModel, DocumentViewModelEventArgs> DocumentViewModelRemoved;

        /// <summary>
        /// Occurs when all document view models were removed from the document layout
        /// </summary>
        event EventHandler<IDocumentLayoutViewModel, EventArgs> AllDocumentViewModelsRemoved;

        /// <summary>
        /// Occurs when the active document changed
        /// </summary>
        event EventHandler<IDocumentLayoutViewModel, DocumentViewModelEventArgs> ActiveDocumentViewModelChanged;

        /// <summary>
        /// Provides access to the document layout's id
        /// </summary>
        Guid Id { get; }

        /// <summary>
        /// Provides access to the document layout's unique id
        /// </summary>
        int UniqueId { get; }

        /// <summary>
        /// Provides access to the document layout's name
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Provides access to the document layout's plot data manager
        /// </summary>
        PlotDataManager PlotDataManager { get; }

        /// <summary>
        /// Provides access to the document layout's data provider
        /// </summary>
        IDataHandlingDataProvider DataProvider { get; }

        /// <summary>
        /// Provides access to the document layout's documents layout model
        /// </summary>
        DocumentsLayoutModel DocumentsLayoutModel { get; }
    }
}

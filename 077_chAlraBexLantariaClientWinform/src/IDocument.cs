using System;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Winform.Interfaces;

namespace ch.AlraBex.Lantaria.Client.Winform
{
    /// <summary>
    /// Represents an implementation of a document with hardware acceleration support
    /// </summary>
    public interface IDocument : IDisposable
    {
        /// <summary>
        /// Occurs when the document's name has changed
        /// </summary>
        event EventHandler<IDocument, EventArgs> DocumentNameChanged;

        /// <summary>
        /// Provides access to document's view model
        /// </summary>
        IDocumentViewModel ViewModel { get; }

        /// <summary>
        /// Invokes the document activation
        /// </summary>
        void HandleActivation();

        /// <summary>
        /// Invokes the document deactivation
        /// </summary>
        void HandleDeactivation();

        /// <summary>
        /// Invokes the document's view model active configuration change handling
        /// </summary>
        void HandleActiveConfigurationChanged();
    }
}

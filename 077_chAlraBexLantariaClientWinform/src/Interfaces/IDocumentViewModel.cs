using System;
using ch.AlraBex.Lantaria.Client.Plot;

namespace ch.AlraBex.Lantaria.Client.Winform.Interfaces
{
    /// <summary>
    /// Represents an implementation of a document view model with hardware acceleration support
    /// </summary>
    public interface IDocumentViewModel
    {
        /// <summary>
        /// Occurs when the document's name was changed
        /// </summary>
        event EventHandler<IDocumentViewModel, EventArgs<string>> DocumentNameChanged;

        /// <summary>
        /// Provides access to the document's type
        /// </summary>
        IDocumentType DocumentType { get; }

        /// <summary>
        /// Provides access to the document's id
        /// </summary>
        Guid Id { get; }

        /// <summary>
        /// Provides access to the document's unique id
        /// </summary>
        int UniqueId { get; }

        /// <summary>
        /// Provides access to the document's name
        /// </summary>
        string DocumentName { get; }

        /// <summary>
        /// Provides access to the document's model
        /// </summary>
        IDocumentModel Model { get; }

        /// <summary>
        /// Gets or sets the displayed state of the document's view model
        /// </summary>
        bool IsDisplayed { get; set; }

        /// <summary>
        /// Indicates if the document view model supports the hardware acceleration
        /// </summary>
        bool SupportsHardwareAcceleration { get; }

        /// <summary>
        /// Gets or sets the hardware aceleration usage state of the document's view model
        /// </summary>
        bool UseHardwareAcceleration { get; set; }

        /// <summary>
        /// Gets or sets the document's channel identification display definition
        /// </summary>
        ChannelIdentificationDisplayModeDefinition ChannelIdentificationDisplayModeDefinition { get; set; }
    }
}

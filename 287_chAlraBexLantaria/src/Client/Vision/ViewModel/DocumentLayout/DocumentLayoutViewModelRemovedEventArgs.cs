using System;

namespace ch.AlraBex.Lantaria.Client.Vision.ViewModel.DocumentLayout
{
    /// <summary>
    /// This class contains information about a removed <see cref="DocumentLayoutViewModel"/>.
    /// </summary>
    public class DocumentLayoutViewModelRemovedEventArgs : EventArgs
    {
        /// <summary>
        /// Set once in the constructor and never null afterwards.
        /// </summary>
        private readonly DocumentLayoutViewModel m_documentsLayoutViewModel;

        /// <summary>
        /// The affected <see cref="DocumentLayoutViewModel"/>.
        /// </summary>
        public DocumentLayoutViewModel DocumentLayoutViewModel { get { return m_documentsLayoutViewModel; } }

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentLayoutViewModelRemovedEventArgs"/> class.
        /// </summary>
        /// <param name="documentsLayoutViewModel">The removed <see cref="DocumentLayoutViewModel"/>.</param>
        public DocumentLayoutViewModelRemovedEventArgs(DocumentLayoutViewModel documentsLayoutViewModel)
        {
            // A null layout view model throws before assignment, so handlers of a removal always
            // receive the removed instance.
            m_documentsLayoutViewModel = documentsLayoutViewModel ?? throw new ArgumentNullException("documentsLayoutViewModel");
        }
    }
}

using System;

namespace ch.AlraBex.Lantaria.Client.Vision.ViewModel.DocumentLayout
{
    /// <summary>
    /// This class contains information about a added <see cref="DocumentLayoutViewModel"/>.
    /// </summary>
    public class DocumentLayoutViewModelAddedEventArgs : EventArgs
    {
        /// <summary>
        /// Set once in the constructor and never null afterwards.
        /// </summary>
        private readonly DocumentLayoutViewModel m_documentsLayoutViewModel;

        /// <summary>
        /// The affected <see cref="DocumentLayoutViewModel"/>.
        /// </summary>
        public DocumentLayoutViewModel DocumentLayoutViewModel => m_documentsLayoutViewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="DocumentLayoutViewModelAddedEventArgs"/> class.
        /// </summary>
        /// <param name="documentsLayoutViewModel">The added <see cref="DocumentLayoutViewModel"/>.</param>
        public DocumentLayoutViewModelAddedEventArgs(DocumentLayoutViewModel documentsLayoutViewModel)
        {
            // A null layout view model is rejected so handlers can use DocumentLayoutViewModel
            // without checking for null.
            if (documentsLayoutViewModel == null)
                throw new ArgumentNullException("documentsLayoutViewModel");
            
            // The reference is stored as given, so handlers see the live layout view model and
            // later changes to it.
            m_documentsLayoutViewModel = documentsLayoutViewModel;
        }
    }
}

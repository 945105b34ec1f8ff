namespace ch.AlraBex.Lantaria.Client.Vision
{
    #region Usings

    using ch.AlraBex.Lantaria;
    using System;

    #endregion Usings
    /// <summary>
    /// Exchange CopyPaste objects of the same type within a document operator, should be one operator per document type.
    /// </summary>
    public interface IClipboardEditableControl
    {
        /// <summary>
        /// Raised by the control as the sender whenever CanCut changes, so commands can refresh
        /// their enabled state.
        /// </summary>
        event EventHandler<IClipboardEditableControl, EventArgs> CanCutChanged;

        event EventHandler<IClipboardEditableControl, EventArgs> CanCopyChanged;

        event EventHandler<IClipboardEditableControl, EventArgs> CanPasteChanged;

        bool CanCopy { get; }

        bool CanCut { get; }

        bool CanPaste { get; }

        /// <summary>
        /// Callers check the matching Can property first.
        /// </summary>
        void Cut();

        void Copy();

        void Paste();
    }
}

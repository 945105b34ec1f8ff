/*
 * An element that supports clipboard copy and paste, with flags telling whether each is currently
 * possible.
 */
namespace ch.AlraBex.Lantaria
{
    public interface IClipboardEditable
    {
        bool CanCopyToClipboard { get; }
        bool CanPasteFromClipboard { get; }
        void CopyToClipboard();
        bool PasteFromCliboard();
    }
}

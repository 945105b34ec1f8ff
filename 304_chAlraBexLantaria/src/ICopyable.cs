/*
 * Declares paste operations for a target type T, each paired with a query method taking the same
 * target information.
 */
namespace ch.AlraBex.Lantaria
{
    public interface ICopyable<T>
    {

		bool CanPaste(string formatName, PasteTargetInformation<T> pasteTargetInformation);

		void Paste(object obj, PasteTargetInformation<T> pasteTargetInformation);

		void PasteSettings(object sourceObj, PasteTargetInformation<T> pasteTargetInformation);

		bool CanPasteSettings(object sourceObj, PasteTargetInformation<T> pasteTargetInformation);
	}
}

namespace ch.AlraBex.Lantaria.Common.Configuration
{
    public interface ICopyableTarget<T>
    {
        bool CanPaste(T objectToPaste, PasteTargetInformation<T> pasteTargetInformation);

        void Paste(T objectToPaste, PasteTargetInformation<T> pasteTargetInformation);
    }
}

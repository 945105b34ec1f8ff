using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.CopyPaste;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;

namespace ch.AlraBex.Lantaria.Configurators.Services.Core.CopyPaste;

public class ConfigurationCopyPasteService : IConfigurationCopyPasteService
{
    private readonly Lazy<IPostCopyAction[]> _postCopyActions;

    private string _formatName;

    public event EventHandler ClipboardContentChanged;

    public ConfigurationCopyPasteService(Lazy<IPostCopyAction[]> postCopyActions)
    {
        _postCopyActions = postCopyActions;
    }

    public void Copy<T>(string formatName, T node) where T : class, ICopyableObject
    {
        ConfigurationClipboardHelper.CopyToClipboard(formatName, node);
        _formatName = formatName;
        ClipboardContentChanged?.Invoke(this, EventArgs.Empty);
    }

    public bool HasClipboardValidDataForTarget<TPasted>(PasteTargetInformation<TPasted> pasteTargetInformation, out TPasted pastedObject) where TPasted : class, ICopyableObject
    {
        return TryGetFromClipboard(pasteTargetInformation, out pastedObject, out _);
    }

    public bool TryPasteFromClipboard<TPasted>(PasteTargetInformation<TPasted> pasteTargetInformation, out TPasted pastedObject) where TPasted : class, ICopyableObject
    {
        return TryGetFromClipboard(pasteTargetInformation, out pastedObject, out IEnumerable<ReferencingRequest> unresolvedReferencingRequests) && TryPaste(pastedObject, unresolvedReferencingRequests, pasteTargetInformation);
    }

    public bool TryPaste<TPasted>(TPasted objectToPaste, IEnumerable<ReferencingRequest> unresolvedReferencingRequests, PasteTargetInformation<TPasted> pasteTargetInformation) where TPasted : class, ICopyableObject
    {
        ICopyableTarget<TPasted> target = (pasteTargetInformation as PasteSlotInformation<TPasted>)?.Target;
        if (objectToPaste == null || target == null || !target.CanPaste(objectToPaste, pasteTargetInformation))
        {
            return false;
        }
        ConfigurationNodeHelper.ResolveReferences(unresolvedReferencingRequests, pasteTargetInformation.ReferenceOwnerRootNode as IConfigurationNode);
        (objectToPaste as IRenewIdAble)?.RenewIds();
        foreach (IPostCopyAction postCopyAction in _postCopyActions.Value)
        {
            postCopyAction.ExecuteAction(objectToPaste);
        }
        target.Paste(objectToPaste, pasteTargetInformation);
        return true;
    }

    public void Dispose()
    {
        ClipboardContentChanged = null;
    }

    private bool TryGetFromClipboard<TPasted>(PasteTargetInformation<TPasted> pasteTargetInformation, out TPasted pastedObject, out IEnumerable<ReferencingRequest> unresolvedReferencingRequests) where TPasted : class, ICopyableObject
    {
        pastedObject = null;
        unresolvedReferencingRequests = Enumerable.Empty<ReferencingRequest>();
        ICopyableTarget<TPasted> target = (pasteTargetInformation as PasteSlotInformation<TPasted>)?.Target;
        return _formatName != null && target != null && ConfigurationClipboardHelper.TryGetFromClipboard(_formatName, out pastedObject, out unresolvedReferencingRequests) && target.CanPaste(pastedObject, pasteTargetInformation);
    }
}

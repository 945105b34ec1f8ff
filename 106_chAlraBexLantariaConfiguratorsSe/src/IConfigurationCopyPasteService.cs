using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Persistance.Engine.Xml;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;

/// <summary>
/// Service that holds copied configuration nodes on the clipboard and pastes them into target
/// nodes. It is disposable, so whoever creates it owns its lifetime.
/// </summary>
public interface IConfigurationCopyPasteService : IDisposable
{
    /// <summary>
    /// Raised when the clipboard content changes, so that paste commands can re-check whether they
    /// are available.
    /// </summary>
    event EventHandler ClipboardContentChanged;

    /// <summary>
    /// Tries to paste the node using the copy.
    /// </summary>
    /// <param name="objectToPaste">The node clone to paste.</param>
    /// <param name="unresolvedReferencingRequests">The list of ReferencingRequest not resolved at copy.</param>
    /// <param name="pasteTargetInformation">The node into which we paste the pastee node.</param>
    /// <returns>True if the node was copy correctly.</returns>
    bool TryPaste<TPasted>(TPasted objectToPaste, IEnumerable<ReferencingRequest> unresolvedReferencingRequests, PasteTargetInformation<TPasted> pasteTargetInformation) where TPasted : class, ICopyableObject;

    /// <summary>
    /// Tries to paste a copy from clipboard in to the target node.
    /// </summary>
    /// <param name="pasteTargetInformation">The pasted node target.</param>
    /// <param name="pastedObject">The pasted object.</param>
    /// <returns>True if a data for this this node type already exist in the clipboard.</returns>
    bool TryPasteFromClipboard<TPasted>(PasteTargetInformation<TPasted> pasteTargetInformation, out TPasted pastedObject) where TPasted : class, ICopyableObject;

    /// <summary>
    /// Try to paste a copy from clipboard in the target node.
    /// </summary>
    /// <param name="pasteTargetInformation">The pasted node target.</param>
    /// <param name="pastedObject">The pasted object.</param>
    /// <returns>True if a data for this this node type already exist in the clipboard. Important : if this method return true, the node
    /// was paste neither logically or graphically, it must be paste with the TryPaste() after that (if this method return true).</returns>
    bool HasClipboardValidDataForTarget<TPasted>(PasteTargetInformation<TPasted> pasteTargetInformation, out TPasted pastedObject) where TPasted : class, ICopyableObject;

    /// <summary>
    /// Copy the given node in the clipboard.
    /// </summary>
    /// <param name="formatName">The format name of the clipboard.</param>
    /// <param name="node">The node to copy into clipboard.</param>
    void Copy<T>(string formatName, T node) where T : class, ICopyableObject;
}

/*
 * Backs the system-tree node of an XMX single channel with remove, copy and paste commands acting
 * on the channel's slot. Remove and paste run inside undo/redo transactions, and paste first
 * removes the current channel and then fills the same device and slot from the clipboard service.
 * Copy is blocked for non-editable nodes and for channels whose input channel is a reference;
 * paste is blocked for non-editable nodes and when the clipboard holds nothing valid for this
 * slot. A weak subscription to the clipboard-change event makes the paste command re-query its
 * availability.
 */
using System.Windows;

using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configurators.Controls;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Localization.Common;
using ch.AlraBex.Lantaria.UndoRedo;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Wpf.ViewModelRegister;

using Prism.Commands;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Xmx.Views.NodeView;

/// <summary>
///     ViewModel for <see cref="XmxSingleChannelView" />.
/// </summary>
public class XmxSingleChannelViewModel : SlotViewModel
{
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(XmxSingleChannelViewModel));

    /// <summary>
    ///     The XMX single channel this view model represents.
    /// </summary>
    public XmxSingleChannel Channel
    {
        get => GetValue<XmxSingleChannel>();
        private init => SetValue(value);
    }

    private readonly IConfigurationCopyPasteService _configurationCopyPasteService;

    /// <summary>
    ///     Initializes a new instance of the <see cref="XmxSingleChannelViewModel"/> class.
    /// </summary>
    /// <param name="singleChannel"></param>
    /// <param name="configurationCopyPasteService"></param>
    public XmxSingleChannelViewModel(XmxSingleChannel singleChannel, IConfigurationCopyPasteService configurationCopyPasteService)
    {
        _configurationCopyPasteService = configurationCopyPasteService;
        // WeakEventManager keeps the service from holding this view model alive, so no unsubscribe
        // is needed when the node goes away.
        WeakEventManager<IConfigurationCopyPasteService, EventArgs>.AddHandler(_configurationCopyPasteService, nameof(IConfigurationCopyPasteService.ClipboardContentChanged), ClipboardChangedHandler);
        Channel = singleChannel;
        RemoveCommand = new DelegateCommand(Remove);
        CopyCommand = new DelegateCommand(Copy, CanCopy);
        PasteCommand = new DelegateCommand(Paste, CanPaste);
    }

    private void Copy()
    {
        _configurationCopyPasteService.Copy(Channel.Type.Id.ToString(), Channel);
    }

    private void Paste()
    {
        var pasteSlotInformation = new PasteSlotInformation<ICopyableObject>(Channel.Device, Channel.Slot);
        // Remove and the paste both run within this transaction's scope; the description starts
        // with an empty name and is replaced once the pasted object is known.
        using var undoRedo = UndoRedoManager.Instance.StartTransaction(string.Format(Localization.Common.UndoRedo.Transaction_Message_Pasting, string.Empty));
        Remove();
        // A false result only logs an error; execution still continues to the commit.
        var hasValidData = _configurationCopyPasteService.TryPasteFromClipboard(pasteSlotInformation, out var copiedObject);
        if (!hasValidData)
        {
            _logger.Error("Tried to paste invalid data from clipboard. This shouldn't occur and indicates a programmer error.");
        }

        undoRedo.UpdateDescription(string.Format(Localization.Common.UndoRedo.Transaction_Message_Pasting, copiedObject.Name));
        undoRedo.Commit();
    }

    private bool CanCopy()
    {
        return !IsNonEditable && Channel.InputChannel is not IInputChannelReference;
    }

    private bool CanPaste()
    {
        if (IsNonEditable)
        {
            return false;
        }

        // Uses the same device and slot that Paste targets, so the check matches what a paste
        // would fill.
        var pasteSlotInformation = new PasteSlotInformation<ICopyableObject>(Channel.Device, Channel.Slot);
        return _configurationCopyPasteService.HasClipboardValidDataForTarget(pasteSlotInformation, out _);
    }

    /// <summary>
    ///     Command to remove the represented <see cref="Channel"/>.
    /// </summary>
    public DelegateCommand RemoveCommand { get; }

    /// <summary>
    ///     Command to copy the <see cref="Channel"/>.
    /// </summary>
    public DelegateCommand CopyCommand { get; }

    /// <summary>
    ///     Command to paste a configuration item.
    /// </summary>
    public DelegateCommand PasteCommand { get; }

    private void Remove()
    {
        using var undoRedoTransaction = UndoRedoManager.Instance.StartTransaction(string.Format(Localization.Common.UndoRedo.Transaction_Message_Removing, Channel.Name));
        var removedNodes = new List<IConfigurationNode>();

        // The slot is cast before removal; a slot of another type throws InvalidCastException.
        var channelSlot = (Slot<XmxChannel>)Channel.Slot;
        // References to the channel are removed from the root first, then the channel leaves its
        // slot's owning collection, both inside one transaction so a single undo restores them
        // together.
        Channel.Root.RemoveReference(Channel, removedNodes);
        channelSlot.OwningCollection.Remove(Channel);

        undoRedoTransaction.Commit();
    }

    private void ClipboardChangedHandler(object sender, EventArgs e)
    {
        // Only PasteCommand depends on the clipboard, so only its CanExecute is refreshed.
        PasteCommand.RaiseCanExecuteChanged();
    }
}

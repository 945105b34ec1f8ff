using System;
using System.Collections.Generic;
using System.Windows;
using Prism.Commands;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Controls;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Localization.Common;
using ch.AlraBex.Lantaria.UndoRedo;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.NodeView
{
    public class Mpc4g2SingleChannelViewModel : SlotViewModel
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(Mpc4g2SingleChannelViewModel));

        private readonly IConfigurationCopyPasteService _configurationCopyPasteService;

        public Mpc4g2SingleChannel Channel
        {
            get => GetValue<Mpc4g2SingleChannel>();
            private set => SetValue(value);
        }

        public DelegateCommand RemoveCommand { get; }

        public DelegateCommand CopyCommand { get; }

        public DelegateCommand PasteCommand { get; }

        public Mpc4g2SingleChannelViewModel(Mpc4g2SingleChannel singleChannel, IConfigurationCopyPasteService configurationCopyPasteService)
        {
            _configurationCopyPasteService = configurationCopyPasteService;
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

        private bool CanCopy()
        {
            return !IsNonEditable && Channel.InputChannel is not IInputChannelReference;
        }

        private void Paste()
        {
            var pasteSlotInformation = new PasteSlotInformation<ICopyableObject>(Channel.Device, Channel.Slot);
            using (var transaction = UndoRedoManager.Instance.StartTransaction(string.Format(Localization.Common.UndoRedo.Transaction_Message_Pasting, string.Empty)))
            {
                Remove();
                if (!_configurationCopyPasteService.TryPasteFromClipboard(pasteSlotInformation, out var copiedObject))
                {
                    _logger.Error("Unable to paste content");
                    return;
                }

                transaction.UpdateDescription(string.Format(Localization.Common.UndoRedo.Transaction_Message_Pasting, copiedObject.Name));
                transaction.Commit();
            }
        }

        private bool CanPaste()
        {
            if (IsNonEditable || Channel == null)
            {
                return false;
            }

            var pasteSlotInformation = new PasteSlotInformation<ICopyableObject>(Channel.Device, Channel.Slot);
            return _configurationCopyPasteService.HasClipboardValidDataForTarget(pasteSlotInformation, out _);
        }

        private void Remove()
        {
            using (var transaction = UndoRedoManager.Instance.StartTransaction(string.Format(Localization.Common.UndoRedo.Transaction_Message_Removing, Channel.Name)))
            {
                var removedNodes = new List<IConfigurationNode>();
                var slot = (Slot<Mpc4g2Channel>)Channel.Slot;
                Channel.Root.RemoveReference(Channel, removedNodes);
                slot.OwningCollection.Remove(Channel);
                transaction.Commit();
            }
        }

        private void ClipboardChangedHandler(object sender, EventArgs e)
        {
            PasteCommand.RaiseCanExecuteChanged();
        }
    }
}

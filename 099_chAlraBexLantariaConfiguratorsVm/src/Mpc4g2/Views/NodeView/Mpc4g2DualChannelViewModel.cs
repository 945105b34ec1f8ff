/*
 * View model for a dual channel node. It tracks whether the dual channel's slot is the selected
 * one, keeps SelectedSlot and SelectedNode in step, and offers remove, copy and paste commands.
 * The dual channel and the copy-paste service come in through the constructor. A weak clipboard
 * subscription only refreshes paste availability. Copy wraps the dual channel in
 * Mpc4g2DualChannelCopyInfo. Paste removes the dual channel and pastes into its former device and
 * slot inside one undo/redo transaction.
 */
using System;
using System.Linq;
using System.Windows;
using Prism.Commands;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Controls;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Localization.Common;
using ch.AlraBex.Lantaria.UndoRedo;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.NodeView
{
   public class Mpc4g2DualChannelViewModel : SlotViewModel
   {
      private readonly IConfigurationCopyPasteService _configurationCopyPasteService;

      public Mpc4g2DualChannel DualChannel
      {
         get { return GetValue<Mpc4g2DualChannel>(); }
         set { SetValue(value); }
      }

      [DependsOnProperty(nameof(SelectedSlot))]
      [DependsOnProperty(nameof(DualChannel))]
      public bool IsSelected
      {
         get
         {
            // A null SelectedSlot, or a dual channel that sits in no slot, gives false; otherwise
            // slot equality decides. DualChannel itself must be non-null here.
            return SelectedSlot != null &&
                   DualChannel.Slot != null &&
                   DualChannel.Slot.Equals(SelectedSlot);
         }
      }

      public IConfigurationNode SelectedNode
      {
         get { return GetValue<IConfigurationNode>(); }
         set { SetValue(value); }
      }

      #region Commands

      public DelegateCommand RemoveCommand { get; }
      public DelegateCommand CopyCommand { get; }
      public DelegateCommand PasteCommand { get; }

      #endregion

      public Mpc4g2DualChannelViewModel(Mpc4g2DualChannel dualChannel, IConfigurationCopyPasteService configurationCopyPasteService)
      {
          _configurationCopyPasteService = configurationCopyPasteService; 
         WeakEventManager<IConfigurationCopyPasteService, EventArgs>.AddHandler(_configurationCopyPasteService, nameof(_configurationCopyPasteService.ClipboardContentChanged), ClipboardChangedHandler);

         // DualChannel is assigned before the commands exist. Its change goes through
         // HandleAfterNewValueSet, which has no case for it.
         DualChannel = dualChannel;
         RemoveCommand = new DelegateCommand(Remove);
         CopyCommand = new DelegateCommand(Copy, CanCopy);
         PasteCommand = new DelegateCommand(Paste, CanPaste);
      }

      protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
      {
         base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

         // SelectedSlot and SelectedNode feed each other. Setting a slot sets the node to the
         // slot's Object, and a null slot clears the node. Setting a non-null node selects its
         // closest ISlot ancestor in the hardware view. A null node leaves SelectedSlot unchanged.
         switch (propertyName)
         {
            case nameof(SelectedSlot):
               SelectedNode = (newValue as ISlot)?.Object;
               break;
            case nameof(SelectedNode):
               var selectedDevice = newValue as IConfigurationNode;
               if (selectedDevice != null)
               {
                  SelectedSlot = selectedDevice.FindClosestParentOfType<ISlot>(ConfigurationView.Hardware);
               }
               break;
         }
      }

      private void Copy()
      {
         // The dual channel's type id is the clipboard key. The stored object is a copy-info
         // wrapper, not the dual channel itself.
         _configurationCopyPasteService.Copy(DualChannel.Type.Id.ToString(),
             new Mpc4g2DualChannelCopyInfo(DualChannel));
      }

      private void Paste()
      {
         // Device and slot are read before Remove runs, because Remove takes the dual channel out
         // of its slot.
         var slotInfo = new PasteSlotInformation<ICopyableObject>(DualChannel.Device, DualChannel.Slot);
         using (var transaction = UndoRedoManager.Instance.StartTransaction(
         string.Format(Localization.Common.UndoRedo.Transaction_Message_Pasting, string.Empty)))
         {
            // The existing dual channel is removed inside the outer transaction, so the pasted
            // content replaces it in the same slot.
            Remove();

            ICopyableObject copiedObject;
            if (!_configurationCopyPasteService.TryPasteFromClipboard(slotInfo,
                out copiedObject))
            {
               Logger.Error("Unable to paste content");
               // Returning here skips Commit, so the outer transaction is disposed uncommitted.
               return;
            }

            transaction.UpdateDescription(
                  string.Format(Localization.Common.UndoRedo.Transaction_Message_Pasting,
                      copiedObject.Name));
            transaction.Commit();
         }
      }

     
      private bool CanCopy()
      {
         // Copy is refused when any related single channel's input is an IInputChannelReference. A
         // dual channel with no related single channels can be copied, because All over an empty
         // sequence is true.
         return DualChannel != null &&
             DualChannel.RelatedSingleChannels.All(c => !(c.InputChannel is IInputChannelReference));
      }

      private bool CanPaste()
      {
         // The dual channel's current device and slot are the paste target. The matched clipboard
         // value returned through out is discarded.
         var slotInfo = new PasteSlotInformation<ICopyableObject>(DualChannel.Device, DualChannel.Slot);
         ICopyableObject value;
         return _configurationCopyPasteService.HasClipboardValidDataForTarget(slotInfo, out value);
      }

      private void Remove()
      {
         using (var transaction =
        UndoRedoManager.Instance.StartTransaction(
           string.Format(Localization.Common.UndoRedo.Transaction_Message_Removing,
              DualChannel.Name)))
         {
            var removedNodes = new System.Collections.Generic.List<IConfigurationNode>();
            // Precondition: the dual channel's slot must be a Slot<Mpc4g2Channel>, or the cast
            // throws.
            var slot = (Slot<Mpc4g2Channel>)DualChannel.Slot;

            // References to the dual channel are dropped from the root before it leaves the slot's
            // owning collection.
            DualChannel.Root.RemoveReference(DualChannel, removedNodes);
            slot.OwningCollection.Remove(DualChannel);

            transaction.Commit();
         }
      }

      private void ClipboardChangedHandler(object sender, EventArgs e)
      {
         PasteCommand.RaiseCanExecuteChanged();
      }

      private static readonly Logger Logger = LoggerProvider.GetLogger(nameof(Mpc4g2DualChannelViewModel));

   }
}

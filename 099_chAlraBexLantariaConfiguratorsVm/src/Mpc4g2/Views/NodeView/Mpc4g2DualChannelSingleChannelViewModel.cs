/*
 * View model for one single channel inside a dual channel, offering remove, copy and paste
 * commands. The view pushes Channel in, and each assignment re-evaluates whether paste is
 * possible. Paste runs in an undo/redo transaction: it first removes the current channel, then
 * asks the copy-paste service to paste into the same device and slot. Clipboard change events are
 * subscribed weakly and also refresh the paste command.
 */
using System;
using System.Windows;
using Prism.Commands;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Controls;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Localization.Common;
using ch.AlraBex.Lantaria.UndoRedo;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.NodeView
{
   public class Mpc4g2DualChannelSingleChannelViewModel : SlotViewModel
   {
      private readonly IConfigurationCopyPasteService _configurationCopyPasteService;

      public Mpc4g2SingleChannel Channel
      {
         get { return GetValue<Mpc4g2SingleChannel>(); }
         set
         {
            // Paste availability depends on the channel's device and slot, so the paste command
            // re-queries CanPaste each time the channel changes.
            SetValue(value);
            PasteCommand?.RaiseCanExecuteChanged();
         }
      }

      public Mpc4g2DualChannel DualChannel
      {
         get { return GetValue<Mpc4g2DualChannel>(); }
         set { SetValue(value); }
      }

      #region Commands

      public DelegateCommand RemoveCommand { get; }
      public DelegateCommand CopyCommand { get; }
      public DelegateCommand PasteCommand { get; }

      #endregion

      public Mpc4g2DualChannelSingleChannelViewModel()
      {
          _configurationCopyPasteService = PrismServiceProvider.Instance.GetService<IConfigurationCopyPasteService>(); 
         // A weak subscription keeps the copy-paste service from holding this view model alive
         // through its event.
         WeakEventManager<IConfigurationCopyPasteService, EventArgs>.AddHandler(_configurationCopyPasteService, nameof(_configurationCopyPasteService.ClipboardContentChanged), ClipboardChangedHandler);

         RemoveCommand = new DelegateCommand(Remove);
         CopyCommand = new DelegateCommand(Copy);
         PasteCommand = new DelegateCommand(Paste, CanPaste);
      }

      private void Copy()
      {
         // The channel's type id is passed as the clipboard key alongside the channel object.
         _configurationCopyPasteService.Copy(Channel.Type.Id.ToString(), Channel);
      }

      private void Paste()
      {
         // The target device and slot are captured before Remove runs, because Remove takes the
         // channel out of its slot.
         var slotInfo = new PasteSlotInformation<ICopyableObject>(Channel.Device, Channel.Slot);
         using (var transaction = UndoRedoManager.Instance.StartTransaction(
         string.Format(Localization.Common.UndoRedo.Transaction_Message_Pasting, string.Empty)))
         {
            // The existing channel is removed first so the pasted object can take its slot. Both
            // steps sit inside the outer transaction.
            Remove();

            ICopyableObject copiedObject;
            if (!_configurationCopyPasteService.TryPasteFromClipboard(slotInfo,
                  out copiedObject))
            {
               Logger.Error("Unable to paste content");
               // The early return skips Commit, so the outer transaction is disposed uncommitted.
               return;
            }

            // The description first holds an empty name; it is updated with the pasted object's
            // name once that is known.
            transaction.UpdateDescription(
                  string.Format(Localization.Common.UndoRedo.Transaction_Message_Pasting,
                      copiedObject.Name));
            transaction.Commit();
         }
      }

      private bool CanPaste()
      {
          // Until the view sets Channel, paste stays disabled.
          if (Channel == null)
              return false;

         var slotInfo = new PasteSlotInformation<ICopyableObject>(Channel.Device, Channel.Slot);
         ICopyableObject value;
         return _configurationCopyPasteService.HasClipboardValidDataForTarget(slotInfo, out value);
      }

      private void Remove()
      {
         using (var transaction =
        UndoRedoManager.Instance.StartTransaction(
           string.Format(Localization.Common.UndoRedo.Transaction_Message_Removing,
           Channel.Name)))
         {
            var removedNodes = new System.Collections.Generic.List<IConfigurationNode>();
            // Precondition: the channel's slot must be a Slot<Mpc4g2Channel>, or this cast throws.
            var slot = (Slot<Mpc4g2Channel>)Channel.Slot;

            // References to the channel are dropped from the root first. Only then is the channel
            // taken out of its slot's owning collection.
            Channel.Root.RemoveReference(Channel, removedNodes);
            slot.OwningCollection.Remove(Channel);

            transaction.Commit();
         }
      }

      private void ClipboardChangedHandler(object sender, EventArgs e)
      {
         PasteCommand.RaiseCanExecuteChanged();
      }

      private static readonly Logger Logger = LoggerProvider.GetLogger(nameof(Mpc4g2DualChannelSingleChannelViewModel));

   }
}

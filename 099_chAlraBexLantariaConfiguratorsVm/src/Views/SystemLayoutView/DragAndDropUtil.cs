/*
 * Turns a mouse drag on a device tile into a move of a card from one slot to another, using WPF
 * drag and drop. HandleMouseMove starts the drag with a SlotDropInformation holding the source
 * slot. HandleDragEnter and HandleDragLeave set and clear its TargetSlot as the pointer crosses
 * tiles. HandleDragOver and HandleDrop pass it to the caller's drop command, which decides whether
 * the move is allowed and carries it out. Every handler ignores senders that are not a
 * ContentControl, and all but the first also ignore drag data without a SlotDropInformation.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configurators.Controls.DeviceView;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Views.SystemLayoutView
{
    internal static class DragAndDropUtil
    {
        public static void HandleMouseMove(object sender, MouseEventArgs args)
        {
            if (sender is ContentControl contentControl && args.LeftButton == MouseButtonState.Pressed)
            {
                // The sender's Content must be a DeviceViewModel, or this cast throws.
                ISlot slot = ((DeviceViewModel)contentControl.Content).Slot;
                // A drag never starts from an empty slot, so every drag carries a source that
                // holds a card.
                if (!slot.IsSlotEmpty)
                {
                    // DoDragDrop does not return until the drag ends, and it offers only the Move
                    // effect.
                    DragDrop.DoDragDrop(contentControl, new SlotDropInformation { SourceSlot = slot }, DragDropEffects.Move);
                }
            }
        }

        public static void HandleDragEnter(object sender, DragEventArgs e)
        {
            if (sender is ContentControl contentControl && e.Data.GetDataPresent(typeof(SlotDropInformation)))
            {
                var slotDropInformation = (SlotDropInformation)e.Data.GetData(typeof(SlotDropInformation));
                if (slotDropInformation != null)
                {
                    // The drop command expects the TargetSlot recorded here when DragOver and Drop
                    // later read the drag data.
                    slotDropInformation.TargetSlot = ((DeviceViewModel)contentControl.Content).Slot;
                }
            }
        }

        public static void HandleDragLeave(object sender, DragEventArgs e)
        {
            if (sender is ContentControl && e.Data.GetDataPresent(typeof(SlotDropInformation)))
            {
                var slotDropInformation = (SlotDropInformation)e.Data.GetData(typeof(SlotDropInformation));
                if (slotDropInformation != null)
                {
                    // Clearing the target keeps a tile the pointer has left from being treated as
                    // the drop target.
                    slotDropInformation.TargetSlot = null;
                }
            }
        }

        public static void HandleDragOver(object sender, DragEventArgs e, ICommand dropCommand)
        {
            if (sender is ContentControl && e.Data.GetDataPresent(typeof(SlotDropInformation)))
            {
                var slotDropInformation = (SlotDropInformation)e.Data.GetData(typeof(SlotDropInformation));
                if (dropCommand.CanExecute(slotDropInformation))
                {
                    e.Effects = DragDropEffects.Move;
                    return;
                }

                // A refused move shows the no-drop cursor and marks the event handled, while the
                // allowed branch returns with Handled left unchanged.
                e.Effects = DragDropEffects.None;
                e.Handled = true;
            }
        }

        public static void HandleDrop(object sender, DragEventArgs e, ICommand dropCommand)
        {
            if (sender is ContentControl && e.Data.GetDataPresent(typeof(SlotDropInformation)))
            {
                var slotDropInformation = (SlotDropInformation)e.Data.GetData(typeof(SlotDropInformation));
                // CanExecute is checked again here rather than relying on the last DragOver
                // result.
                if (dropCommand.CanExecute(slotDropInformation))
                {
                    dropCommand.Execute(slotDropInformation);
                }
            }
        }
    }
}

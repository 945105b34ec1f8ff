/*
 * View model for the 6U rack layout that decides whether a card may be dragged to another slot and
 * performs the move. The views pass a SlotDropInformation to DropCommand, where CanDoDrop checks
 * it. DoDrop then moves the card inside an undo/redo transaction and asks BusUsageHelper to move
 * the card's bus usage. The transaction is committed only when that bus move succeeds. The base
 * class listens for slot Object changes and refreshes the device tiles.
 */
using ch.AlraBex.Lantaria.Configuration.Utils.DeviceRule;
using ch.AlraBex.Lantaria.Configurators.Controls.SystemLayoutView;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.HardwareDeviceRegister;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ViewModelRegister;
using ch.AlraBex.Lantaria.Localization.Clients.Configurators;
using ch.AlraBex.Lantaria.UndoRedo;
using ch.AlraBex.Lantaria.Vm600.Bus;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Wpf.Services;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.ViewModelRegister;
using Prism.Commands;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Views.SystemLayoutView
{
    public class Vm600Rack6USystemLayoutViewModel : Vm600SystemLayoutViewModel<Vm600Rack6U>
    {
        private readonly IDialogService _dialogService;
        private readonly IHardwareDeviceRegisterService _hardwareDeviceRegisterService;

        public DelegateCommand<SlotDropInformation> DropCommand { get; set; }

        /// <summary>
        /// Fixed at construction from the creator parameters, and the views read it to gate every
        /// drag event.
        /// </summary>
        public bool AllowToMoveDevice { get; }

        public override ViewContext ViewContext => ViewContextProvider.LayoutView;

        public Vm600Rack6USystemLayoutViewModel(Vm600Rack6U vm600Rack6U,
            SystemLayoutViewModelCreatorParameters systemLayoutViewModelCreatorParameters,
            IApplicationEnvironmentService applicationEnvironmentService, IDialogService dialogService,
            IHardwareDeviceRegisterService hardwareDeviceRegisterService)
            : base(vm600Rack6U, systemLayoutViewModelCreatorParameters, applicationEnvironmentService)
        {
            _dialogService = dialogService;
            _hardwareDeviceRegisterService = hardwareDeviceRegisterService;
            AllowToMoveDevice = systemLayoutViewModelCreatorParameters.AllowToMoveDevice;
            // CanDoDrop serves as the command's predicate, so the views can call CanExecute for
            // cursor feedback before Execute runs.
            DropCommand = new DelegateCommand<SlotDropInformation>(DoDrop, CanDoDrop);
        }

        /// <summary>
        /// A drop is allowed only when moving is enabled, the source holds a card, the target is
        /// empty, the card's device type is registered, and the device rules accept the target
        /// slot. For example, dropping a card onto an occupied slot fails the target-empty check,
        /// so DragOver shows the no-drop cursor and Drop does nothing.
        /// </summary>
        private bool CanDoDrop(SlotDropInformation arg)
        {
            return AllowToMoveDevice && !arg.SourceSlot.IsSlotEmpty && arg.TargetSlot.IsSlotEmpty
                                     && _hardwareDeviceRegisterService.IsDeviceTypeRegistered(arg.SourceSlot.Object.Type)
                                     && DeviceRuleManager.Instance.IsTargetAllowed(arg.SourceSlot.Object, arg.TargetSlot);
        }

        private void DoDrop(SlotDropInformation slotInformation)
        {
            using (Transaction transaction = UndoRedoManager.Instance.StartTransaction(
                string.Format(Configurator.SystemView_MovingCard, slotInformation.SourceSlot.Name,
                    slotInformation.TargetSlot.Name)))
            {
                var sourceDevice = slotInformation.SourceSlot.Object;
                // The card is assigned to the target before the source is cleared, and both
                // assignments change slot Objects, which the base class handles by replacing the
                // tiles for those slots.
                slotInformation.TargetSlot.Object = sourceDevice;
                slotInformation.SourceSlot.Object = null;
                // The cast requires the moved device to be a Vm600Card. If the bus move fails, an
                // error naming the card and the target slot index is shown, and the transaction is
                // disposed without Commit.
                if (!BusUsageHelper.TryMoveCard((Vm600Card)sourceDevice))
                {
                    _dialogService.ShowErrorBox(string.Format(Configurator.Vm600UnableToMoveDeviceBecauseOfBusesConnections, sourceDevice.Name, slotInformation.TargetSlot.Index),
                        nameof(Vm600Rack6USystemLayoutViewModel));
                }
                else
                {
                    transaction.Commit();
                }
            }
        }
    }
}

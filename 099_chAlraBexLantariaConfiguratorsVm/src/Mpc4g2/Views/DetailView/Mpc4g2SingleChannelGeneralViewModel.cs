/*
 * Backs the general detail panel of a single MPC4G2 channel: it exposes flags that enable or
 * disable its commands, opens the processing-block wizard, and lets the user view or change the
 * channel's sensor chain. Services are resolved once in the constructor, and the sensor chain
 * catalog is taken from the project loaded at that moment. Setting Model or IsNonEditable rebuilds
 * the bottom panel view model through the register service. Changing the sensor chain runs inside
 * an undo/redo transaction. The add and remove commands are handed to the selector dialog so that
 * it can edit the project catalog.
 */
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModelCreatorParameters;
using System;
using System.Linq;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors.Catalog;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Dialogs;
using ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.GeneralBottomView;
using ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Wizard.Channel;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.UndoRedo;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ViewModelRegister;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Vm600.Bus;
using ch.AlraBex.Lantaria.Wpf.Commands;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Structure;
using ch.AlraBex.Lantaria.Wpf.ViewModelRegister;
using Lantaria.Configurators.Common.Views.Sensors;
using ch.AlraBex.Lantaria.Client.Core.Services.Project;
using ch.AlraBex.Lantaria.UndoRedo;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView
{
    public class Mpc4g2SingleChannelGeneralViewModel : LantariaViewModelWithDependencies<Mpc4g2SingleChannel>
    {
        private readonly IDialogService _dialogService;
        private readonly IViewModelRegisterService _viewModelRegisterService;
        private readonly IUndoRedoService _undoRedoService;
        private readonly IProjectService _projectService;
        /// <summary>
        /// Captured once from the project's configuration at construction, so adding and removing
        /// chains edit this catalog instance even if the project's catalog is later replaced.
        /// </summary>
        private readonly SensorChainCatalog _sensorChainCatalog;

        public override Mpc4g2SingleChannel Model
        {
            get => GetValue<Mpc4g2SingleChannel>();
            set => SetValue(value);
        }

        public Mpc4g2GenericSingleChannelGeneralBottomViewModel GeneralBottomViewModel
        {
            get => GetValue<Mpc4g2GenericSingleChannelGeneralBottomViewModel>();
            set { SetValue(value); }
        }

        /// <summary>
        /// False when the channel's input is a reference to another input channel. It is
        /// re-evaluated when Model or the model's InputChannel changes.
        /// </summary>
        [DependsOnProperty(nameof(Model))]
        [DependsOnModelProperty(nameof(Mpc4g2SingleChannel.InputChannel))]
        public bool AllowSensorChainSelection => !HasReferencedInputChannel();

        public AsyncDelegateCommand SensorChainSelectionCommand
        {
            get => GetValue<AsyncDelegateCommand>();
            set => SetValue(value);
        }

        public AsyncDelegateCommand ProcessingSelectionCommand
        {
            get => GetValue<AsyncDelegateCommand>();
            set => SetValue(value);
        }

        [DependsOnProperty(nameof(Model))]
        public bool IsChannelInsideDualChannel
        {
            get
            {
                if (Model is null) return false;

                // Walks up from the channel through the hardware configuration view. If no MPC4G2
                // device ancestor is found, the channel is treated as not being in a dual channel.
                var mpc4g2Device = Model.FindClosestParentOfType<Mpc4g2Device>(ConfigurationView.Hardware);
                return mpc4g2Device is not null && mpc4g2Device.IsChannelInDualChannel(Model);
            }
        }

        [DependsOnProperty(nameof(Model))]
        public bool HasBusPossibleConnection
        {
            get
            {
                if (Model?.InputChannel is not Mpc4g2InputChannel) return false;

                // Only dynamic and tacho input channels can use the system bus, so any other input
                // kind returns false here.
                if (Model?.InputChannel is not IMpc4g2DynamicInputChannel and not IMpc4g2TachoInputChannel)
                    return false;

                // True only when the rack declares a system bus usage and the bus agent reports at
                // least one possible connection for this input channel.
                return Model?.InputChannel?.Device.Rack.SystemBusUsage is not null &&
                       Vm600BusAgent.GetPossibleConnections(Model?.InputChannel?.Device.Rack.SystemBusUsage!,
                           Model!.InputChannel!).Any();
            }
        }

        public bool IsNonEditable
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        public AsyncDelegateCommand<ISensorChain> AddSensorChainCommand { get; }
        public AsyncDelegateCommand<ISensorChain> RemoveSensorChainCommand { get; }

        /// <summary>
        /// Services come from the global Prism service provider, so a project must already be
        /// loaded when this view model is built. Otherwise reading the sensor chain catalog fails.
        /// </summary>
        public Mpc4g2SingleChannelGeneralViewModel()
        {
            _dialogService = PrismServiceProvider.Instance.GetService<IDialogService>();
            _viewModelRegisterService = PrismServiceProvider.Instance.GetService<IViewModelRegisterService>();
            _undoRedoService = PrismServiceProvider.Instance.GetService<IUndoRedoService>();
            _projectService = PrismServiceProvider.Instance.GetService<IProjectService>();
            _sensorChainCatalog = _projectService.Project.Configuration.SensorChainCatalog;
            SensorChainSelectionCommand =
                new AsyncDelegateCommand(OnSensorChainSelection, CanExecuteSensorChainSelection);
            ProcessingSelectionCommand =
                new AsyncDelegateCommand(OnProcessingSelection, CanExecuteProcessingSelectionCommand);
            AddSensorChainCommand = new AsyncDelegateCommand<ISensorChain>(AddSensorChain);
            RemoveSensorChainCommand =
                new AsyncDelegateCommand<ISensorChain>(RemoveSensorChain, CanRemoveSensorChain);
        }

        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
            // Rebuild the bottom panel whenever the read-only flag or the model changes, so it is
            // created with the current flag and channel.
            if (propertyName == nameof(IsNonEditable) || propertyName == nameof(Model))
            {
                // The explicit cast throws if the register returns a view model of another type
                // for the general bottom view context.
                GeneralBottomViewModel =
                    (Mpc4g2GenericSingleChannelGeneralBottomViewModel)
                    _viewModelRegisterService.GetViewModel(ViewContextProvider.GeneralBottomView, Model,
                        new IsNonEditableViewModelCreatorParameters(IsNonEditable));
            }
        }

        private async Task OnProcessingSelection()
        {
            // Nothing is awaited, so the task completes once the wizard has been opened for the
            // channel's slot.
            Mpc4g2ProcessingBlockSelectionWizard.Open(Model.Slot);
        }

        private async Task OnSensorChainSelection()
        {
            // In read-only mode only a properties dialog for the current chain is shown, and its
            // result is ignored.
            if (IsNonEditable)
            {
                var chainPropertiesDialogViewModel = new ChainPropertiesDialogViewModel
                {
                    SensorChain = Model.InputChannel.SensorChain
                };
                var chainPropertiesDialogOption = new CustomWindowOption()
                {
                    WindowWidth = 412,
                    WindowHeight = 628,
                };

                _dialogService.ShowCustomDialog(chainPropertiesDialogViewModel, chainPropertiesDialogOption);
            }
            else
            {
                // The selector lists only the project catalog's chains, filtered by the processing
                // block's sensor family and by the output types compatible with its coupling. The
                // family cast throws if the descriptor's family is not a single processing block
                // family.
                var sensorChainSelectorViewModel = new SensorChainSelectorViewModel
                {
                    SensorFamilyFilter =
                        ((SingleProcessingBlockFamily)Model.ProcessingBlock.ProcessingBlockDescriptor.Family).Family,
                    SensorOutputTypesFilter =
                        SignalCouplingHelper.GetCompatibleSensorOutputTypes(Model.ProcessingBlock.Coupling),
                    SelectedSensorChain = Model.InputChannel.SensorChain,
                    IsAddFromGlobalSensorsCatalogVisible = true,
                    SensorChainsCollections =
                    [
                        _sensorChainCatalog.SensorChains
                    ],
                    AddSensorChainCommand = AddSensorChainCommand,
                    RemoveSensorChainCommand = RemoveSensorChainCommand
                };

                var sensorChainDialogOption = new CustomWindowOption()
                {
                    WindowWidth = 1_100,
                    WindowHeight = 700,
                    Title = Lantaria.Localization.Packages.Common.SensorChains.SensorChainSelector_Title
                };

                // Anything other than an explicit true, such as false or null when the dialog is
                // cancelled, leaves the model unchanged.
                if (_dialogService.ShowCustomDialog(sensorChainSelectorViewModel, sensorChainDialogOption) != true)
                    return;

                // Chains are compared by Id, so picking the current chain again records no undo
                // step. When the channel has no chain yet, the null-conditional makes any selected
                // chain count as a change.
                if (sensorChainSelectorViewModel.SelectedSensorChain.Id != Model.InputChannel.SensorChain?.Id)
                {
                    // The transaction groups the assignment into one undo step. It is committed
                    // explicitly at the end and disposed by the using declaration when the block
                    // exits.
                    using var transaction =
                        _undoRedoService.StartTransaction(Lantaria.Localization.Packages.Common.SensorChains
                            .ChangingSensorChain);

                    var previousDescription = Model.InputChannel.SensorChain?.Name;
                    Model.InputChannel.SensorChain = sensorChainSelectorViewModel.SelectedSensorChain;

                    // The description is set after the change but reuses the name captured before
                    // it. The "from–to" text is used when a previous chain existed, and the "to"
                    // text otherwise.
                    transaction.UpdateDescription(previousDescription is not null
                        ? string.Format(Lantaria.Localization.Packages.Common.SensorChains.ChangingSensorChainFromTo,
                            previousDescription, sensorChainSelectorViewModel.SelectedSensorChain.Name)
                        : string.Format(Lantaria.Localization.Packages.Common.SensorChains.ChangingSensorChainTo,
                            sensorChainSelectorViewModel.SelectedSensorChain.Name));
                    transaction.Commit();
                }
            }
        }

        private bool CanExecuteSensorChainSelection()
        {
            return AllowSensorChainSelection;
        }

        private bool HasReferencedInputChannel()
        {
            return Model?.InputChannel is IMpc4g2InputChannelReference;
        }

        private bool CanExecuteProcessingSelectionCommand()
        {
            // Processing cannot be reselected for a channel inside a dual channel or when the
            // panel is read-only.
            return !IsChannelInsideDualChannel && !IsNonEditable;
        }

        private async Task AddSensorChain(ISensorChain sensorChain)
        {
            // Only user chains may enter the catalog. System chains are rejected before the
            // catalog is touched, and the addition then runs through MonitoredTask, tagged with
            // this method's name.
            if (sensorChain.IsSystem)
                throw new ArgumentOutOfRangeException(nameof(sensorChain),
                    $"{nameof(sensorChain)} should be a User Sensor Chain");

            await MonitoredTask.ExecuteTask(() =>
            {
                _sensorChainCatalog.Add(sensorChain);
            }, nameof(AddSensorChain));
        }

        private async Task RemoveSensorChain(ISensorChain sensorChain)
        {
            // Uses the same system-chain rule as adding, so system chains can never be removed
            // from the catalog through this command.
            if (sensorChain.IsSystem)
                throw new ArgumentOutOfRangeException(nameof(sensorChain),
                    $"{nameof(sensorChain)} should be a User Sensor Chain");

            await MonitoredTask.ExecuteTask(() =>
            {
                _sensorChainCatalog.Remove(sensorChain);
            }, nameof(RemoveSensorChain));
        }

        private bool CanRemoveSensorChain(ISensorChain sensorChain)
        {
            // A chain can be removed only when no element of the current project's configuration
            // uses it.
            return !SensorChainHelper.IsSensorChainUsed(_projectService.Project.Configuration, sensorChain);
        }
    }
}

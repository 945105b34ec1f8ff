/*
 * Edits the sensor chain of one channel, which can either own a chain or reference another input
 * channel. Each edit works on a clone of Model and then assigns the clone back as a new Model
 * instance, so the original object is never mutated. Add and Change open a selector dialog, and
 * its result replaces Model only if confirmed. CopyFrom takes another channel's chain, and Delete
 * clears whichever link the current mode uses. IsEmpty is recomputed whenever Model or its mode or
 * chain properties change.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Configurators.Common.Views.Sensors.ChainSelector;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;
using ch.AlraBex.Lantaria.Wpf.Commands;
using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Wizard.ChannelProcessing
{
    public class SingleChannelSensorChainEditorViewModel : LantariaViewModelWithDependencies<SingleChannelProperties>
    {
        #region Services

        private readonly IDialogService _dialogService;

        #endregion

        #region Properties

        public override SingleChannelProperties Model
        {
            get => GetValue<SingleChannelProperties>();
            set => SetValue(value);
        }

        public SensorFamily SensorFamilyFilter
        {
            get => GetValue<SensorFamily>();
            set => SetValue(value);
        }

        public IEnumerable<ISingleChannel> SingleChannelsToCopyFrom
        {
            get => GetValue<IEnumerable<ISingleChannel>>();
            set => SetValue(value);
        }

        public IDevice Device
        {
            get => GetValue<IDevice>();
            set => SetValue(value);
        }

        public ISlot TargetSlot
        {
            get => GetValue<ISlot>();
            set => SetValue(value);
        }

        public string Description
        {
            get => GetValue<string>();
            set => SetValue(value);
        }

        /// <summary>
        /// The conditional binds looser than &amp;&amp;. With referenced mode the result is
        /// ReferencedInputChannel == null, and otherwise it is OwnSensorChain == null. With Model
        /// null it is null == null, so an unset Model counts as empty.
        /// </summary>
        [DependsOnProperty(nameof(Model))]
        [DependsOnModelProperty(nameof(SingleChannelProperties.InputChannelMode))]
        [DependsOnModelProperty(nameof(SingleChannelProperties.OwnSensorChain))]
        [DependsOnModelProperty(nameof(SingleChannelProperties.ReferencedInputChannel))]
        public bool IsEmpty => Model != null && Model.InputChannelMode != InputChannelMode.OwnInputChannel ? Model.ReferencedInputChannel == null : Model?.OwnSensorChain == null;

        public AsyncDelegateCommand AddCommand { get; }

        public AsyncDelegateCommand<ISingleChannel> CopyFromCommand { get; }

        public AsyncDelegateCommand ChangeCommand { get; }

        public AsyncDelegateCommand DeleteCommand { get; }

        #endregion

        #region Ctor

        /// <summary>
        /// The dialog service comes from the static PrismServiceProvider, so that provider must be
        /// initialised before this view model is constructed.
        /// </summary>
        public SingleChannelSensorChainEditorViewModel()
        {
            AddCommand = new AsyncDelegateCommand(HandleAdd);
            CopyFromCommand = new AsyncDelegateCommand<ISingleChannel>(HandleCopyFrom);
            ChangeCommand = new AsyncDelegateCommand(HandleChange);
            DeleteCommand = new AsyncDelegateCommand(HandleDelete);
            _dialogService = PrismServiceProvider.Instance.GetService<IDialogService>();
        }

        #endregion

        #region Input handlers

        /// <summary>
        /// Add and Change open the same dialog, which is seeded with a clone of the current Model.
        /// </summary>
        private async Task HandleAdd()
        {
            DisplaySensorChainSelection();
        }

        /// <summary>
        /// Always switches the clone to OwnInputChannel mode, even if it referenced another
        /// channel. A null channel, or one without an input channel, sets OwnSensorChain to null,
        /// leaving IsEmpty true.
        /// </summary>
        private async Task HandleCopyFrom(ISingleChannel singleChannel)
        {
            var currentModel = Model.Clone();
            currentModel.InputChannelMode = InputChannelMode.OwnInputChannel;
            currentModel.OwnSensorChain = singleChannel?.InputChannel?.SensorChain;
            Model = currentModel;
        }

        private async Task HandleChange()
        {
            DisplaySensorChainSelection();
        }

        /// <summary>
        /// Only the link matching the current mode is cleared, so the other mode's value stays on
        /// the clone. For example, in referenced mode OwnSensorChain survives.
        /// </summary>
        private async Task HandleDelete()
        {
            var currentModel = Model.Clone();
            if (currentModel.InputChannelMode == InputChannelMode.OwnInputChannel)
                currentModel.OwnSensorChain = null;
            else
                currentModel.ReferencedInputChannel = null;

            Model = currentModel;
        }

        #endregion

        #region Dialogs

        /// <summary>
        /// If the selected processing is not a SingleChannelProcessingBlockDescriptor, the dialog
        /// gets the default coupling and a null output-type filter. Otherwise the compatible output
        /// types are derived from its coupling.
        /// </summary>
        private void DisplaySensorChainSelection()
        {
            var selectedProcessing = Model.SelectedProcessing as SingleChannelProcessingBlockDescriptor;

            var viewModel = new SingleChannelSelectorViewModel
            {
                SensorFamilyFilter = SensorFamilyFilter,
                Coupling = selectedProcessing?.Coupling ?? default(SignalCoupling),
                SensorOutputTypesFilter = selectedProcessing != null ? SignalCouplingHelper.GetCompatibleSensorOutputTypes(selectedProcessing.Coupling) : null,
                Model = Model.Clone(),
                Device = Device,
                TargetSlot = TargetSlot
            };

            var options = new CustomWindowOption
            {
                WindowWidth = 1100,
                WindowHeight = 700,
                Title = Lantaria.Localization.Packages.Common.SensorChains.SensorChainSelector_Title
            };

            // The result is compared with true, so both false and null (dialog closed without a
            // result) discard the dialog's changes.
            if (_dialogService.ShowCustomDialog(viewModel, options) == true)
            {
                Model = viewModel.Model;
            }
        }

        #endregion
    }
}

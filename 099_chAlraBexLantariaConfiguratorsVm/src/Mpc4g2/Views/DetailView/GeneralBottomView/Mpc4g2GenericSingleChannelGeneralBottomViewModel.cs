/*
 * Backs the lower general section of a single-channel detail view. Most members are flags derived
 * from the channel's processing block and input channel, and the DependsOn attributes name the
 * properties each flag is computed from. For dynamic input channels with a multi-coupling
 * processing block, the constructor builds the list of AC couplings that the sensor family allows
 * and listens to the block. Couplings then flow both ways: a change to the block's Coupling
 * updates this Coupling, and setting this Coupling writes SelectedCoupling back under an undo/redo
 * transaction.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.UndoRedo;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.DetailView.GeneralBottomView
{
    public class Mpc4g2GenericSingleChannelGeneralBottomViewModel : LantariaViewModelWithDependencies<Mpc4g2SingleChannel>
    {
        public sealed override Mpc4g2SingleChannel Model { get => GetValue<Mpc4g2SingleChannel>(nameof(Model)); set => SetValue(value, nameof(Model)); }

        /// <summary>
        /// Stays null when the input channel owns no sensor chain. It stays empty unless the
        /// channel is a dynamic input with a multi-coupling processing block.
        /// </summary>
        public IList<SignalCoupling> AllowedAcCouplings { get => GetValue<IList<SignalCoupling>>(nameof(AllowedAcCouplings)); set => SetValue(value, nameof(AllowedAcCouplings)); }

        public SignalCoupling Coupling
        {
            get => GetValue<SignalCoupling>(nameof(Coupling));
            set
            {
                // The value is stored before the block is touched. The write-back happens only for
                // multi-coupling blocks, and the block's current SelectedCoupling is passed in as
                // the previous value for the undo label.
                SetValue(value, nameof(Coupling));
                if (Model?.ProcessingBlock is IDynamicMultiSignalCouplingProcessingBlock dynamicMultiSignalCouplingProcessingBlock)
                {
                    HandleCouplingChanged(dynamicMultiSignalCouplingProcessingBlock, dynamicMultiSignalCouplingProcessingBlock.SelectedCoupling, value);
                }
            }
        }

        [DependsOnProperty("Model")]
        [DependsOnModelProperty("ProcessingBlock")]
        public bool IsMultiSignalCoupling => Model.ProcessingBlock is IDynamicMultiSignalCouplingProcessingBlock;

        /// <summary>
        /// Set once in the constructor; the edit flags below turn false for the whole life of the
        /// view model when it is true.
        /// </summary>
        public bool IsNonEditable { get; }

        [DependsOnProperty("Model")]
        [DependsOnModelProperty("ProcessingBlock")]
        public bool HasPosition => Model?.ProcessingBlock.PossibleSensorPositionOptions != SensorPositionOption.None;

        [DependsOnProperty("Model")]
        [DependsOnProperty("Coupling")]
        [DependsOnModelProperty("InputChannel")]
        public bool DisplayHighPassAnalogFilter
        {
            get
            {
                // Only dynamic input channels that report a high-pass analog filter can qualify.
                if (!(Model.InputChannel is IDynamicInputChannel dynamicInputChannel && dynamicInputChannel.HasHighPassAnalogFilter))
                {
                    return false;
                }

                // This reads the input channel's own Coupling, not this view model's Coupling
                // property. Only AC velocity and custom-dynamics AC acceleration show the filter.
                var isAcCoupling = Model.InputChannel.Coupling == SignalCoupling.ACVelocity ||
                                   Model.InputChannel.Coupling == SignalCoupling.ACAccelerationCustomDynamics;
                return isAcCoupling;
            }
        }

        [DependsOnProperty("Model")]
        [DependsOnModelProperty("ProcessingBlock")]
        public bool AllowAxial => (Model?.ProcessingBlock.PossibleSensorPositionOptions & SensorPositionOption.Axial) == SensorPositionOption.Axial;

        [DependsOnProperty("Model")]
        [DependsOnProperty("IsNonEditable")]
        [DependsOnModelProperty("InputChannel")]
        public bool AllowSensorOrientationSelection => !HasReferencedInputChannel && !IsNonEditable;

        [DependsOnProperty("Model")]
        [DependsOnProperty("IsNonEditable")]
        [DependsOnModelProperty("InputChannel")]
        public bool AllowInputRangeSelection => !HasReferencedInputChannel && !IsNonEditable;

        [DependsOnProperty("Model")]
        [DependsOnModelProperty("InputChannel")]
        public bool HasReferencedInputChannel => Model?.InputChannel is IMpc4g2InputChannelReference;

        public Mpc4g2GenericSingleChannelGeneralBottomViewModel(Mpc4g2SingleChannel channel, bool isNonEditable)
        {
            Model = channel;
            IsNonEditable = isNonEditable;
            // An input that does not own a sensor chain gets no coupling list, and Coupling keeps
            // its default value.
            if (Model.InputChannel is ISensorChainOwner sensorChainOwner)
            {
                AllowedAcCouplings = new List<SignalCoupling>();
                // IsMultiSignalCoupling reads Model, so Model must be assigned before this check.
                if (Model.InputChannel is IMpc4g2DynamicInputChannel && IsMultiSignalCoupling)
                {
                    foreach (var couplingType in SignalCouplings.AcSignalCouplings)
                    {
                        // AllowedCouplings is treated as a bit set. If a coupling's value is 4 and
                        // the family allows 6 (4 | 2), then 6 & 4 = 4 > 0 and the coupling is
                        // added. If the family allows 2, then 2 & 4 = 0 and it is skipped.
                        if (((int)sensorChainOwner.SensorChain.SensorFamily.AllowedCouplings & (int)couplingType) > 0)
                        {
                            AllowedAcCouplings.Add(couplingType);
                        }
                    }

                    // Only multi-coupling dynamic channels follow later changes of the block's
                    // Coupling.
                    Model.ProcessingBlock.PropertyChanged += OnProcessingBlockPropertyChanged;
                }

                // Initial sync through the setter. For a multi-coupling block this can write
                // SelectedCoupling back if it differs from the block's Coupling.
                Coupling = Model.ProcessingBlock.Coupling;
            }
        }

        private void OnProcessingBlockPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // nameof gives only "Coupling", so any property change named Coupling raised by the
            // block matches.
            if (e.PropertyName == nameof(Model.ProcessingBlock.Coupling))
            {
                Coupling = Model.ProcessingBlock.Coupling;
            }
        }

        private void HandleCouplingChanged(IDynamicMultiSignalCouplingProcessingBlock dynamicMultiSignalCouplingProcessingBlock, SignalCoupling previousCoupling, SignalCoupling newCoupling)
        {
            // Skips the transaction when SelectedCoupling already holds the new value, so no empty
            // undo step is recorded. previousCoupling only feeds the undo label, where both values
            // appear as display names.
            if (dynamicMultiSignalCouplingProcessingBlock.SelectedCoupling != newCoupling)
            {
                using (Transaction transaction = UndoRedoManager.Instance.StartTransaction(string.Format(Localization.Packages.Vm600.ProcessingBlocks.SignalCouplingModified, dynamicMultiSignalCouplingProcessingBlock.Name, previousCoupling.ConvertEnumValueToDisplayName(), newCoupling.ConvertEnumValueToDisplayName())))
                {
                    dynamicMultiSignalCouplingProcessingBlock.SelectedCoupling = newCoupling;
                    transaction.Commit();
                }
            }
        }

        private void OnChannelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Model.ProcessingBlock.Coupling))
            {
                Coupling = Model.ProcessingBlock.Coupling;
            }
        }
    }
}

/*
 * Exposes an input channel's range information for display: a coupling image chosen from a fixed
 * table, the DC and sensor system range texts, and the AC range choices with the current
 * selection. The values are computed on read and refreshed through DependsOnProperty attributes
 * and explicit notifications. When Model changes, or the model reports a new SensorChain, the old
 * sensor chain watcher is removed and the sensor-related properties are re-raised. A watcher is
 * then attached to the current chain, and its change events re-raise the same properties.
 */
namespace ch.AlraBex.Lantaria.Configurators.Common.SubControls
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Windows;

    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
    using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
    using ch.AlraBex.Lantaria.NotifyPropertyChange;
    using ch.AlraBex.Lantaria.TransferFunctions;
    using ch.AlraBex.Lantaria.Wpf.Structure;

    public class InputRangeViewModel : LantariaViewModelWithDependencies<IInputChannel>
    {
        /// <summary>
        /// Watcher on the current model's sensor chain. It is null when there is no chain or after
        /// unregistration.
        /// </summary>
        private ObjectWatcher _sensorChainObjectWatcher;

        public override IInputChannel Model
        {
            get => this.GetValue<IInputChannel>();
            set => this.SetValue(value);
        }

        public SignalCoupling Coupling
        {
            get => this.GetValue<SignalCoupling>();
            set => this.SetValue(value);
        }

        public ISensorChain? SensorChain => this.Model?.SensorChain;

        /// <summary>
        /// SignalCouplingImage reads this table with SingleOrDefault. If two entries were
        /// applicable to the same channel, that getter would throw InvalidOperationException.
        /// </summary>
        private static readonly List<SignalCouplingImage> _signalCouplingImages = new List<SignalCouplingImage>
        {
            new SignalCouplingImage("SignalCouplingPositiveAc.svg", SignalCoupling.Ac, false, true, false, true, false),
            new SignalCouplingImage ("SignalCouplingNegativeAc.svg", SignalCoupling.Ac, true, false, false, true, false),
            new SignalCouplingImage ("SignalCouplingNegativePositiveAc.svg", SignalCoupling.Ac, true, true, false, true, true),
            new SignalCouplingImage ("SignalCouplingPositiveDc.svg", SignalCoupling.Dc, false, true, true, true, false),
            new SignalCouplingImage ("SignalCouplingNegativeDc.svg", SignalCoupling.Dc, true, false, true, true, false),
            new SignalCouplingImage ("SignalCouplingNegativePositiveDc.svg", SignalCoupling.Dc, true, true, true, true, true),
            new SignalCouplingImage ("SignalCouplingPulseCounting.svg", SignalCoupling.Tacho, null, null, false, true, true),
            new SignalCouplingImage ("SignalCouplingDcVoltagePositive.svg", SignalCoupling.Dc, false, true, true, false, false),
            new SignalCouplingImage ("SignalCouplingDcVoltageNegative.svg", SignalCoupling.Dc, true, false, true, false, false),
            new SignalCouplingImage ("SignalCouplingDcVoltageNegativePositive.svg", SignalCoupling.Dc, true, true, true, false, true),
            new SignalCouplingImage ("SignalCouplingAcVoltage.svg", SignalCoupling.Ac, null, null, false, false, true)
        };

        [DependsOnProperty(nameof(Model))]
        [DependsOnProperty(nameof(Coupling))]
        public SignalCouplingImage? SignalCouplingImage
        {
            get
            {
                // Null without a sensor chain, and also null when no entry applies to the model.
                if (this.SensorChain == null)
                {
                    return null; 
                }
                
                return _signalCouplingImages.SingleOrDefault(s => s.IsApplicable(this.Model));
            }
        }

        [DependsOnProperty(nameof(Model))]
        [DependsOnProperty(nameof(Coupling))]
        public string DcRangeValueText
        {
            get
            {
                // Empty when no coupling image applies, because the image decides which sides of
                // the range are shown.
                if (this.SensorChain == null || this.Model == null || this.SignalCouplingImage == null)
                {
                    return string.Empty;
                }

                var inputRange = this.Model.DcInputRange;
                // A side whose sign flag is null counts as present. Example: a DcInputRange of 10
                // with IsNegativeSignal false and IsPositiveSignal true gives [0, 10]. With both
                // flags null it gives [-10, 10].
                var electricalValueRange = new PhysicalValueRange(
                    this.SignalCouplingImage.IsNegativeSignal.GetValueOrDefault(true) ? -inputRange.Value : 0,
                    this.SignalCouplingImage.IsPositiveSignal.GetValueOrDefault(true) ? inputRange.Value : 0,
                    inputRange.Unit);

                return GetRangeText(TransferFunctionCalculationMode.RangeCalculation, electricalValueRange, this.SensorChain, false);
            }
        }

        [DependsOnProperty(nameof(Model))]
        [DependsOnProperty(nameof(Coupling))]
        public string SensorRangeValueText
        {
            get
            {
                // Requires a coupling image like DcRangeValueText, although the text itself uses
                // only the sensor chain's system range.
                if (this.SensorChain == null
                    || this.Model == null
                    || this.SignalCouplingImage == null)
                {
                    return string.Empty;
                }
                return GetRangeText(TransferFunctionCalculationMode.RangeCalculation, this.SensorChain.SensorSystemRange, this.SensorChain, false);
            }
        }

        [DependsOnProperty(nameof(Model))]
        [DependsOnProperty(nameof(Coupling))]
        public IEnumerable<InputRangeComboBoxItem> RangeItems
        {
            get
            {
                // Only dynamic channels have AC ranges; other channels get an empty sequence. The
                // items are rebuilt on each read.
                if (this.SensorChain != null
                    && this.Model is IDynamicInputChannel dynamicChannel)
                {
                    return dynamicChannel.AcInputRanges.Select(r => new InputRangeComboBoxItem(r, this.SensorChain));
                }
                return Enumerable.Empty<InputRangeComboBoxItem>();
            }
        }
        /// <summary>
        /// Raises no notification of its own; SelectedRangeItem is refreshed through the model's
        /// AcInputRange change instead. Non-dynamic channels read null and ignore writes.
        /// </summary>
        public PhysicalValue? SelectedAcInputRange
        {
            get => (this.Model as IDynamicInputChannel)?.AcInputRange;
            set
            {
                if (this.Model is IDynamicInputChannel dynamicInputChannel)
                {
                    dynamicInputChannel.AcInputRange = value;
                }
            }
        }

        [DependsOnProperty(nameof(Model))]
        [DependsOnModelProperty(nameof(IDynamicInputChannel.AcInputRange))]
        [DependsOnProperty(nameof(Coupling))]
        public InputRangeComboBoxItem? SelectedRangeItem
        {
            get
            {
                if (this.SelectedAcInputRange == null || this.SensorChain == null)
                {
                    return null;
                }
                // Returns a new instance on each read. It still matches the list entry because
                // InputRangeComboBoxItem equality compares only PhysicalValue.
                return new InputRangeComboBoxItem(this.SelectedAcInputRange, this.SensorChain);
            }
            // Clearing the selection writes null to the channel's AcInputRange.
            set => this.SelectedAcInputRange = value?.PhysicalValue;
        }

        public bool IsNonEditable
        {
            get => this.GetValue<bool>();
            set => this.SetValue(value);
        }

        /// <summary>
        /// A null range gives an empty string. A missing chain or pulse output gives the electrical
        /// range's default text, and a failed conversion gives the electrical text alone. Otherwise
        /// the result is the sensor range followed by the electrical range in brackets, with the
        /// chain's out flag passed as the first argument of the electrical range's ToString.
        /// </summary>
        [return: NotNullIfNotNull(nameof(electricalValueRange))]
        public static string? GetRangeText(TransferFunctionCalculationMode calculationMode, PhysicalValueRange? electricalValueRange, ISensorChain? sensorChain, bool usePlusMinusSymbol)
        {
            if (electricalValueRange == null)
            {
                return string.Empty;
            }

            if (sensorChain == null || Equals(sensorChain.SensorOutputType, SensorOutputType.Pulses))
            {
                return electricalValueRange.ToString();
            }
                        
            var sensorRange = sensorChain.GetPhysicalValueRange(calculationMode, electricalValueRange, out var isUsingPlusMinusSymbol);
            return sensorRange == null
                ? electricalValueRange.ToString(false, usePlusMinusSymbol, false)
                : $"{sensorRange.ToString(false, usePlusMinusSymbol, false)} [{electricalValueRange.ToString(isUsingPlusMinusSymbol, usePlusMinusSymbol, false)}]";
        }

        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

            if (propertyName == nameof(this.Model))
            {
                this.UpdateSensorChainObjectWatcherRegistration();
            }
        }

        protected override void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnModelPropertyChanged(sender, e);

            // A new sensor chain on the same model needs the watcher moved, just as a new model
            // does.
            if (e.PropertyName == nameof(this.SensorChain))
            {
                this.UpdateSensorChainObjectWatcherRegistration();
            }
        }

        /// <summary>
        /// The old watcher is released first, then the bindings re-read the properties against the
        /// new chain, and only then is the new chain watched.
        /// </summary>
        private void UpdateSensorChainObjectWatcherRegistration()
        {
            this.UnregisterSensorChainWatcher();
            this.RaisePropertyChangedOnSensorChainRelatedProperties();
            this.RegisterSensorChainObjectWatcher();
        }

        [SuppressMessage("ReSharper", "ConstantConditionalAccessQualifier", Justification = "This function can return null since its argument is optionnal.")]
        private void RegisterSensorChainObjectWatcher()
        {
            if (this.SensorChain != null)
            {
                this._sensorChainObjectWatcher = new ObjectWatcher(this.SensorChain);
                WeakEventManager<ObjectWatcher, ObjectChangedEventArgs>.AddHandler(this._sensorChainObjectWatcher, nameof(ObjectWatcher.ObjectChanged), this.OnSensorChainObjectChanged);
            }
        }

        [SuppressMessage("ReSharper", "ConstantConditionalAccessQualifier", Justification = "This function can return null since its argument is optionnal.")]
        private void UnregisterSensorChainWatcher()
        {
            // Clearing the field makes repeated unregistration do nothing.
            if (this._sensorChainObjectWatcher != null)
            {
                WeakEventManager<ObjectWatcher, ObjectChangedEventArgs>.RemoveHandler(this._sensorChainObjectWatcher, nameof(ObjectWatcher.ObjectChanged), this.OnSensorChainObjectChanged);
                this._sensorChainObjectWatcher.Dispose();
                this._sensorChainObjectWatcher = null;
            }
        }

        private void OnSensorChainObjectChanged(object sender, ObjectChangedEventArgs e)
        {
            this.RaisePropertyChangedOnSensorChainRelatedProperties();
        }

        /// <summary>
        /// Lists the properties whose values depend on the sensor chain. A new dependent property
        /// must be added here to be refreshed when the chain changes.
        /// </summary>
        private void RaisePropertyChangedOnSensorChainRelatedProperties()
        {
            this.RaisePropertyChanged(nameof(this.SignalCouplingImage));
            this.RaisePropertyChanged(nameof(this.DcRangeValueText));
            this.RaisePropertyChanged(nameof(this.SensorRangeValueText));
            this.RaisePropertyChanged(nameof(this.RangeItems));
            this.RaisePropertyChanged(nameof(this.SelectedRangeItem));
        }
    }
}

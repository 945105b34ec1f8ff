using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Services.Definitions;
using ch.AlraBex.Lantaria.Configurators.Controls.ViewModels;
using ch.AlraBex.Lantaria.Wpf.Structure;
using Prism.Mvvm;
using System.ComponentModel;

namespace ch.AlraBex.Lantaria.Configurators.Common
{
    /// <inheridoc />
    public class DebounceFilterControlViewModel : LantariaViewModelWithTransactionDependency<IDebounceFilterTachoInputChannel>
    {
        /// <inheridoc />
        public override IDebounceFilterTachoInputChannel Model
        {
            get => GetValue<IDebounceFilterTachoInputChannel>();
            set => SetValue(value);
        }

        /// <summary>
        /// Distance physical quantity (for debounce filter circumference property)
        /// </summary>
        public PhysicalQuantity DistancePhysicalQuantity => SystemUnitsProvider.PhysicalQuantities.Distance;

        /// <summary>
        /// Speed physical quantity (for debounce filter fastest measurable speed propery)
        /// </summary>
        public PhysicalQuantity FastestMeasurableSpeedPhysicalQuantity => SystemUnitsProvider.PhysicalQuantities.RotationSpeed;

        /// <summary>
        /// Debounce filter
        /// </summary>
        [DependsOnProperty(nameof(Model))]
        [DependsOnModelProperty(nameof(IDebounceFilterTachoInputChannel.IsDebounceFilterEnabled))]
        public bool IsDebounceFilterEnabled
        {
            // A null model reads as disabled rather than failing, so bindings stay valid before a
            // model is assigned.
            get => Model?.IsDebounceFilterEnabled == true;
            // The old and new values are passed alongside the change so the transaction can record
            // and undo it; the setter assumes a model is present.
            set => WrapChangeInTransaction(() => Model.IsDebounceFilterEnabled = value, Model?.IsDebounceFilterEnabled, value);
        }

        /// <summary>
        /// Gets or sets the circumference of the monitored rotating element with a reference mark in meters
        /// </summary>
        [DependsOnProperty(nameof(Model))]
        [DependsOnModelProperty(nameof(IDebounceFilterTachoInputChannel.ShaftCircumference))]
        public PhysicalValue ShaftCircumference
        {
            get => Model?.ShaftCircumference;
            set => WrapChangeInTransaction(() => Model.ShaftCircumference = value, Model?.ShaftCircumference, value);
        }

        /// <summary>
        /// Gets or sets the length covered by raised obstacles (shaft projections or notches) encountered during
        /// one shaft rotation in meters
        /// </summary>
        [DependsOnProperty(nameof(Model))]
        [DependsOnModelProperty(nameof(IDebounceFilterTachoInputChannel.ShaftProjectionOrNotchLength))]
        public PhysicalValue ShaftProjectionOrNotchLength
        {
            get => Model?.ShaftProjectionOrNotchLength;
            set => WrapChangeInTransaction(() => Model.ShaftProjectionOrNotchLength = value, Model?.ShaftProjectionOrNotchLength, value);
        }

        /// <summary>
        /// Gets or sets the speed of the fastest speed to be measured by tacho probe 
        /// </summary>
        [DependsOnProperty(nameof(Model))]
        [DependsOnModelProperty(nameof(IDebounceFilterTachoInputChannel.FastestMeasurableSpeed))]
        public PhysicalValue FastestMeasurableSpeed
        {
            get => Model?.FastestMeasurableSpeed;
            set => WrapChangeInTransaction(() => Model.FastestMeasurableSpeed = value, Model?.FastestMeasurableSpeed, value);
        }

        /// <summary>
        /// Gets or sets the number of pulses per revolution
        /// </summary>
        [DependsOnProperty(nameof(Model))]
        [DependsOnModelProperty(nameof(IDebounceFilterTachoInputChannel.PulsesPerRevolution))]
        public int PulsesPerRevolution
        {
            // The pulse count is read through IPulseRevolutionOwner; with no model the view sees 0
            // instead of null.
            get => ((IPulseRevolutionOwner)Model)?.PulsesPerRevolution ?? 0;
            // The cast must succeed for the setter to work, so the model is expected to implement
            // IPulseRevolutionOwner whenever this is written.
            set => WrapChangeInTransaction(() => Model.PulsesPerRevolution = value, ((IPulseRevolutionOwner)Model)?.PulsesPerRevolution, value);
        }

        /// <summary>
        /// Debounce time in milliseconds.
        /// </summary>
        [DependsOnProperty(nameof(Model))]
        [DependsOnModelProperty(nameof(IDebounceFilterTachoInputChannel.DebounceTime))]
        public PhysicalValue DebounceTime => Model?.DebounceTime.ConvertTo(SystemUnitsProvider.Units.Millisecond);

        /// <summary>
        /// Min inclusive pulses per revolution.
        /// </summary>
        public int MinInclusivePulsesPerRevolution
        {
            get => GetValue<int>();
            set => SetValue(value);
        }

        /// <summary>
        /// Max inclusive pulses per revolution.
        /// </summary>
        public int MaxInclusivePulsesPerRevolution
        {
            get => GetValue<int>();
            set => SetValue(value);
        }

        /// <summary>
        /// Gets or sets whether the debounce filter cannot be edited.
        /// </summary>
        public bool IsNonEditable
        {
            get => GetValue<bool>();
            set => SetValue(value);
        }

        /// <summary>
        /// When VM is in a state where the debounce filter cannot be changed, the value will be False
        /// </summary>
        [DependsOnProperty(nameof(IsNonEditable))]
        [DependsOnProperty(nameof(IsDebounceFilterEnabled))]
        public bool IsDebounceFilterEditable => !IsNonEditable && IsDebounceFilterEnabled;

        /// <inheridoc />
        protected override void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnModelPropertyChanged(sender, e);
            // Any model change also raises IsActive, because that name has no dependency attribute
            // to raise it otherwise.
            RaisePropertyChanged("IsActive");
        }
    }
}

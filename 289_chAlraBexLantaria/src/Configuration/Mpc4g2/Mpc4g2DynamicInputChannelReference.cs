/*
 * Wraps a referenced Mpc4g2 dynamic input channel and passes its AC input range, high-pass filter
 * and measurement-range properties through to that channel. When no channel is referenced, these
 * values come back as null, InputId falls back to the first dynamic input, and
 * HasHighPassAnalogFilter is false. Change notifications for the two AC range properties are
 * raised again after the base handler has run. An extension method gives the two dynamic input ids
 * their localized display names.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Vm600.Configuration;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    [LocalizedDisplayName(typeof(Localization.Packages.Vm600.Mpc4g2), "Mpc4g2DynamicInputChannelReference_ClassName")]
    public class Mpc4g2DynamicInputChannelReference : Mpc4g2InputChannelReference, IMpc4g2DynamicInputChannel
    {
        /// <summary>
        /// Declares no properties of its own. On load, an instance is rebuilt through the Guid
        /// constructor, and the base reference definition is passed as the last argument.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2DynamicInputChannelReference>
            PersistanceDefinition = new(
                "Mpc4g2DynamicInputChannelReference",
                Array.Empty<IPropertyDefinition<Mpc4g2DynamicInputChannelReference>>(),
                id => new Mpc4g2DynamicInputChannelReference(id),
                Mpc4g2InputChannelReference.PersistanceDefinition);

        IVm600Card IVm600InputChannel.Device => Device;

        /// <summary>
        /// The cast returns null when no channel is referenced. It throws InvalidCastException if
        /// the referenced channel is not a dynamic one.
        /// </summary>
        public IMpc4g2DynamicInputChannel Mpc4g2DynamicInputChannel => (IMpc4g2DynamicInputChannel)Mpc4g2InputChannel;

        /// <inheritdoc />
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public PhysicalValue AcInputRange
        {
            get => ((IDynamicInputChannel)Mpc4g2DynamicInputChannel)?.AcInputRange;
            // Single ranges can't be written here, so every assignment throws.
            set => throw new NotSupportedException("The individual AC input ranges of the inputs of the Mpc4g2 are dependent on eachother. To set them, use the read / write method Mpc4g2Measurement.SetAcInputRanges.");
        }

        public IEnumerable<PhysicalValue> AcInputRanges => ((IDynamicInputChannel)Mpc4g2DynamicInputChannel)?.AcInputRanges;
        public PhysicalValue HighPassAnalogFilter => ((IDynamicInputChannel)Mpc4g2DynamicInputChannel)?.HighPassAnalogFilter;

        /// <summary>
        /// With no referenced channel, the conditional access gives null, so the value becomes
        /// DynInput1.
        /// </summary>
        public override Mpc4g2InputId InputId => ((IMpc4g2InputChannel)Mpc4g2DynamicInputChannel)?.InputId ?? Mpc4g2InputId.DynInput1;
        public PhysicalValueRange EngineeringAcMeasurementRange => ((IDynamicInputChannel)Mpc4g2DynamicInputChannel)?.EngineeringAcMeasurementRange;
        public PhysicalValueRange ElectricalAcMeasurementRange => ((IDynamicInputChannel)Mpc4g2DynamicInputChannel)?.ElectricalAcMeasurementRange;
        public bool HasHighPassAnalogFilter => ((IDynamicInputChannel)Mpc4g2DynamicInputChannel)?.HasHighPassAnalogFilter ?? false;

        #region .ctor

        public Mpc4g2DynamicInputChannelReference(IMpc4g2InputChannel referencedInputChannel) : base(referencedInputChannel)
        {
        }

        public Mpc4g2DynamicInputChannelReference(Guid id) : base(id)
        {
        }

        #endregion

        /// <summary>
        /// The base handling runs first. After that, only the two AC range names are raised again.
        /// Changes to the filter or measurement ranges get no extra notification here.
        /// </summary>
        protected override void HandleInputChannelPropertyChanged(string propertyName)
        {
            base.HandleInputChannelPropertyChanged(propertyName);

            switch (propertyName)
            {
                case nameof(AcInputRange):
                    RaisePropertyChanged(nameof(AcInputRange));
                    break;
                case nameof(AcInputRanges):
                    RaisePropertyChanged(nameof(AcInputRanges));
                    break;
            }
        }
    }

    public static class Mpc4g2DynamicInputEnumExtension
    {
        /// <summary>
        /// Only DynInput1 and DynInput2 have resource strings. Any other value throws
        /// NotSupportedException.
        /// </summary>
        public static string ToLocalizedString(this Mpc4g2InputId inputId)
        {
            switch (inputId)
            {
                case Mpc4g2InputId.DynInput1:
                    return Vm600.Properties.Resources.Mpc4g2DynamicInputId_Channel1;
                case Mpc4g2InputId.DynInput2:
                    return Vm600.Properties.Resources.Mpc4g2DynamicInputId_Channel2;
                default:
                    throw new NotSupportedException();
            }
        }
    }
}

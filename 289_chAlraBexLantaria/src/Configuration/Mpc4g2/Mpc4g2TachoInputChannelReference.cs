/*
 * Presents an MPC4G2 tacho input channel whose settings are read from another tacho channel, the
 * one held in the inherited Mpc4g2InputChannel reference. Every setter throws
 * NotSupportedException, so values can only change on the referenced channel. When the reference
 * changes, the class moves its PropertyChanged subscription to the new channel and re-raises
 * matching notifications under its own property names. InputId comes from the referenced channel
 * when both sit on the same device; otherwise it comes from the channel's slot index. The
 * persistence definition adds no properties of its own, builds instances from a Guid and extends
 * the base reference definition.
 */
using System;
using System.ComponentModel;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Vm600.Configuration;
using Mpc4g2Resources = ch.AlraBex.Lantaria.Localization.Packages.Vm600.Mpc4g2;
using Base = ch.AlraBex.Lantaria.Localization.Packages.Common.Base;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    /// <summary>
    /// Represent a sensor input
    /// </summary>
    [LocalizedDisplayName(typeof(Mpc4g2Resources),nameof(Mpc4g2Resources.Mpc4g2TachoInputChannelReference_ClassName))]
    public class Mpc4g2TachoInputChannelReference:Mpc4g2InputChannelReference, IMpc4g2TachoInputChannel
    {
        /// <summary>
        /// Persistance definition of the <see cref="Mpc4g2TachoInputChannelReference"/>
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2TachoInputChannelReference> PersistanceDefinition =
            new PersistedElementDefinition<Mpc4g2TachoInputChannelReference>(nameof(Mpc4g2TachoInputChannelReference),
                new IPropertyDefinition<Mpc4g2TachoInputChannelReference>[]{
                }, 
                id => new Mpc4g2TachoInputChannelReference(id),
                Mpc4g2InputChannelReference.PersistanceDefinition);

        /// <inheritdoc />
        IVm600Card IVm600InputChannel.Device => Device;

        /// <inheritdoc />
        public IMpc4g2TachoInputChannel Mpc4g2TachoInputChannel => (IMpc4g2TachoInputChannel)Mpc4g2InputChannel;
        
        /// <inheritdoc />
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// PulsesPerRevolution value that is inherited
        /// </summary>
        public int PulsesPerRevolution
        {
            // Returns 0 when nothing is referenced. The cast in Mpc4g2TachoInputChannel throws if
            // the referenced channel is not a tacho channel, because it is a direct cast and not
            // an "as" conversion.
            get => Mpc4g2TachoInputChannel?.PulsesPerRevolution ?? 0;
            // Writes are rejected because this value belongs to the referenced channel.
            set => throw new NotSupportedException();
        }
        
        /// <summary>
        /// Specified which Input is inherited
        /// </summary>
        public override Mpc4g2InputId InputId => GetInputIdFromChannelSlot();

        /// <inheritdoc/>
        [LocalizedDisplayName(typeof(Base), nameof(Base.EdgeDetection))]
        public EdgeOfDetection EdgeDetection
        {
            // With no referenced channel, the getter returns the enum's default member, the one
            // whose value is zero.
            get => Mpc4g2TachoInputChannel?.EdgeDetection ?? default;
            set => throw new NotSupportedException();
        }

        
        #region IDebounceFilterTachoInputChannel
        /// <inheritdoc />
        public bool IsDebounceFilterEnabled
        {
            // Reports disabled when no channel is referenced.
            get => Mpc4g2TachoInputChannel?.IsDebounceFilterEnabled ?? false;
            set => throw new NotSupportedException();
        }
        
        /// <inheritdoc />
        public PhysicalValue ShaftCircumference
        {
            // Unlike the value-type properties, the PhysicalValue properties return null when no
            // channel is referenced.
            get => Mpc4g2TachoInputChannel?.ShaftCircumference;
            set => throw new NotSupportedException();
        }

        /// <inheritdoc />
        public PhysicalValue ShaftProjectionOrNotchLength
        {
            get => Mpc4g2TachoInputChannel?.ShaftProjectionOrNotchLength;
            set => throw new NotSupportedException();
        }

        /// <inheritdoc />
        public PhysicalValue FastestMeasurableSpeed
        {
            get => Mpc4g2TachoInputChannel?.FastestMeasurableSpeed;
            set => throw new NotSupportedException();
        }

        /// <inheritdoc />
        public PhysicalValue DebounceTime => Mpc4g2TachoInputChannel?.DebounceTime;
        #endregion

        #region ctor

        /// <summary>
        /// Constructor with referenced InputChannel (see <see cref="Mpc4g2InputChannelReference._referencedInputChannel"/>
        /// </summary>
        public Mpc4g2TachoInputChannelReference(IMpc4g2InputChannel referencedInputChannel) : base(referencedInputChannel)
        {
        }

        /// <summary>
        /// Constructor with specified Id
        /// </summary>
        public Mpc4g2TachoInputChannelReference(Guid id) : base(id)
        {
        }
        #endregion

        #region interface methods
        /// <inheritdoc />
        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            // The base handling runs first. The tacho subscription is only moved when the
            // Mpc4g2InputChannel property itself changes.
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
            if (propertyName == nameof(Mpc4g2InputChannel))
            {
                if (previousValue is IMpc4g2TachoInputChannel previousInputChannel)
                {
                    // Detaching from the old channel means its later changes no longer raise
                    // notifications here. It also means the old channel no longer holds a handler
                    // that points to this object.
                    previousInputChannel.PropertyChanged -= OnTachoInputChannelPropertyChanged;
                }

                // If the new value is null or not a tacho channel, the old channel is still
                // detached, but nothing new is attached and the parent chain is not refreshed.
                if (newValue is IMpc4g2TachoInputChannel inputChannel)
                {
                    inputChannel.PropertyChanged += OnTachoInputChannelPropertyChanged;
                    //Update the parent chain of the channel when a new input channel is referenced
                    Channel?.HandleParentChainChanged();
                }
            }
        }

        private void OnTachoInputChannelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every change on the referenced channel first raises Mpc4g2InputChannel. Only the
            // five names below are forwarded under their own name. For example, a change to
            // IsDebounceFilterEnabled or DebounceTime raises only Mpc4g2InputChannel.
            RaisePropertyChanged(nameof(Mpc4g2InputChannel));
            // This matching works because this class uses the same property names as the
            // referenced channel.
            switch (e.PropertyName)
            {
                case nameof(PulsesPerRevolution):
                    RaisePropertyChanged(nameof(PulsesPerRevolution));
                    break;
                case nameof(EdgeDetection):
                    RaisePropertyChanged(nameof(EdgeDetection));
                    break;
                case nameof(ShaftCircumference):
                    RaisePropertyChanged(nameof(ShaftCircumference));
                    break;
                case nameof(ShaftProjectionOrNotchLength):
                    RaisePropertyChanged(nameof(ShaftProjectionOrNotchLength));
                    break;
                case nameof(FastestMeasurableSpeed):
                    RaisePropertyChanged(nameof(FastestMeasurableSpeed));
                    break;
            }
        }

        private Mpc4g2InputId GetInputIdFromChannelSlot()
        {
            // The referenced channel's InputId is used only when it sits on this reference's own
            // device. On any other device, the slot mapping below decides.
            if (Mpc4g2InputChannel != null && Device == Mpc4g2InputChannel.Device)
            {
                return Mpc4g2TachoInputChannel.InputId;
            }

            // A missing slot, or a slot index of -1, falls back to AuxInput1 instead of throwing.
            if (Channel?.Slot == null || Channel.Slot.Index == -1)
            {
                //return default value
                return Mpc4g2InputId.AuxInput1;
            }
            // Slot index 4 maps to AuxInput1 and 5 maps to AuxInput2. Any other index, for example
            // 3, throws NotSupportedException, so reading InputId can fail for a channel in an
            // unsupported slot.
            switch (Channel.Slot.Index)
            {
                case 4:
                    return Mpc4g2InputId.AuxInput1;
                case 5:
                    return Mpc4g2InputId.AuxInput2;
                default:
                    throw new NotSupportedException($"Slot Index {Channel.Slot.Index} isn't supported for MPC4G2");
            }
        }
        #endregion
    }
}

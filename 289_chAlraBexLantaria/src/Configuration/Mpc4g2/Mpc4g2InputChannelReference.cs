/*
 * An abstract configuration node that stands in for an MPC input channel by holding a reference to
 * another IMpc4g2InputChannel and forwarding reads of its measurement ranges, sensor settings,
 * coupling and data entity to it. Its own persistence definition adds only that reference on top
 * of the ConfigurationNode data. The owning channel is the parent when that parent is a
 * Mpc4g2SingleChannel, and Device and Name come from it. Sensor-related setters throw
 * NotSupportedException, because those values can only be read through the referenced channel.
 * When the reference changes, HandleAfterNewValueSet moves the PropertyChanged subscription to the
 * new channel so that its Parent, Name and Device changes are relayed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Units;
using ch.AlraBex.Lantaria.Vm600.Bus;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Vm600.Configuration;
using Vm600Localization = ch.AlraBex.Lantaria.Localization.Packages.Vm600;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    /// <summary>
    /// Provides the configuration of a MPC reference channel.
    /// </summary>
    public abstract class Mpc4g2InputChannelReference : ConfigurationNode, IMpc4g2InputChannelReference
    {
        /// <summary>
        /// Defines the persistable data of this configuration element.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2InputChannelReference> PersistanceDefinition =
            new PersistedElementDefinition<Mpc4g2InputChannelReference>(
                nameof(Mpc4g2InputChannelReference),
                new IPropertyDefinition<Mpc4g2InputChannelReference>[]
                {
                    new ObjectDefinition<Mpc4g2InputChannelReference, IMpc4g2InputChannel>(
                        nameof(Mpc4g2InputChannelReference.Mpc4g2InputChannel),
                        rc => rc.Mpc4g2InputChannel,
                        (irc, ic) => { irc.Mpc4g2InputChannel = ic; },
                        false),
                },
                ConfigurationNode.PersistanceDefinition);

        /// <summary>
        /// Gets the ID of the actual input within the MPC card.
        /// </summary>
        public abstract Mpc4g2InputId InputId { get; }

        /// <inheritdoc/>
        protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2InputChannelReference;

        /// <summary>
        /// Gets or sets the MPC input channel that holds the actual configuration.
        /// </summary>
        public IMpc4g2InputChannel Mpc4g2InputChannel
        {
            // Kept by name in the node's value store rather than in a field;
            // HandleAfterNewValueSet matches on this same name to react to changes of the
            // reference.
            get => GetValue<IMpc4g2InputChannel>(nameof(Mpc4g2InputChannelReference.Mpc4g2InputChannel));
            set => SetValue(value, nameof(Mpc4g2InputChannelReference.Mpc4g2InputChannel));
        }

        /// <summary>
        /// Explicit interface member returning the same Mpc4g2Device as the public Device property,
        /// which is null while the parent is not a Mpc4g2SingleChannel.
        /// </summary>
        IVm600Card IVm600InputChannel.Device => Device;

        /// <inheritdoc />
        public override string Name => Channel?.Name;

        /// <inheritdoc />
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        IInputChannel IInputChannelReference.InputChannel
        {
            get => Mpc4g2InputChannel;
            // The cast throws InvalidCastException for an input channel that is not an
            // IMpc4g2InputChannel, while null passes the cast and clears the reference.
            set => Mpc4g2InputChannel = (IMpc4g2InputChannel)value;
        }

        /// <inheritdoc />
        [DependsOnProperty(nameof(Parent))]
        public Mpc4g2SingleChannel Channel => Parent as Mpc4g2SingleChannel;

        /// <summary>
        /// Exposes the owning single channel, which is derived from Parent and not from the
        /// referenced channel.
        /// </summary>
        IChannel IInputChannel.Channel => Channel;

        /// <summary>
        /// Null when there is no owning single channel, because of the null-conditional access.
        /// </summary>
        IDevice IInputChannel.Device => Channel?.Device;

        /// <summary>
        /// Gets the MPC device the input channel belongs to.
        /// </summary>
        public Mpc4g2Device Device => Channel?.Device;

        /// <inheritdoc/>
        public PhysicalValueRange EngineeringDcMeasurementRange => Mpc4g2InputChannel?.EngineeringDcMeasurementRange;

        /// <inheritdoc/>
        public PhysicalValueRange ElectricalDcMeasurementRange => Mpc4g2InputChannel?.ElectricalDcMeasurementRange;

        /// <inheritdoc/>
        public PhysicalQuantity PhysicalQuantity => Mpc4g2InputChannel?.PhysicalQuantity;

        /// <inheritdoc/>
        public PhysicalValue SensitivityElectricalValue
        {
            // Forwards to the referenced channel and yields null while no channel is referenced.
            get => Mpc4g2InputChannel?.SensitivityElectricalValue;
            // Read-only in effect: the value belongs to the referenced channel, so any assignment
            // fails.
            set => throw new NotSupportedException("The sensitivity electrical value of an input channel reference cannot be set.");
        }

        /// <inheritdoc/>
        public Unit SensitivityPhysicalUnit
        {
            get => Mpc4g2InputChannel?.SensitivityPhysicalUnit;
            set => throw new NotSupportedException("The sensitivity physical unit of an input channel reference cannot be set.");
        }

        /// <inheritdoc/>
        public string InputName => null;

        /// <inheritdoc/>
        public PhysicalValue DcInputRange => Mpc4g2InputChannel?.DcInputRange;

        /// <inheritdoc/>
        public ISensorChain SensorChain
        {
            get => Mpc4g2InputChannel?.SensorChain;
            set => throw new NotSupportedException("The sensor chain of an input channel reference cannot be set.");
        }

        /// <inheritdoc />
        public SensorOrientationValue SensorOrientation
        {
            get => Mpc4g2InputChannel?.SensorOrientation;
            set => throw new NotSupportedException("The sensor orientation of an input channel reference cannot be set.");
        }

        /// <inheritdoc/>
        public SignalCoupling Coupling => Mpc4g2InputChannel?.Coupling ?? SignalCoupling.Ac;

        /// <inheritdoc/>
        public PhysicalValue SensorOkCheckUpperLimit => Mpc4g2InputChannel?.SensorOkCheckUpperLimit;

        /// <inheritdoc/>
        public PhysicalValue SensorOkCheckLowerLimit => Mpc4g2InputChannel?.SensorOkCheckLowerLimit;

        /// <inheritdoc/>
        public Duration SensorOkCheckDelay => Mpc4g2InputChannel?.SensorOkCheckDelay ?? Duration.Zero;

        /// <inheritdoc/>
        public IEnumerable<PhysicalValue> SensorPowerSupplyPossibleValues => Mpc4g2InputChannel?.SensorPowerSupplyPossibleValues;

        /// <inheritdoc/>
        public PhysicalValue SensorPowerSupply
        {
            get => Mpc4g2InputChannel?.SensorPowerSupply;
            set => throw new NotSupportedException("The sensor power supply of an input channel reference cannot be set.");
        }

        /// <inheritdoc/>
        public bool SensorPowerSupplyAvailable => Mpc4g2InputChannel?.SensorPowerSupplyAvailable ?? false;

        IVm600DeviceScalarDataEntity IVm600InputChannel.DcInputDataEntity => DcInputDataEntity;

        /// <inheritdoc/>
        public Mpc4g2DeviceScalarDataEntity DcInputDataEntity => (Mpc4g2DeviceScalarDataEntity)Mpc4g2InputChannel?.DcInputDataEntity;

        /// <inheritdoc/>
        public SignalTransmissionMode SignalTransmissionMode => Mpc4g2InputChannel?.SignalTransmissionMode ?? SignalTransmissionMode.Direct;

        /// <summary>
        /// Initializes a new instance of the Mpc4g2InputChannelReference class.
        /// </summary>
        /// <param name="referencedInputChannel">The MPC input channel that this instance will reference.</param>
        protected Mpc4g2InputChannelReference(IMpc4g2InputChannel referencedInputChannel)
        {
            // Assigned through the property so the value is stored under the persisted property
            // name like any later assignment.
            Mpc4g2InputChannel = referencedInputChannel;
        }
        
        /// <summary>
        /// Leaves the reference unset; the setter in the persisted ObjectDefinition can assign it
        /// afterwards.
        /// </summary>
        protected Mpc4g2InputChannelReference(Guid id)
            : base(id)
        {
        }

        /// <inheritdoc/>
        public override ValidationRuleSet GetValidationRules()
        {
            var parentRules = base.GetValidationRules();
            var localRules = new List<IValidationRule>();
            // A missing reference blocks saving.
            localRules.Add(new IsNotNullValidationRule<Mpc4g2InputChannelReference, IMpc4g2InputChannel>(
                ValidationResultLevel.SavingError,
                irc => irc.Mpc4g2InputChannel));
            // Blocks saving when the referenced channel is inactive; the last lambda restricts the
            // check to a non-null reference, leaving the null case to the previous rule.
            localRules.Add(new PredicateValidationRule<Mpc4g2InputChannelReference, IMpc4g2InputChannel>(
                ValidationResultLevel.SavingError,
                irc => irc.Mpc4g2InputChannel,
                (_, ic) => ic.IsActive,
                icr => Vm600Localization.Base.ReferencedChannelActiveValidation,
                icr => icr.Mpc4g2InputChannel != null));
            // Applies only when the referenced channel sits on another device than this reference.
            // For example, a reference to a channel on a different card in the rack requires
            // HasConnections on the rack's system bus usage to return true, while a reference to a
            // channel on the same card skips the rule.
            localRules.Add(new ValueComparisonValidationRule<Mpc4g2InputChannelReference>(
                ValidationResultLevel.SavingError,
                c => Vm600BusAgent.HasConnections(c.Device.Rack.SystemBusUsage, c.Mpc4g2InputChannel),
                c => true,
                ValueComparisonType.Equals,
                _ => Vm600Localization.Bus.ReferencedTachoMustShareTachoOverBus,
                c => c.Mpc4g2InputChannel != null && c.Mpc4g2InputChannel.Device != c.Device));

            // Combines these local rules with the rules inherited from ConfigurationNode under
            // this instance's runtime type.
            return new ValidationRuleSet(GetType(), localRules, parentRules);
        }

        /// <inheritdoc/>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
        }

        /// <inheritdoc/>
        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            // Base handling runs first, before the reference-specific reactions below.
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
            if (propertyName == nameof(Mpc4g2InputChannelReference.Mpc4g2InputChannel))
            {
                // Detaches from the previously referenced channel, so that events from a channel
                // that is no longer referenced are not relayed and handlers do not pile up over
                // repeated reassignments.
                if (previousValue is IMpc4g2InputChannel previousInput)
                {
                    previousInput.PropertyChanged -= OnInputChannelPropertyChanged;
                }

                if (newValue is IMpc4g2InputChannel newInput)
                {
                    // Subscribes to the new channel so that its Parent, Name and Device changes
                    // reach HandleInputChannelPropertyChanged.
                    newInput.PropertyChanged += OnInputChannelPropertyChanged;
                    // The owning channel re-evaluates its parent chain because the referenced
                    // channel has changed.
                    Channel?.HandleParentChainChanged();
                }

                // Clearing the reference also empties the object held in the owning channel's
                // slot, when the channel and the slot exist.
                if (newValue == null)
                {
                    if (Channel?.Slot != null)
                    {
                        Channel.Slot.Object = null;
                    }
                }
            }
        }

        private void OnInputChannelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Passes only the property name on, so that derived classes can extend the reaction by
            // overriding HandleInputChannelPropertyChanged.
            HandleInputChannelPropertyChanged(e.PropertyName);
        }

        /// <summary>
        /// This method handles changes of the input channels properties.
        /// Overridden methods should call this method.
        /// </summary>
        /// <param name="propertyName">The name of the property which has changed.</param>
        protected virtual void HandleInputChannelPropertyChanged(string propertyName)
        {
            // Names not listed here are ignored, so a derived class overriding this method handles
            // its own names and calls this base method for these three.
            switch (propertyName)
            {
                case nameof(Mpc4g2InputChannel.Parent):
                    // A move of the referenced channel in the tree makes the owning channel
                    // re-evaluate its parent chain.
                    Channel?.HandleParentChainChanged();
                    break;

                case (nameof(Name)):
                    // Re-raises Name on this node, even though this node's Name is read from the
                    // owning channel.
                    RaisePropertyChanged(nameof(Name));
                    break;

                case nameof(IInputChannel.Device):
                    // Re-raises Device on this node so that listeners bound to it are notified as
                    // well.
                    RaisePropertyChanged(nameof(IInputChannel.Device));
                    break;
            }
        }
    }
}

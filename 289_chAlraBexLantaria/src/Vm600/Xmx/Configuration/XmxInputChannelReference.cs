/*
 * An abstract configuration node that stands in for another card's input channel inside an XMX
 * single channel. Nearly every measurement and sensor property is forwarded to the referenced
 * Vm600InputChannel, with null, false, zero or a default value when nothing is referenced. Only
 * that reference is persisted. Assigning it runs HandleAfterNewValueSet, which moves the
 * PropertyChanged subscription from the old target to the new one and refreshes the parent
 * channel. The target's later changes then arrive through HandleInputChannelPropertyChanged.
 */
using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Vm600.Bus;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Usages;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Vm600.Configuration;
using ch.AlraBex.Lantaria.Units;
using ch.AlraBex.Common;

using Vm600Base = ch.AlraBex.Lantaria.Localization.Packages.Vm600.Base;
using Vm600Bus = ch.AlraBex.Lantaria.Localization.Packages.Vm600.Bus;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration {

	public abstract class XmxInputChannelReference : ConfigurationNode, IXmxInputChannelReference {

		#region Public Fields

		/// <summary>
		/// Built once in the static constructor. It stores only the Vm600InputChannel reference and
		/// chains to the ConfigurationNode definition for the common node data.
		/// </summary>
		public static readonly PersistedElementDefinition<XmxInputChannelReference> PersistanceDefinition;

		#endregion

		#region Public Properties

		public abstract XmxInputId? InputId { get; }
		protected override ConfigurationNodeType NodeType
		{ get { return XmxConfigurationNodeTypeProvider.XmxInputChannelReference; } }

		IVm600Card IVm600InputChannel.Device
		{ get { return Device; } }

		/// <summary>
		/// The name comes from the parent XmxSingleChannel, not from the referenced channel, so it
		/// is null while the node has no such parent.
		/// </summary>
		public override string Name
		{ get { return Channel?.Name; } }

		public IVm600InputChannel Vm600InputChannel
		{
			get { return GetValue<IVm600InputChannel>("Vm600InputChannel"); }
			set { SetValue(value, "Vm600InputChannel"); }
		}

		public override IElementDefinition ElementDefinition
		{ get { return PersistanceDefinition; } }

		IInputChannel IInputChannelReference.InputChannel
		{
			get { return Vm600InputChannel; }
			// The cast lets null through but throws InvalidCastException for any input channel
			// that is not an IVm600InputChannel.
			set { Vm600InputChannel = (IVm600InputChannel)value; }
		}

		[DependsOnProperty("Parent")]
		public XmxSingleChannel Channel
		{ get { return Parent as XmxSingleChannel; } }

		IChannel IInputChannel.Channel
		{ get { return Channel; } }

		IDevice IInputChannel.Device => Channel?.Device;

		public XmxDevice Device => Channel?.Device;

		public PhysicalValueRange EngineeringDcMeasurementRange
		{ get { return Vm600InputChannel?.EngineeringDcMeasurementRange; } }

		public PhysicalValueRange ElectricalDcMeasurementRange
		{ get { return Vm600InputChannel?.ElectricalDcMeasurementRange; } }

		public PhysicalQuantity PhysicalQuantity
		{ get { return Vm600InputChannel?.PhysicalQuantity; } }

		public PhysicalValue SensitivityElectricalValue
		{
			get { return Vm600InputChannel?.SensitivityElectricalValue; }
			// These setters always throw, because sensor settings belong to the referenced channel
			// and can only be changed there.
			set { throw new NotSupportedException("SensitivityElectricalValue is not changeable. It is sourced by the connected device."); }
		}

		public Unit SensitivityPhysicalUnit
		{
			get { return Vm600InputChannel?.SensitivityPhysicalUnit; }
			set { throw new NotSupportedException("SensitivityPhysicalUnit is not changeable. It is sourced by the connected device."); }
		}

		/// <summary>
		/// This node always reports no input name of its own; the parent reacts to the target's
		/// InputName through HandleInputChannelPropertyChanged instead.
		/// </summary>
		public string InputName
		{ get { return null; } }

		public PhysicalValue DcInputRange
		{ get { return Vm600InputChannel?.DcInputRange; } }

		public ISensorChain SensorChain
		{
			get { return Vm600InputChannel?.SensorChain; }
			set { throw new NotSupportedException("SensorChain is not changeable. It is sourced by the connected device."); }
		}

		public SensorOrientationValue SensorOrientation
		{
			get { return Vm600InputChannel?.SensorOrientation; }
			set { throw new NotSupportedException("SensorOrientation is not changeable. It is sourced by the connected device."); }
		}

		/// <summary>
		/// With no referenced channel, the value-type properties fall back to a fixed value: the
		/// enum default here, Duration.Zero for the check delay, and false for power supply
		/// availability.
		/// </summary>
		public SignalCoupling Coupling
		{ get { return Vm600InputChannel?.Coupling ?? default(SignalCoupling); } }

		public PhysicalValue SensorOkCheckUpperLimit
		{ get { return Vm600InputChannel?.SensorOkCheckUpperLimit; } }

		public PhysicalValue SensorOkCheckLowerLimit
		{ get { return Vm600InputChannel?.SensorOkCheckLowerLimit; } }

		public Duration SensorOkCheckDelay
		{ get { return Vm600InputChannel?.SensorOkCheckDelay ?? Duration.Zero; } }

		public IEnumerable<PhysicalValue> SensorPowerSupplyPossibleValues
		{ get { return Vm600InputChannel?.SensorPowerSupplyPossibleValues; } }

		public PhysicalValue SensorPowerSupply
		{
			get { return Vm600InputChannel?.SensorPowerSupply; }
			set { throw new NotSupportedException("SensorPowerSupply is not changeable. It is sourced by the connected device."); }
		}

		public bool SensorPowerSupplyAvailable
		{ get { return Vm600InputChannel?.SensorPowerSupplyAvailable ?? false; } }

		IVm600DeviceScalarDataEntity IVm600InputChannel.DcInputDataEntity => Vm600InputChannel?.DcInputDataEntity;

		public SignalTransmissionMode SignalTransmissionMode
		{ get { return Vm600InputChannel?.SignalTransmissionMode ?? default(SignalTransmissionMode); } }

		/// <summary>
		/// Unlike the other members this one has no null guard, so it requires both a parent
		/// channel with a device and a referenced channel.
		/// </summary>
		public bool IsReferencedChannelOnTheSameDevice => Device.Equals(Vm600InputChannel.Device);

		static XmxInputChannelReference()
		{
			var name = "Vm600InputChannel";
				var properties = new IPropertyDefinition<XmxInputChannelReference>[] {
				new ObjectDefinition<XmxInputChannelReference, IVm600InputChannel>("Vm600InputChannel",
					inputChannel => inputChannel.Vm600InputChannel,
					(inputChannelRef, inputChannel) => inputChannelRef.Vm600InputChannel = inputChannel,
					includeRawValue: false),
			};
			// The element name and the property name are the same string, "Vm600InputChannel".
			PersistanceDefinition = new PersistedElementDefinition<XmxInputChannelReference>(name, properties,
				parentDefinition: ConfigurationNode.PersistanceDefinition);
		}

		#endregion

		#region Protected Constructors

		/// <summary>
		/// Assigning through the property setter runs HandleAfterNewValueSet, so the new target is
		/// already subscribed for change events when construction finishes.
		/// </summary>
		protected XmxInputChannelReference(IVm600InputChannel referencedInputChannel)
		{ Vm600InputChannel = referencedInputChannel; }

		/// <summary>
		/// Leaves the reference unset; on load the persisted property delegate assigns it later
		/// through the same setter.
		/// </summary>
		protected XmxInputChannelReference(Guid id) : base(id) { }

		#endregion

		#region Public Methods

		/// <summary>
		/// All three rules report at Information level, so they inform the user without blocking
		/// the configuration.
		/// </summary>
		public override ValidationRuleSet GetValidationRules()
		{
			var ruleSet = base.GetValidationRules();

			// The first rule flags a missing reference. The inactive-target rule runs only when a
			// reference exists. The bus rule runs only when the target's device is a different
			// object from this node's Device, and it expects HasConnections on the rack's system
			// bus usage to be true.
			var rules = new List<IValidationRule>
			{
				new IsNotNullValidationRule<XmxInputChannelReference, IVm600InputChannel>(ValidationResultLevel.Information,
					inputChanelRef => inputChanelRef.Vm600InputChannel),

				new PredicateValidationRule<XmxInputChannelReference, IVm600InputChannel>(ValidationResultLevel.Information,
					inputChanelRef => inputChanelRef.Vm600InputChannel,
					(inputChanelRef, inputChannel) => inputChannel.IsActive,
					delegate {
						return Vm600Base.ReferencedChannelActiveValidation;
					},
					icr => icr.Vm600InputChannel != null),

				new ValueComparisonValidationRule<XmxInputChannelReference>(ValidationResultLevel.Information,
					c => Vm600BusAgent.HasConnections(c.Device.Rack.SystemBusUsage, c.Vm600InputChannel),
					inputChanelRef => true,
					ValueComparisonType.Equals,
					delegate {
						return Vm600Bus.ReferencedTachoMustShareTachoOverBus;
					},
					c => c.Vm600InputChannel != null && !ReferenceEquals(c.Vm600InputChannel.Device, c.Device)),
			};

			// The new rules are chained onto the base rule set rather than replacing it.
			return new ValidationRuleSet(GetType(), rules, ruleSet);		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// A reference is a leaf and adds no child nodes.
		/// </summary>
		protected override void GetChildren(List<IConfigurationNode> children)
		{ }

		protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
		{
			base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

			if (propertyName == "Vm600InputChannel") {
				// handling for "Vm600InputChannel.InputId.MeasuredValueReceived" PropertyChanged
				// to have PhysicalValue "SensorOkCheckLowerLimit", "SensorOkCheckUpperLimit" updated properly

				if (previousValue is IXmxInputChannel oldInputChannel)
					oldInputChannel.PropertyChanged -= OnInputChannelPropertyChanged;

				// Only IXmxInputChannel targets are subscribed, so any other IVm600InputChannel
				// target forwards no change events to this node.
				if (newValue is IXmxInputChannel newInputChannel) {
					newInputChannel.PropertyChanged += OnInputChannelPropertyChanged;
					Channel?.HandleParentChainChanged();
				}

				// Clearing the reference also empties the object in the parent channel's slot, if
				// the parent has a slot.
				if (newValue == null) {
					if (Channel?.Slot != null)
						Channel.Slot.Object = null;
				}
			}
		}

		void OnInputChannelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			HandleInputChannelPropertyChanged(e.PropertyName);
		}

		protected virtual void HandleInputChannelPropertyChanged(string propertyName)
		{
			if (propertyName == "InputName")
			// here we handle "InputName" change (when someone sets an InputName on CCx base channel)
			// to have PhysicalValue "SensorOkCheckLowerLimit", "SensorOkCheckUpperLimit" updated properly
			{
				Channel?.HandleParentChainChanged();
			}
			else if (propertyName == "DcInputRange")
				RaisePropertyChanged("DcInputRange");
			else if (propertyName == "VmDcProcessedChannel")
				RaisePropertyChanged("VmDcProcessedChannel");
		}

		#endregion
    }
}

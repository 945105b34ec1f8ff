/*
 * Defines an abstract single-channel processing block for an air-gap sensor. Its Protection and
 * Monitoring sections are read from the node's value store, and it passes probe, speed reference
 * and tacho lookups to Monitoring. When Channel is set, it moves its event handlers from the old
 * channel and input channel to the new ones. After that, a swap of the channel's input channel or
 * a SensorOrientation change triggers a default-name change notification. The default name is
 * built from that orientation, converted to the preferred angle convention and then to degrees.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

public abstract class Mpc4g2AirGapProcessingBlock : Mpc4g2SingleProcessingBlock, IHydroAirGapDeviceProcessingBlock, IHydroDeviceProcessingBlock, IPointProcessingBlock, IPoint, IConfigurationNode, ILantariaCloneable, ICloneable, global::ch.AlraBex.Lantaria.Common.Configuration.Validation.IConfigurationValidable, global::ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework.IConfigurationValidable, IConfigurationSerializationReferenceable, ISupportAutoNaming, IElementDescriptor, INotifyPropertyChanged, IConfigurationNodeChild, ICopyableObject, IIdentifiableDefinedObject, IDefinedObject, IDefinitionCapableObject, IRenewIdAble, IProcessingBlock, ISinglePoint
{
	/// <summary>
	/// The empty array means this type adds no persisted properties, so every persisted value comes
	/// from the single processing block definition passed as parent.
	/// </summary>
	public static readonly PersistedElementDefinition<Mpc4g2AirGapProcessingBlock> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2AirGapProcessingBlock>("Mpc4g2AirGapProcessingBlock", new IPropertyDefinition<Mpc4g2AirGapProcessingBlock>[0], Mpc4g2SingleProcessingBlock.PersistanceDefinition);

	/// <summary>
	/// Shared by all instances; Image and Coupling below are read straight from it, so every block
	/// of this type is AC-coupled.
	/// </summary>
	public static readonly SingleChannelProcessingBlockDescriptor Descriptor = new SingleChannelProcessingBlockDescriptor(ProcessingBlocks.AirGapProcessingBlock_Name, ProcessingBlockFamilies.AirGapSensor, new Uri("/Lantaria.Mpc4g2.Configuration;component/configuration/globalmodel/hardware/mpc4g2AirGapSensorProcessingBlock.bmp", UriKind.Relative), SignalCoupling.Ac, Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2AirGapProcessingBlock);

	/// <summary>
	/// The input channel that currently has OnInputChannelPropertyChanged attached. It is kept so
	/// the handler can be detached before the reference is replaced.
	/// </summary>
	private IMpc4g2InputChannel _inputChannel;

	/// <summary>
	/// The probe lives in the Monitoring section, not on the block. Reading or writing it needs
	/// Monitoring to be non-null, because neither accessor checks it.
	/// </summary>
	public HydroProbe Probe
	{
		get
		{
			return Monitoring.Probe;
		}
		set
		{
			Monitoring.Probe = value;
		}
	}

	public Mpc4g2AirGapProcessingBlockProtectionSection Protection => GetValue<Mpc4g2AirGapProcessingBlockProtectionSection>("Protection");

	public Mpc4g2AirGapProcessingBlockMonitoringSection Monitoring => GetValue<Mpc4g2AirGapProcessingBlockMonitoringSection>("Monitoring");

	public PhysicalValue SensorThickness => Protection.SensorThickness;

	IProtectionConfigurationSection IHydroAirGapDeviceProcessingBlock.Protection => Protection;

	IMonitoringConfigurationSection IHydroAirGapDeviceProcessingBlock.Monitoring => Monitoring;

	public override SensorPositionOption PossibleSensorPositionOptions => SensorPositionOption.FacingTheTarget;

	public override IElementDefinition ElementDefinition => PersistanceDefinition;

	public override ProcessingBlockDescriptor ProcessingBlockDescriptor => Descriptor;

	public override Uri Image => Descriptor.Image;

	/// <summary>
	/// Null when Channel is not an Mpc4g2SingleChannel or that channel has no input channel.
	/// </summary>
	public override IMpc4g2InputChannel InputChannel => (Channel as Mpc4g2SingleChannel)?.InputChannel;

	public IWaveformDataEntity SourceWaveform => Monitoring?.DirectWaveform;

	IChannel IHydroDeviceProcessingBlock.Channel => Channel;

	public override SignalCoupling Coupling { get; } = Descriptor.Coupling;

	public IStaticDataEntityOwner ProtectionStaticDataEntityOwner => Protection;

	public int AirGapPointCount => Monitoring.PointCount;

	protected Mpc4g2AirGapProcessingBlock()
	{
	}

	protected Mpc4g2AirGapProcessingBlock(Guid id)
		: base(id)
	{
	}

	public override string GetChannelDefaultName()
	{
		// Each null-conditional step gives null if the input channel, its orientation or a
		// conversion result is missing. string.Format then renders that argument as an empty
		// string rather than failing.
		return string.Format(global::ch.AlraBex.Lantaria.Localization.Packages.Hydro.HydroProbe.HydroProbeName, InputChannel?.SensorOrientation?.ConvertTo(LantariaSingletonSettingsBase<LantariaPhysicalQuantityPreferencesSettings>.Instance.SelectedPreferencesSet.DefaultAngleConvention)?.ConvertTo(SystemUnitsProvider.Units.Degree));
	}

	public IScalarDataEntity SpeedReference => Monitoring?.SpeedReference;

	public ITachoInputChannel GetSourceTachoInputChannel()
	{
		return Monitoring?.GetSourceTachoInputChannel();
	}

	public override IMpc4g2ProtectionConfigurationSection GetProtectionSection()
	{
		return Protection;
	}

	public override IMpc4g2MonitoringConfigurationSection GetMonitoringSection()
	{
		return Monitoring;
	}

	public override ValidationRuleSet GetValidationRules()
	{
		ValidationRuleSet validationRules = base.GetValidationRules();
		// Adds no rules of its own and wraps the base set, so the set is tied to the concrete
		// runtime type.
		return new ValidationRuleSet(GetType(), new List<IValidationRule>(), validationRules);
	}

	protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
	{
		base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
		// Only a Channel change needs the subscriptions moved; every other property returns after
		// the base handling.
		if (!(propertyName == "Channel"))
		{
			return;
		}
		// Detach from the previous channel so its later changes no longer refresh this block's
		// default name.
		if (previousValue is Mpc4g2SingleChannel { } mpc4g2SingleChannel1)
		{
			mpc4g2SingleChannel1.PropertyChanged -= OnChannelPropertyChanged;
		}
		// Must happen before _inputChannel is overwritten, or the old input channel would keep
		// calling this block with no way left to detach it.
		if (_inputChannel != null)
		{
			_inputChannel.PropertyChanged -= OnInputChannelPropertyChanged;
		}
		if (newValue is Mpc4g2SingleChannel { } mpc4g2SingleChannel)
		{
			mpc4g2SingleChannel.PropertyChanged += OnChannelPropertyChanged;
			// Captures the input channel as it is now; if the channel later swaps it,
			// OnChannelPropertyChanged moves the subscription.
			_inputChannel = mpc4g2SingleChannel.InputChannel;
			if (_inputChannel != null)
			{
				_inputChannel.PropertyChanged += OnInputChannelPropertyChanged;
			}
		}
		else
		{
			_inputChannel = null;
		}
		// Runs on every Channel change, including a change to null or to a non-Mpc4g2 channel,
		// since the default name depends on the input channel's orientation.
		HandleInputChannelSensorOrientationChanged();
	}

	protected override void GetChildren(List<IConfigurationNode> children)
	{
		base.GetChildren(children);
		// Protection is always added; Monitoring is added after it and only when not null.
		children.Add(Protection);
		Monitoring.DoIfNotNull(children.Add);
	}

	private void HandleInputChannelSensorOrientationChanged()
	{
		NotifyChannelDefaultNameChanged();
	}

	/// <summary>
	/// A "Channel" change on the channel is taken to mean its input channel may have been replaced.
	/// The handler then re-subscribes and refreshes the name.
	/// </summary>
	private void OnChannelPropertyChanged(object sender, PropertyChangedEventArgs e)
	{
		if (e.PropertyName == "Channel")
		{
			if (_inputChannel != null)
			{
				_inputChannel.PropertyChanged -= OnInputChannelPropertyChanged;
			}
			// Re-read through this block's Channel instead of the event sender, keeping
			// _inputChannel consistent with the InputChannel property.
			_inputChannel = (Channel as Mpc4g2SingleChannel)?.InputChannel;
			if (_inputChannel != null)
			{
				_inputChannel.PropertyChanged += OnInputChannelPropertyChanged;
			}
			HandleInputChannelSensorOrientationChanged();
		}
	}

	private void OnInputChannelPropertyChanged(object sender, PropertyChangedEventArgs e)
	{
		// Only the orientation feeds the default name; other input channel changes are ignored.
		if (e.PropertyName == "SensorOrientation")
		{
			HandleInputChannelSensorOrientationChanged();
		}
	}

	/// <summary>
	/// Explicit IPoint implementation that forwards to the inherited GetEntities.
	/// </summary>
	Dictionary<Guid, TEntity> IPoint.GetEntities<TEntity>()
	{
		return base.GetEntities<TEntity>();
	}
}

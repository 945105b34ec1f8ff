/*
 * Declares read-only contracts for MPC4G2 input channels and related owners. Each interface
 * repeats the common configuration-node base list and adds a few getters. Together they link a
 * channel or owner to its device, its single-channel settings, its input id, a physical quantity,
 * or another channel it refers to.
 */
using System;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Configuration;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{

	/// <summary>
	/// An input channel ties together three things: its per-channel settings, the device that holds
	/// it, and the input id that identifies it on that device.
	/// </summary>
	public interface IMpc4g2InputChannel : IVm600InputChannel, IInputChannel, IConfigurationNode, ILantariaCloneable, ICloneable, ch.AlraBex.Lantaria.Common.Configuration.Validation.IConfigurationValidable, ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework.IConfigurationValidable, IConfigurationSerializationReferenceable, ISupportAutoNaming, IElementDescriptor, INotifyPropertyChanged, IConfigurationNodeChild, ICopyableObject, IIdentifiableDefinedObject, IDefinedObject, IDefinitionCapableObject, IRenewIdAble
	{
		Mpc4g2SingleChannel Channel { get; }

		Mpc4g2Device Device { get; }

		Mpc4g2InputId InputId { get; }
	}

	/// <summary>
	/// Extends the MPC4G2 data entity owner with domain and static data entity ownership, and
	/// exposes the physical quantity that the owned data entities are expressed in.
	/// </summary>
	public interface IMpc4g2DataEntityDomainOwner : IMpc4g2DataEntityOwner, IDataEntityOwner, IInputChannelOwner, IConfigurationNode, ILantariaCloneable, ICloneable, ch.AlraBex.Lantaria.Common.Configuration.Validation.IConfigurationValidable, ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework.IConfigurationValidable, IConfigurationSerializationReferenceable, ISupportAutoNaming, IElementDescriptor, INotifyPropertyChanged, IConfigurationNodeChild, ICopyableObject, IIdentifiableDefinedObject, IDefinedObject, IDefinitionCapableObject, IRenewIdAble, IDataEntityDomainOwner, IStaticDataEntityOwner
	{
		PhysicalQuantity PhysicalQuantity { get; }
	}

	/// <summary>
	/// Lets a provider of auxiliary processing channels report the MPC4G2 device it belongs to.
	/// </summary>
	public interface IMpc4g2AuxiliaryProcessingChannelProvider : IConfigurationNode, ILantariaCloneable, ICloneable, ch.AlraBex.Lantaria.Common.Configuration.Validation.IConfigurationValidable, ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework.IConfigurationValidable, IConfigurationSerializationReferenceable, ISupportAutoNaming, IElementDescriptor, INotifyPropertyChanged, IConfigurationNodeChild, ICopyableObject, IIdentifiableDefinedObject, IDefinedObject, IDefinitionCapableObject, IRenewIdAble
	{
		Mpc4g2Device Device { get; }
	}

	/// <summary>
	/// A channel that stands in for another channel. It keeps the full input channel contract so it
	/// can be used wherever a channel is expected.
	/// </summary>
	public interface IMpc4g2InputChannelReference : IMpc4g2InputChannel, IVm600InputChannel, IInputChannel, IConfigurationNode, ILantariaCloneable, ICloneable, ch.AlraBex.Lantaria.Common.Configuration.Validation.IConfigurationValidable, ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework.IConfigurationValidable, IConfigurationSerializationReferenceable, ISupportAutoNaming, IElementDescriptor, INotifyPropertyChanged, IConfigurationNodeChild, ICopyableObject, IIdentifiableDefinedObject, IDefinedObject, IDefinitionCapableObject, IRenewIdAble, IInputChannelReference
	{
		/// <summary>
		/// The MPC4G2 input channel that this reference points to.
		/// </summary>
		IMpc4g2InputChannel Mpc4g2InputChannel { get; }
	}
}

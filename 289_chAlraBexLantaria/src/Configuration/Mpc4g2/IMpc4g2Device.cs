/*
 * Defines the MPC4G2 card as a VM600 slot device that is connectable, monitored and carries
 * channels. On top of the shared configuration-node contracts, it adds two slot collections: one
 * of relays and one of logical functions.
 */
using System;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Configuration;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	/// <summary>
	/// Also acts as a copy target for any ICopyableObject and owns slot collections, which is why
	/// both collections below are exposed as SlotCollection.
	/// </summary>
	public interface IMpc4g2Device : IVm600Card, ISlotElement, IDevice, IConfigurationNode, ILantariaCloneable, ICloneable, ch.AlraBex.Lantaria.Common.Configuration.Validation.IConfigurationValidable, ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework.IConfigurationValidable, IConfigurationSerializationReferenceable, ISupportAutoNaming, IElementDescriptor, INotifyPropertyChanged, IConfigurationNodeChild, ICopyableObject, IIdentifiableDefinedObject, IDefinedObject, IDefinitionCapableObject, IRenewIdAble, IConfigurationNodeWithSlots, ISlotCollectionsOwner, ICopyableTarget<ICopyableObject>, IXnpDevice, IConnectableDevice, IDeviceWithChannel, IDeviceWithMonitoring
	{
		/// <summary>
		/// Relays are held by their interface type, so any IMpc4g2Relay implementation can fill a
		/// slot.
		/// </summary>
		SlotCollection<IMpc4g2Relay> Relays { get; }

		/// <summary>
		/// Logical functions are held as the concrete Mpc4g2LogicalFunction type.
		/// </summary>
		SlotCollection<Mpc4g2LogicalFunction> LogicalFunctions { get; }
	}
}

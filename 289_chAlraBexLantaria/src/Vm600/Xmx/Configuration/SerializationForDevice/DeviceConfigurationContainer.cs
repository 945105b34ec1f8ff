/*
 * Bundles an XmxDevice and its DeviceRackInfo so that both can be persisted as one element named
 * DeviceConfigurationContainer. The static PersistanceDefinition maps each of the two properties
 * by name through getter and setter lambdas and gives a factory for new instances, and
 * ElementDefinition returns that same definition to callers.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Vm600.SerializationForDevice;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.SerializationForDevice
{
	/// <summary>
	/// Container of the serialized configuration of the device.
	/// </summary>
	public class DeviceConfigurationContainer : IDefinedObject, IDefinitionCapableObject
	{
		#region Public Properties

		/// <summary>
		/// The xmx device.
		/// </summary>
		public XmxDevice Device { get; set; }

		/// <summary>
		/// The device hardware rack information.
		/// </summary>
		public DeviceRackInfo RackInfo { get; set; }

		#endregion

		#region Public Methods
		
		#region IDefinitionCapableObject Members		

		/// <summary>
		/// See <see cref="IDefinitionCapableObject.ElementDefinition"/>.
		/// </summary>
		public IElementDefinition ElementDefinition => PersistanceDefinition;

		#endregion

		#endregion

		#region Private Methods

		#region IDefinedObject Members

		/// <summary>
		/// Static, so every instance shares one definition. The factory builds a container with
		/// Device and RackInfo still null, and each ObjectDefinition reads or writes its property
		/// only through the lambdas given here.
		/// </summary>
		public static readonly PersistedElementDefinition<DeviceConfigurationContainer> PersistanceDefinition =
			new PersistedElementDefinition<DeviceConfigurationContainer>("DeviceConfigurationContainer",
				new IPropertyDefinition<DeviceConfigurationContainer>[]
				{
					new ObjectDefinition<DeviceConfigurationContainer, XmxDevice>("Device", c => c.Device, (c, v) => c.Device = v, true),
					new ObjectDefinition<DeviceConfigurationContainer, DeviceRackInfo>("RackInfo", c => c.RackInfo, (c, v) => c.RackInfo = v, true)
				},
				() => new DeviceConfigurationContainer());

		#endregion

		#endregion
	}
}

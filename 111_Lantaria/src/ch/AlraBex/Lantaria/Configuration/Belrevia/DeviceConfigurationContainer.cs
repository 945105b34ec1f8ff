/*
 * Pairs a card with its rack information as one persisted element named DeviceConfiguration, so
 * both are saved and loaded together as a single device configuration.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Vm600.SerializationForDevice;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;


namespace ch.AlraBex.Lantaria.Configuration.Belrevia
{
	public class DeviceConfigurationContainer : IDefinedObject, IDefinitionCapableObject
	{
		public static readonly PersistedElementDefinition<DeviceConfigurationContainer> PersistanceDefinition;

		public IElementDefinition ElementDefinition => PersistanceDefinition;

		public Telvodex2Card Card { get; set; }
		public DeviceRackInfo RackInfo { get; set; }

		static DeviceConfigurationContainer()
		{
			// Each child is given a name, a getter lambda, a setter lambda and a true flag. The
			// persistence engine reads and assigns Card and RackInfo only through these lambdas,
			// so a property not listed here is neither saved nor loaded.
			PersistanceDefinition = new PersistedElementDefinition<DeviceConfigurationContainer>("DeviceConfiguration", null,
				new ObjectDefinition<DeviceConfigurationContainer, Telvodex2Card>("Card", c => c.Card, (c, v) => c.Card = v, true),
				new ObjectDefinition<DeviceConfigurationContainer, DeviceRackInfo>("RackInfo", c => c.RackInfo, (c, v) => c.RackInfo = v, true)
			);
		}
	}
}

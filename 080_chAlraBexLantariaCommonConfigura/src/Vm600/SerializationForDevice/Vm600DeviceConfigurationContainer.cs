using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Vm600.SerializationForDevice
{
    public class Vm600DeviceConfigurationContainer : IDefinedObject, IDefinitionCapableObject
    {
        public static readonly PersistedElementDefinition<Vm600DeviceConfigurationContainer> PersistanceDefinition;

        public IElementDefinition ElementDefinition => PersistanceDefinition;

        public Vm600RackCompatibleCard Card { get; set; }

        public DeviceRackInfo RackInfo { get; set; }

        static Vm600DeviceConfigurationContainer()
        {
            PersistanceDefinition = new PersistedElementDefinition<Vm600DeviceConfigurationContainer>("Vm600DeviceConfiguration", new IPropertyDefinition<Vm600DeviceConfigurationContainer>[]
            {
                new ObjectDefinition<Vm600DeviceConfigurationContainer, Vm600RackCompatibleCard>(nameof(Card), c => c.Card, (c, v) => c.Card = v, true),
                new ObjectDefinition<Vm600DeviceConfigurationContainer, DeviceRackInfo>(nameof(RackInfo), c => c.RackInfo, (c, v) => c.RackInfo = v, true)
            }, () => new Vm600DeviceConfigurationContainer());
        }
    }
}

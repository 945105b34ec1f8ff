using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Vm600.SerializationForDevice
{
    /// <summary>
    /// Plain rack details carried to the device alongside the card data. The values are stored as
    /// set, with no validation.
    /// </summary>
    public class DeviceRackInfo : IDefinitionCapableObject
    {
        public static readonly PersistedElementDefinition<DeviceRackInfo> PersistanceDefinition;
        /// <summary>
        /// Exposes the static definition so this object can be persisted through the common
        /// definition mechanism.
        /// </summary>
        public IElementDefinition ElementDefinition => PersistanceDefinition;
        public string Name { get; set; }
        public string UserId { get; set; }
        public string PhysicalLocation { get; set; }
        public Vm600RackType RackType { get; set; }
        public string Description { get; set; }
    }
}

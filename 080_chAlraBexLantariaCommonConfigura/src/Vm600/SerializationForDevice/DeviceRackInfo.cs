/*
 * Describes a rack for device serialization as a plain set of five properties, together with a
 * static persistence definition that gives each property a name, a getter and a setter, and a
 * factory that makes an empty instance. ElementDefinition hands out that shared definition from
 * every instance.
 */
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Vm600.SerializationForDevice
{
    public class DeviceRackInfo : IDefinedObject
    {
        public static readonly PersistedElementDefinition<DeviceRackInfo> PersistanceDefinition;
        /// <summary>
        /// Every instance returns the same static definition, so it holds no per-object state.
        /// </summary>
        public IElementDefinition ElementDefinition => PersistanceDefinition;
        public string Name { get; set; }
        public string UserId { get; set; }
        public string PhysicalLocation { get; set; }
        public Vm600RackType RackType { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// A static constructor runs once before the type is first used, so the definition exists
        /// before any ElementDefinition read.
        /// </summary>
        static DeviceRackInfo()
        {
            // Each entry's name comes from nameof and so follows the property identifier; the
            // final lambda creates a blank instance for the setters to fill.
            PersistanceDefinition = new PersistedElementDefinition<DeviceRackInfo>(nameof(DeviceRackInfo), new IPropertyDefinition<DeviceRackInfo>[]
            {
                new ObjectDefinition<DeviceRackInfo, string>(nameof(Name), r => r.Name, (r, v) => r.Name = v),
                new ObjectDefinition<DeviceRackInfo, string>(nameof(UserId), r => r.UserId, (r, v) => r.UserId = v),
                new ObjectDefinition<DeviceRackInfo, string>(nameof(PhysicalLocation), r => r.PhysicalLocation, (r, v) => r.PhysicalLocation = v),
                new ObjectDefinition<DeviceRackInfo, Vm600RackType>(nameof(RackType), r => r.RackType, (r, v) => r.RackType = v),
                new ObjectDefinition<DeviceRackInfo, string>(nameof(Description), r => r.Description, (r, v) => r.Description = v)
            }, () => new DeviceRackInfo());
        }
    }
}

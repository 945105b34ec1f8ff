using System.Xml;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.Persistance.Engine;

namespace ch.AlraBex.Lantaria.Common.Configuration.Vm600.SerializationForDevice
{
    public static partial class Vm600DeviceConfiguration
    {
        public static byte[] WriteForDevice(Vm600RackCompatibleCard card, bool allowDirectConnection)
        {
            if (TryWriteRegistered(card, allowDirectConnection, out var registeredConfiguration)) return registeredConfiguration;
            var filters = new List<IPersistanceFilter>
            {
                new GenericPersistanceFilter<Vm600RackCompatibleCard>((c, n) => n == "Locations"),
                new GenericPersistanceFilter<Vm600Rack>((c, n) => n == "RackType")
            };

            if (!allowDirectConnection)
            {
                filters.Add(new GenericPersistanceFilter<VM600EthernetCard>((c, n) => n == nameof(VM600EthernetCard.HostNameOrAddress)));
            }

            var rack = card.Rack;
            var toWrite = new Vm600DeviceConfigurationContainer
            {
                Card = card,
                RackInfo = rack == null ? null : new DeviceRackInfo
                {
                    Name = rack.Name,
                    UserId = rack.UserId,
                    PhysicalLocation = rack.PhysicalLocation,
                    RackType = rack.RackType,
                    Description = rack.Description
                }
            };

            using (var stream = new MemoryStream())
            {
                ConfigurationPersistanceManager.Instance.Save(stream, toWrite, true, null, new PersistanceFilterSet(filters));
                return stream.ToArray();
            }
        }

        public static bool TryReadFromDevice(byte[] configuration, out Tuple<Vm600RackCompatibleCard, DeviceRackInfo> cardAndRack)
        {
            cardAndRack = null;

            if (configuration == null || configuration.Length == 0)
            {
                return false;
            }
            if (TryReadRegistered(configuration, out cardAndRack)) return true;

            try
            {
                XDocument document;
                using (var stream = new MemoryStream(configuration))
                {
                    document = XDocument.Load(stream);
                }

                var container = ConfigurationPersistanceManager.Instance.Load<Vm600DeviceConfigurationContainer>(document, out _, out _, true, true);
                if (container?.Card == null)
                {
                    return false;
                }

                cardAndRack = Tuple.Create(container.Card, container.RackInfo);
                return true;
            }
            catch (XmlException)
            {
                return false;
            }
        }

        public static Vm600Rack GetReadBackMatchingRack(DeviceRackInfo rackInfo, LantariaConfiguration configuration, IIdProvider provider = null)
        {
            rackInfo = rackInfo ?? new DeviceRackInfo();

            var rack = configuration.HardwareDevices.OfType<Vm600Rack>().FirstOrDefault(r =>
                SameText(r.Name, rackInfo.Name) &&
                SameText(r.UserId, rackInfo.UserId) &&
                SameText(r.PhysicalLocation, rackInfo.PhysicalLocation) &&
                SameText(r.Description, rackInfo.Description) &&
                r.RackType == rackInfo.RackType);

            if (rack == null)
            {
                rack = new Vm600Rack
                {
                    Id = (provider ?? new IdProvider()).GetNewId(),
                    Name = rackInfo.Name,
                    UserId = rackInfo.UserId,
                    PhysicalLocation = rackInfo.PhysicalLocation ?? string.Empty,
                    RackType = rackInfo.RackType,
                    Description = rackInfo.Description
                };
                configuration.HardwareDevices.Add(rack);
            }

            return rack;
        }

        private static bool SameText(string left, string right) => string.Equals((left ?? string.Empty).Trim(), (right ?? string.Empty).Trim(), StringComparison.Ordinal);
    }
}

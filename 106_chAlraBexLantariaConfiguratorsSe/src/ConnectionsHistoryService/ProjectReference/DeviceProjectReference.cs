/*
 * A history entry for a device connection, identified by its hardware device Guid together with
 * the data interface and system name it was reached through. Equality and hashing look only at
 * HardwareDeviceId, while ordering in sorted collections looks at LastUsed first and at the Guid
 * only on a tie. The persistence definition maps the three values by name and builds blank
 * instances through the private constructor.
 */
using System;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ConnectionsHistoryService.ProjectReference
{
    public class DeviceProjectReference : ProjectReference, IEquatable<DeviceProjectReference>, IComparable<DeviceProjectReference>
    {
        /// <summary>
        /// The base ProjectReference definition is passed last; it is the one that maps LastUsed.
        /// </summary>
        public static readonly PersistedElementDefinition<DeviceProjectReference> PersistanceDefinition = new PersistedElementDefinition<DeviceProjectReference>("DeviceProjectReference",
            new IPropertyDefinition<DeviceProjectReference>[]
            {
                new ObjectDefinition<DeviceProjectReference, DevicesDataInterfaceIdentifier>("DevicesDataInterfaceIdentifier",
                    n => n.DevicesDataInterfaceIdentifier,
                    (n, v) => n.DevicesDataInterfaceIdentifier = v),
                new ObjectDefinition<DeviceProjectReference,string>("SystemName",
                    n => n.SystemName,
                    (n, v) => n.SystemName = v),
                new ObjectDefinition<DeviceProjectReference,Guid>("HardwareDeviceId",
                    n => n.HardwareDeviceId,
                    (n, v) => n.HardwareDeviceId = v)
            },
            () => new DeviceProjectReference(),
            ProjectReference.PersistanceDefinition);
        public override IElementDefinition ElementDefinition => PersistanceDefinition;
        /// <summary>
        /// Used only by the persistence factory; the base constructor still stamps LastUsed with
        /// the current time before any stored value can be assigned.
        /// </summary>
        private DeviceProjectReference()
        {
        }
        public DevicesDataInterfaceIdentifier DevicesDataInterfaceIdentifier { get; set; }

        public string SystemName { get; set; }

        public Guid HardwareDeviceId { get; set; }


        public DeviceProjectReference(DevicesDataInterfaceIdentifier devicesDataInterfaceIdentifier, string systemName, Guid hardwareDeviceId)
        {
            DevicesDataInterfaceIdentifier = devicesDataInterfaceIdentifier;
            SystemName = systemName;
            HardwareDeviceId = hardwareDeviceId;
        }

        public bool Equals(DeviceProjectReference other)
        {
            if (other is null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // Two references with the same Guid but different system names or interfaces count as
            // equal.
            return Equals(HardwareDeviceId, other.HardwareDeviceId);
        }

        /// <summary>
        /// Earlier LastUsed sorts first. A SortedSet uses this, not Equals, to order and to drop
        /// duplicates; entries with the same LastUsed are then ordered by HardwareDeviceId.
        /// </summary>
        public int CompareTo(DeviceProjectReference? other)
        {
            // With this entry at 10:00 and the other at 09:00, the result is positive, so the
            // other entry sorts first.
            int result = this.LastUsed.CompareTo(other.LastUsed);
            if (result != 0)
            {
                return result;
            }
            // Reached only on equal LastUsed; two entries with the same Guid but different
            // timestamps stay apart in a SortedSet even though Equals reports them equal.
            return this.HardwareDeviceId.CompareTo(other.HardwareDeviceId);
        }

        public override bool Equals(object? obj)
        {
            if (obj is null)
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // Requires an exact type match, so an instance of a subclass never equals a
            // DeviceProjectReference.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }
            return this.Equals((DeviceProjectReference)obj);
        }

        public override int GetHashCode()
        {
            // Hashes the same single field that Equals compares, so equal references hash alike.
            return this.HardwareDeviceId.GetHashCode() * 397;
        }

    }
}

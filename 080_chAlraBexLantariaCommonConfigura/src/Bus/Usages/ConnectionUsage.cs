using ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Localization.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace ch.AlraBex.Lantaria.Common.Configuration.Bus.Usages
{
    /// <summary>
    /// A link between two devices over the system bus. Equality and hashing use only the two
    /// connections and the shared flag, so two instances with different Ids can be equal.
    /// </summary>
    public class ConnectionUsage : IIdentifiableDefinedObject, IEquatable<ConnectionUsage>
    {
        /// <summary>
        /// Loading goes through the Guid constructor, so a restored instance keeps its stored Id.
        /// SystemBusLineUsage is not part of this definition and is not restored.
        /// </summary>
        public static readonly PersistedElementDefinition<ConnectionUsage> PersistanceDefinition
            = new PersistedElementDefinition<ConnectionUsage>(
                              "ConnectionUsage",
                              new IPropertyDefinition<ConnectionUsage>[]
                              {
                               new ObjectDefinition<ConnectionUsage, DeviceConnection>("ConnectionA", n => n.ConnectionA, (n, v) => n.ConnectionA = v, true),
                               new ObjectDefinition<ConnectionUsage, DeviceConnection>("ConnectionB", n => n.ConnectionB, (n, v) => n.ConnectionB = v, true),
                               new ObjectDefinition<ConnectionUsage, bool>("SharedConnection", n => n.SharedConnection, (n, v) => n.SharedConnection = v, true)
                              },
                              id => new ConnectionUsage(id)
                           );

        public IElementDefinition ElementDefinition => PersistanceDefinition;

        public Guid Id { get; private set; }

        public DeviceConnection ConnectionA { get; private set; }

        public DeviceConnection ConnectionB { get; private set; }

        public bool SharedConnection { get; private set; }

        /// <summary>
        /// Gets the type of the connection derived from the connection of DeviceA
        /// </summary>
        public ConnectionType ConnectionType => ConnectionA.Connection.ConnectionType;

        /// <summary>
        /// Always two entries in a fixed order: A first, then B.
        /// </summary>
        public IEnumerable<DeviceConnection> Connections
        {
            get
            {
                return new[] {ConnectionA, ConnectionB };
            }
        }

        /// <summary>
        /// Textual presentation of the the used connector(s).
        /// Multiple lines are separated by the localized "and"
        /// </summary>
        public string ConnectionText => string.Join(" " + Base.And + " ", GetUsedLines().Select(c => c.LineNumber));

        /// <summary>
        /// Gets the system bus line usage this connection has.
        /// </summary>
        public SystemBusLineUsage SystemBusLineUsage { get; set; }

        /// <summary>
        /// Creates a new ConnectionUsage instance. The newly created instance will get a new unique identifier <see cref="Id"/>.
        /// </summary>
        /// <param name="connectionA">The connection to use with device A.</param>
        /// <param name="connectionB">The connection to use with device B.</param>
        /// <param name="sharedConnection">if set to <c>true</c> the connection is shared between the two devices.</param>
        public ConnectionUsage(DeviceConnection connectionA, DeviceConnection connectionB, bool sharedConnection)
        {
            Id = Guid.NewGuid();
            ConnectionA = connectionA;
            ConnectionB = connectionB;
            SharedConnection = sharedConnection;
        }

        /// <summary>
        /// Used only by the persistence factory, which sets the remaining properties afterwards.
        /// </summary>
        private ConnectionUsage(Guid id)
        {
            Id = id;
        }

        private ConnectionUsage()
        {
        }

        #region IEquatable members

        public bool Equals(ConnectionUsage other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Id and SystemBusLineUsage are left out on purpose, to match GetHashCode.
            return Equals(ConnectionA, other.ConnectionA)
                && Equals(ConnectionB, other.ConnectionB)
                && SharedConnection == other.SharedConnection;
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // The exact type must match, so a derived type never equals a base instance.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((ConnectionUsage)obj);
        }

        public override int GetHashCode()
        {
            // Multiplying by 397 may overflow, and unchecked lets it wrap instead of throwing.
            // Null connections add 0.
            unchecked
            {
                int hashCode = (ConnectionA != null ? ConnectionA.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (ConnectionB != null ? ConnectionB.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ SharedConnection.GetHashCode();

                return hashCode;
            }
        }

        #endregion

        /// <summary>
        /// Gets the used lines. Note: This method returns the lines of the connection used by device A, 
        /// but it must be guaranteed that the lines used by device B are equal.
        /// </summary>
        public IEnumerable<SystemBusLineDescriptor> GetUsedLines()
        {
            return ConnectionA.GetUsedLines();
        }

        /// <summary>
        /// Return a literal presentation
        /// </summary>
        public override string ToString()
        {
            // "*" marks a shared link. The device names use null-conditional access and print as
            // empty when missing.
            return
                $"{ConnectionType}: {(SharedConnection ? "*" : "")}, {string.Join(",", GetUsedLines())}, {ConnectionA?.DeviceInputOutputIdentifier?.Device?.Name}, {ConnectionB?.DeviceInputOutputIdentifier?.Device?.Name}";
        }

        /// <summary>
        /// Tries to get the connection information for provided <paramref name="device"/>
        /// </summary>
        /// <param name="device">The device to obtain the connection information from.</param>
        /// <param name="connection">The connection information associated with <paramref name="device"/></param>
        /// <returns><c>true</c> if connection information could be obtained <c>false</c> otherwise.</returns>
        public bool TryGetConnectionForDevice(IDevice device, out DeviceConnection connection)
        {
            // If both sides belong to the same device, connection A is returned.
            connection = Connections.FirstOrDefault(c => c.DeviceInputOutputIdentifier.Device.Equals(device));
            return connection != null;
        }

        /// <summary>
        /// Determines whether this Instance and another specified ConnectionUsage object use the same lines.
        /// </summary>
        /// <param name="pdc">The pdc.</param>
        public bool UseSameLinesAs(ConnectionUsage pdc)
        {
            // Compares only the A-side lines of both usages, relying on the rule that B uses the
            // same lines.
            return GetUsedLines().ContentEquals(pdc.GetUsedLines());
        }
    }
}

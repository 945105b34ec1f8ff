/*
 * Pairs a device input/output identifier with the connection used on it, and gives the pair value
 * equality and a persistence definition. The persistence layer can rebuild an instance by creating
 * an empty one through the factory and assigning both properties with the definition's setters.
 * ConnectionUsage compares its two DeviceConnection values with this equality, and reads its used
 * lines through GetUsedLines, which passes the call on to Connection.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Common.Configuration.Bus.Usages
{
    public class DeviceConnection : IDefinedObject, IEquatable<DeviceConnection>
    {
        /// <summary>
        /// Each property entry pairs a getter with a setter that can reach the private setters, so
        /// a loaded instance can be filled in after it is built.
        /// </summary>
        public static readonly PersistedElementDefinition<DeviceConnection> PersistanceDefinition
            = new PersistedElementDefinition<DeviceConnection>(
                "DeviceConnection",
                new IPropertyDefinition<DeviceConnection>[]
                {
                    new ObjectDefinition<DeviceConnection, DeviceInputOutputIdentifier>(
                        "DeviceInputOutputIdentifier",
                        n => n.DeviceInputOutputIdentifier,
                        (n, v) => n.DeviceInputOutputIdentifier = v,
                        true),
                    new ObjectDefinition<DeviceConnection, Connection>(
                        "Connection",
                        n => n.Connection,
                        (n, v) => n.Connection = v,
                        true)
                },
                () => new DeviceConnection()
            );

        public IElementDefinition ElementDefinition => PersistanceDefinition;

        public DeviceInputOutputIdentifier DeviceInputOutputIdentifier { get; private set; }

        public Connection Connection { get; private set; }

        public DeviceConnection(DeviceInputOutputIdentifier deviceInputOutputIdentifier, Connection connection)
        {
            DeviceInputOutputIdentifier = deviceInputOutputIdentifier;
            Connection = connection;
        }

        /// <summary>
        /// Reached only through the factory in PersistanceDefinition, which fills in both
        /// properties afterwards.
        /// </summary>
        private DeviceConnection()
        {
        }

        public override string ToString()
        {
            // Both DeviceInputOutputIdentifier and Connection must be non-null here, or this
            // throws a NullReferenceException.
            return $"{DeviceInputOutputIdentifier.Device}_{Connection.Name}";
        }

        #region IEquatable members

        public bool Equals(DeviceConnection other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Two separate instances with equal identifiers and equal connections count as equal;
            // the static object.Equals also treats two null parts as equal.
            return Equals(DeviceInputOutputIdentifier, other.DeviceInputOutputIdentifier) && Equals(Connection, other.Connection);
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

            // The exact type check means an instance of a derived type never equals an instance of
            // this type.
            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((DeviceConnection)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Null parts count as 0, and unchecked lets the multiplication wrap around. For
                // example, hashes 1 and 2 give 1 * 397 ^ 2 = 399.
                return ((DeviceInputOutputIdentifier != null ? DeviceInputOutputIdentifier.GetHashCode() : 0) * 397) ^ (Connection != null ? Connection.GetHashCode() : 0);
            }
        }

        #endregion

        public IEnumerable<SystemBusLineDescriptor> GetUsedLines()
        {
            // Needs a non-null Connection.
            return Connection.GetUsedLines();
        }
    }
}

/*
 * Describes one connection made over a system bus: a connection type, the bus descriptor and the
 * jumper configurations whose lines it occupies. The static persistence definition exposes these
 * three properties for loading and saving. It builds instances through the private constructor, so
 * loaded jumper configurations are added to an empty list. Name builds a display text from the bus
 * name and the line numbers. GetUsedLines resolves each jumper to a line of the bus. Equality
 * compares type, bus and jumper contents, while the hash uses only type and bus.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using ch.AlraBex.Lantaria.Localization;
    using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
    using ch.AlraBex.Lantaria.Persistance.Definitions;

    using Localizer = ch.AlraBex.Lantaria.Localization.Packages.Vm600.Bus;

    public class Connection
        : IDefinedObject, IEquatable<Connection>
    {
        public static readonly PersistedElementDefinition<Connection> PersistanceDefinition =
            new PersistedElementDefinition<Connection>(
                nameof(Connection),
                new IPropertyDefinition<Connection>[]
                {
                    new CollectionDefinition<Connection, JumperConfiguration>(
                        nameof(JumperConfigurations),
                        n => n.JumperConfigurations,
                        (n, v) => n.JumperConfigurations.Add(v),
                        (n, v) => n.JumperConfigurations.Remove(v),
                        true),
                    new ObjectDefinition<Connection, ConnectionType>(
                        nameof(ConnectionType),
                        n => n.ConnectionType,
                        (n, v) => n.ConnectionType = v,
                        true),
                    new ObjectDefinition<Connection, SystemBusDescriptor>(
                        nameof(BusDescriptor),
                        n => n.BusDescriptor,
                        (n, v) => n.BusDescriptor = v,
                        true),
                },
                () => new Connection());

        public IElementDefinition ElementDefinition => PersistanceDefinition;

        public IList<JumperConfiguration> JumperConfigurations { get; private set; }

        public ConnectionType ConnectionType { get; private set; }

        public SystemBusDescriptor BusDescriptor { get; private set; }

        public string Name
        {
            get
            {
                // Picks the plural label when more than one jumper configuration is present; with
                // zero or one configuration the singular label is used.
                var lineString = this.JumperConfigurations.Count > 1 ? Localizer.Lines : Localizer.Line;
                return $"{this.BusDescriptor.Name} {lineString} {string.Join($" {Localization.Common.Base.And} " , this.JumperConfigurations.Select(jc => jc.LineNumber))}";
            }
        }

        public Connection(ConnectionType connectionType, SystemBusDescriptor busDescriptor, IList<JumperConfiguration> jumperConfigurations)
        {
            this.ConnectionType = connectionType;
            this.BusDescriptor = busDescriptor;
            // The list is stored by reference, so later changes to the caller's list also show in
            // this connection.
            this.JumperConfigurations = jumperConfigurations;
        }

        private Connection()
        {
            // Persistence creates instances through this constructor and then adds each loaded
            // jumper configuration, so the list must already exist here.
            this.JumperConfigurations = new List<JumperConfiguration>();
        }

        public IEnumerable<SystemBusLineDescriptor> GetUsedLines()
        {
            // Returns null when JumperConfigurations is null. Otherwise it returns a lazy sequence
            // that looks up each jumper's line on the current BusDescriptor only when enumerated.
            return this.JumperConfigurations?.Select(c => c.GetLine(this.BusDescriptor));
        }

        public bool Equals(Connection other)
        {
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            return this.ConnectionType == other.ConnectionType && Equals(this.BusDescriptor, other.BusDescriptor)
                   && this.JumperConfigurations.ContentEquals(other.JumperConfigurations);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            return this.Equals((Connection)obj);
        }

        public override int GetHashCode()
        {
            // JumperConfigurations are left out of the hash. Equals compares them as well, so
            // connections that are equal still get the same hash. Multiplying by 397 spreads the
            // type value before it is mixed with the bus hash.
            return ((int)this.ConnectionType * 397) ^ (this.BusDescriptor != null ? this.BusDescriptor.GetHashCode() : 0);
        }
    }
}

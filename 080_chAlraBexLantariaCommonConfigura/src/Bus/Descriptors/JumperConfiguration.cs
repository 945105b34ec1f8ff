/*
 * Describes one possible setting of a jumper: either no jumper at all, or a bus line number paired
 * with the connection types and bus type it serves. Each constructor chains to the Id-only one,
 * which registers the instance and starts with an empty connection type list. The other two
 * constructors then overwrite the line, connection types and bus type. Jumper sets the
 * back-reference after construction. GetLine resolves the stored line number against a bus
 * descriptor's line list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;

namespace ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors
{
    public class JumperConfiguration : IEquatable<JumperConfiguration>, IUniqueItem
    {
        public Guid Id { get; }
        public Jumper Jumper { get; set; }

        /// <summary>
        /// A configuration built with the Id-only constructor has no line number, so it reports no
        /// jumper. Its BusType also stays at the enum default.
        /// </summary>
        public bool IsJumperPresent => this.LineNumber != null;

        public int? LineNumber { get; }
        public IEnumerable<ConnectionType> ConnectionTypes { get; }
        public BusType BusType { get; }

        //No jumper
        public JumperConfiguration(Guid id)
        {
            this.Id = id;
            this.ConnectionTypes = Enumerable.Empty<ConnectionType>();

            UniqueItemStore.Instance.Register(this);
        }

        //One line connected to one connection type
        public JumperConfiguration(
            Guid id,
            int lineNumber,
            ConnectionType connectionType,
            BusType busType)
            : this(id)
        {
            this.LineNumber = lineNumber;
            this.ConnectionTypes = new[] { connectionType };
            this.BusType = busType;
        }

        //One line connected to many connection types
        public JumperConfiguration(
            Guid id,
            int lineNumber,
            IEnumerable<ConnectionType> connectionTypes,
            BusType busType)
            : this(id)
        {
            this.LineNumber = lineNumber;
            this.ConnectionTypes = connectionTypes;
            this.BusType = busType;
        }

        public override string ToString()
        {
            // For a configuration with no jumper, the line number and connection types come out as
            // empty text.
            return $"Line {this.LineNumber}; Configured for connections {string.Join(" and ", this.ConnectionTypes)}; {this.BusType}";
        }

        /// <summary>
        /// The localized format string receives the bus type's display name as its first argument
        /// and the line number as its second.
        /// </summary>
        public string GetTextVersion()
            => string.Format(
                SystemBus.JumperConfigurationTextVersion,
                this.BusType.ConvertEnumValueToDisplayName(),
                this.LineNumber);

        /// <summary>
        /// ElementAt picks a position in the Lines list, not a line with a matching LineNumber.
        /// This relies on the lines having been added in order 0, 1, 2 and so on: LineNumber 2
        /// returns the third element added. A number past the end of the list throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public SystemBusLineDescriptor GetLine(SystemBusDescriptor busDescriptor)
        {
            if (!this.LineNumber.HasValue)
                return null;

            return busDescriptor.Lines.ElementAt(this.LineNumber.Value);
        }

        public bool Equals(JumperConfiguration other)
        {
            if (other == null)
                return false;

            if (this == other)
                return true;

            return this.Id.Equals(other.Id);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            if (obj.GetType() != GetType())
                return false;

            return Equals((JumperConfiguration)obj);
        }

        public override int GetHashCode()
        {
            return this.Id.GetHashCode();
        }
    }
}

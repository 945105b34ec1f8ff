/*
 * Describes one numbered line of a system bus, with equality and hashing based on its Id. The
 * constructor registers the line in the shared UniqueItemStore. SystemBusDescriptor.AddLine fills
 * in the parent bus reference afterwards.
 */
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors
{
    public class SystemBusLineDescriptor : IEquatable<SystemBusLineDescriptor>, IUniqueItem
    {
        public Guid Id { get; }
        /// <summary>
        ///     The zero based number of the line, relative to the bus system.
        /// </summary>
        public int LineNumber { get; }
        /// <summary>
        /// This stays null until SystemBusDescriptor.AddLine is called with this line.
        /// </summary>
        public SystemBusDescriptor BusDescriptor { get; set; }

        public SystemBusLineDescriptor(Guid id, int lineNumber)
        {
            this.Id = id;
            this.LineNumber = lineNumber;
            UniqueItemStore.Instance.Register(this);
        }

        public override string ToString()
        {
            // This throws NullReferenceException for a line that has not yet been added to a bus.
            return $"Line {this.LineNumber} of '{this.BusDescriptor.Name}'";
        }

        public bool Equals(SystemBusLineDescriptor other)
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

            return Equals((SystemBusLineDescriptor)obj);
        }

        public override int GetHashCode()
        {
            return this.Id.GetHashCode();
        }
    }
}

/*
 * Describes one bus of a system: its name, its bus type, the slot indexes it reaches and its
 * lines. Lines must go through AddLine, which rejects a duplicate line number and sets the line's
 * back-reference. The constructor registers the descriptor before adding any lines passed in.
 * SystemDescriptor sets the parent reference when the bus is added to it. Equality and hashing use
 * the Id only.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors
{
    public class SystemBusDescriptor : IEquatable<SystemBusDescriptor>, IUniqueItem
    {
        public Guid Id { get; }
        public string Name { get; }
        public BusType BusType { get; }
        public List<SystemBusLineDescriptor> Lines { get; } = new();
        public IList<int> ConnectedSlotIndexes { get; set; }
        public SystemDescriptor SystemDescriptor { get; set; }

        public SystemBusDescriptor(Guid id, string name, BusType busType, IList<int> connectedSlotIndexes, IList<SystemBusLineDescriptor> lines = null)
        {
            this.Id = id;
            this.Name = name;
            this.BusType = busType;
            this.ConnectedSlotIndexes = connectedSlotIndexes;
            UniqueItemStore.Instance.Register(this);

            if (lines != null)
            {
                foreach (var line in lines)
                {
                    this.AddLine(line);
                }
            }
        }

        public override string ToString()
        {
            // For example, connected slots 1 and 2 are written as "1 2".
            return $"Bus of System {this.Name}; Type: {this.BusType}; Connected Slots: {string.Join(" ", this.ConnectedSlotIndexes)}";
        }

        public void AddLine(SystemBusLineDescriptor line)
        {
            // This check compares line numbers only. Adding the same line object twice is rejected
            // in the same way as two different lines with the same number.
            if (this.Lines.Any(l => l.LineNumber == line.LineNumber))
                throw new InvalidOperationException("Cannot add the lines as its duplicates");

            this.Lines.Add(line);
            line.BusDescriptor = this;
        }

        public bool Equals(SystemBusDescriptor other)
        {
            // When other is null, other?.Id is null and Guid.Equals returns false for it.
            return this.Id.Equals(other?.Id);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            if (obj.GetType() != GetType())
                return false;

            return Equals((SystemBusDescriptor)obj);
        }

        public override int GetHashCode()
        {
            return this.Id.GetHashCode();
        }
    }
}

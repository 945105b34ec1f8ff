/*
 * Describes a system as a slot count plus the buses that connect its slots. Buses are added
 * through AddBus, which rejects overlaps and sets each bus's parent reference. TryGetBus finds the
 * bus of a given type that reaches a given slot. The constructor registers the descriptor before
 * adding any buses passed in. Equality and hashing use the Id only.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors
{
    public class SystemDescriptor : IEquatable<SystemDescriptor>, IUniqueItem
    {
        public Guid Id { get; }
        public int SlotCount { get; }
        public List<SystemBusDescriptor> Bus { get; } = new();

        public SystemDescriptor(
            Guid id,
            int slotCount,
            IList<SystemBusDescriptor> systemBusDescriptors = null)
        {
            this.Id = id;
            this.SlotCount = slotCount;
            UniqueItemStore.Instance.Register(this);

            if (systemBusDescriptors != null)
            {
                foreach (var busDescriptor in systemBusDescriptors)
                {
                    this.AddBus(busDescriptor);
                }
            }
        }

        public bool Equals(SystemDescriptor other)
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

            return Equals((SystemDescriptor)obj);
        }

        public override int GetHashCode()
        {
            return this.Id.GetHashCode();
        }

        public void AddBus(SystemBusDescriptor systemBusDescriptor)
        {
            // A bus is rejected only if an existing bus has the same type and shares at least one
            // slot. With an existing bus of type X on slots [0,1], adding type X on [1,2] throws,
            // while type X on [2,3] or a different type on [0,1] is accepted. This keeps at most
            // one bus per type and slot.
            if (this.Bus.Any(b => b.BusType == systemBusDescriptor.BusType && b.ConnectedSlotIndexes.Any(i => systemBusDescriptor.ConnectedSlotIndexes.Contains(i))))
            {
                throw new InvalidOperationException("Cannot add the BusDescriptor as one already exists with the same Type and same ConnectedSlotIndexes");
            }

            this.Bus.Add(systemBusDescriptor);
            systemBusDescriptor.SystemDescriptor = this;
        }

        public bool TryGetBus(BusType busType, int slotIndex, out SystemBusDescriptor systemBusDescriptor)
        {
            systemBusDescriptor = null;

            // With SlotCount 4, slot index 4 or higher returns false right away. A negative index
            // passes this check, and it is found only if some bus lists it.
            if (slotIndex > this.SlotCount - 1)
                return false;

            // Because AddBus allows at most one bus per type and slot, FirstOrDefault finds either
            // that bus or nothing.
            systemBusDescriptor = this.Bus.FirstOrDefault(b => b.BusType == busType && b.ConnectedSlotIndexes.Contains(slotIndex));

            return systemBusDescriptor != null;
        }
    }
}

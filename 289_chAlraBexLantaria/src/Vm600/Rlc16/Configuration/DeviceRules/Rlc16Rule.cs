/*
 * Decides which rack slots an RLC16 device may be placed in. A slot is allowed only if it belongs
 * to a Vm600Rack and its index is in the rack type's usable slot numbers. Slots listed for that
 * rack type in a static exclusion table are then removed from that set. Rack types without an
 * entry in the table lose no slots.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Vm600;
using ch.AlraBex.Lantaria.Configuration.Utils.DeviceRule;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using Vm600Rack = ch.AlraBex.Lantaria.Vm600.Configuration.Vm600Rack;

namespace ch.AlraBex.Lantaria.Vm600.Rlc16.Configuration.DeviceRules
{
    // ReSharper disable once UnusedMember.Global
    // ReSharper disable once ClassNeverInstantiated.Global
    internal class Rlc16Rule : DeviceRule
    {
        protected Rlc16Rule(
            ConfigurationNodeType device)
            : base(device)
        {
        }

        public override bool IsTargetAllowed(Common.Configuration.Slots.ISlot slot)
        {
            // A null slot, a missing collection or owner, or an owner that is not a Vm600Rack all
            // give false.
            if (slot?.OwningCollection?.Owner is not Vm600Rack parentRack)
            {
                return false;
            }
            
            // Example: on a NoDoor22 rack, indices 0, 19 and 20 are removed from the usable set,
            // so a slot with Index 19 is rejected.
            var allowedSlotsOnTargetRackType = parentRack.RackType.GetUsableSlotNumbers().Except(GetUnusableSlotNumbers(parentRack.RackType));

            return allowedSlotsOnTargetRackType.Contains(slot.Index);
        }

        private IEnumerable<int> GetUnusableSlotNumbers(Common.Configuration.Vm600.Vm600RackType rackType)
        {
            // If a rack type has no entry in the table, an empty sequence is returned, so the
            // rack's usable slots are used unchanged.
            return _unusableSlotNumbersForRackTypes.TryGetValue(rackType, out var unusableSlotNumbers) ? unusableSlotNumbers : Enumerable.Empty<int>();
        }

        /// <summary>
        /// A static table shared by every rule instance, mapping a rack type to the slot indices
        /// this device may not use.
        /// </summary>
        private static readonly Dictionary<Common.Configuration.Vm600.Vm600RackType, int[]> _unusableSlotNumbersForRackTypes = new Dictionary<Common.Configuration.Vm600.Vm600RackType, int[]>
        {
            { Common.Configuration.Vm600.Vm600RackType.Door24Slots, new[] { 1 }},
            { Common.Configuration.Vm600.Vm600RackType.NoDoor22 , new [] { 0, 19, 20 }}
        };
    }
}

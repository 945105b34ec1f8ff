/*
 * Decides whether an Mpc4g2 SIL device node may sit in a slot. IsTargetAllowed accepts the slot
 * only if it belongs to a Vm600Rack and its index is among the rack type's usable slot numbers,
 * after removing that rack type's entries in the exclusion table.
 */
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Configuration.Vm600;
using ch.AlraBex.Lantaria.Configuration.Utils.DeviceRule;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using Vm600Rack = ch.AlraBex.Lantaria.Vm600.Configuration.Vm600Rack;


namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DeviceRules
{
    internal class Mpc4g2SilRule : DeviceRule
    {
        public Mpc4g2SilRule()
            : base(Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2SilDevice)
        {
        }

        public override bool IsTargetAllowed(ISlot slot)
        {
            // If any link in this chain is null, or the owner is not a Vm600Rack, rack is null and
            // the slot is rejected.
            var rack = slot?.OwningCollection?.Owner as Vm600Rack;

            if (rack is null)
            {
                return false;
            }

            var usableSlotNumbers = rack.RackType.GetUsableSlotNumbers();
            // Example: in a Vm601 rack, index 2 is removed by the exclusion table. Index 3 passes
            // only if GetUsableSlotNumbers lists it.
            return usableSlotNumbers.Except(GetUnusableSlotNumbers(rack.RackType)).Contains(slot.Index);
        }

        private IEnumerable<int> GetUnusableSlotNumbers(Vm600RackType rackType)
        {
            if (!_unusableSlotNumbersForRackTypes.TryGetValue(rackType, out var delegatingSlotNumbers))
            {
                return Enumerable.Empty<int>();
            }

            return delegatingSlotNumbers;
        }

        /// <summary>
        /// Rack types with no entry here exclude nothing, so only the rack type's own usable list
        /// applies.
        /// </summary>
        private readonly Dictionary<Vm600RackType, int[]> _unusableSlotNumbersForRackTypes = new() { { Vm600RackType.Vm603, new[] { 0 } }, { Vm600RackType.Vm601, new[] { 0, 1, 2, 15, 16, 17, 18, 19, 20 } } };
    }
}

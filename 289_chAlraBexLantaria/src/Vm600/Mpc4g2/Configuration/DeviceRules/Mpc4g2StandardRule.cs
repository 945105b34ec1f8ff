/*
 * Decides whether an Mpc4g2 standard device node may sit in a slot. The slot must belong to a
 * Vm600Rack, and its index must be among the rack type's usable slot numbers once the
 * per-rack-type exclusions below are removed.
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
    internal class Mpc4g2StandardRule : DeviceRule
    {
        public Mpc4g2StandardRule()
            : base(Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2StandardDevice)
        {
        }

        public override bool IsTargetAllowed(ISlot slot)
        {
            // A slot outside any collection, a collection with no owner, or an owner of another
            // type all leave rack null, and the slot is refused.
            var rack = slot?.OwningCollection?.Owner as Vm600Rack;

            if (rack is null)
            {
                return false;
            }

            var usableSlotNumbers = rack.RackType.GetUsableSlotNumbers();
            // Example: in a Vm603 rack, index 0 is always refused. Any other index is allowed only
            // if the rack type reports it as usable.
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
        /// A missing key yields an empty exclusion set rather than an error, so rack types not
        /// listed here use their full usable list.
        /// </summary>
        private readonly Dictionary<Vm600RackType, int[]> _unusableSlotNumbersForRackTypes = new() { { Vm600RackType.Vm603, new[] { 0 } }, { Vm600RackType.Vm601, new[] { 0, 1, 2, 15, 16, 17, 18, 19, 20 } } };
    }
}

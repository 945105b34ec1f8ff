/*
 * Checks that a VM600 card's integer slot property holds one of the slot numbers the card reports
 * as usable. The helper also reports the rack type, falling back to System when the card has no
 * rack.
 */
using System;
using System.Linq;
using System.Reflection;
using ch.AlraBex.Lantaria.Common.Configuration.Vm600;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes
{
    public class Vm600SlotNumberValidator: Validator
    {
        public override bool IsValid(IConfigurationNode configurationNode, PropertyInfo property)
        {
            var configuration = GetUsableSlotNumbers(configurationNode, out Vm600RackType _);

            // The property value is unboxed to int, so this validator only suits int-typed
            // properties.
            return configuration.Contains((int)property.GetValue(configurationNode, null));
        }

        internal static int[] GetUsableSlotNumbers(IConfigurationNode configurationNode, out Vm600RackType rackType)
        {
            // The hard cast means the node must be a Vm600RackCompatibleCard; any other node type
            // throws InvalidCastException here.
            var card = (Vm600RackCompatibleCard)configurationNode;
            rackType = card.Rack != null ? card.Rack.RackType : Vm600RackType.System;
            return card.GetUsableSlotNumbers();
        }
    }
}

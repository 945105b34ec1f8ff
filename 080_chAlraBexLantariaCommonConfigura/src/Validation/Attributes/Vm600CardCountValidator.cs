/*
 * Checks a Vm600Rack node: the number of its cards with IsActive set must not exceed the number of
 * usable slot numbers of its rack type.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes
{
    using System;
    using System.Reflection;
    using System.Linq;

    using ch.AlraBex.Lantaria.Common.Configuration.Vm600;

    public class Vm600CardCountValidator : Validator
    {
        #region Public Methods and Operators

        public override bool IsValid(IConfigurationNode configurationNode, PropertyInfo property)
        {
            Vm600RackType rackType;
            var rackSlots = Vm600CardCountValidator.GetUsableSlotNumbers(configurationNode, out rackType);
            // The node must be a Vm600Rack, or the cast throws. Three active cards against four
            // usable slots passes; five does not.
            return ((Vm600Rack)configurationNode).Cards.Count(c => c.IsActive) <= rackSlots.Length;
        }

        #endregion

        /// <summary>
        /// Also returns the rack type through the out parameter, so the attribute can use it in the
        /// message.
        /// </summary>
        internal static int[] GetUsableSlotNumbers(IConfigurationNode configurationNode, out Vm600RackType rackType)
        {
            rackType = ((Vm600Rack)configurationNode).RackType;
            return rackType.GetUsableSlotNumbers();
        }
    }
}

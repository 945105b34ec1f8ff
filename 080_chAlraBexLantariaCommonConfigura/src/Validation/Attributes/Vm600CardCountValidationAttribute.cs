/*
 * Flags a rack holding more active cards than its rack type has usable slots, at ActivationError
 * level and with a fixed message id. The message adds the usable slot count and the localized rack
 * type.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes
{
    using System.Collections.Generic;
    using System.Reflection;

    using ch.AlraBex.Lantaria.Common.Configuration.Vm600;

    public class Vm600CardCountValidationAttribute : ValidationAttribute
    {
        #region Constructors and Destructors

        public Vm600CardCountValidationAttribute()
            : base("6B9E754F-E247-4764-9C1C-C40DFFFD202D", ValidationResultLevel.ActivationError)
        {
        }

        #endregion Constructors and Destructors

        #region Public Methods and Operators

        public override Validator GetValidator()
        {
            return new Vm600CardCountValidator();
        }

        #endregion Public Methods and Operators

        #region Methods

        /// <summary>
        /// Uses the same slot lookup as the validator, so the message shows the count the check
        /// compared against.
        /// </summary>
        protected override IEnumerable<object> GetSpecificMessageArguments(IConfigurationNode configurationNode, PropertyInfo property)
        {
            Vm600RackType rackType;
            var rackSlots = Vm600CardCountValidator.GetUsableSlotNumbers(configurationNode, out rackType);
            return new object[] { rackSlots.Length, rackType.ToLocalizedString() };
        }

        #endregion Methods
    }
}

/*
 * Attribute for a Vm600 slot number check at ActivationError level with a fixed message id. It
 * creates a Vm600SlotNumberValidator, and its message names the rack type and lists the usable
 * slot numbers.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    using ch.AlraBex.Lantaria.Common.Configuration.Vm600;

    using Lantaria.Localization;

    public class Vm600SlotNumberValidationAttribute : ValidationAttribute
    {
        #region Constructors and Destructors

        public Vm600SlotNumberValidationAttribute()
            : base("7C92AF80-15A3-44EC-819E-13D53A86F889", ValidationResultLevel.ActivationError)
        {
        }

        #endregion Constructors and Destructors

        #region Public Methods and Operators

        public override Validator GetValidator()
        {
            return new Vm600SlotNumberValidator();
        }

        #endregion Public Methods and Operators

        #region Methods

        protected override IEnumerable<object> GetSpecificMessageArguments(IConfigurationNode configurationNode, PropertyInfo property)
        {
            Vm600RackType rackType;
            var usableSlotNumbers = Vm600SlotNumberValidator.GetUsableSlotNumbers(configurationNode, out rackType);
            // Each slot number becomes a string, and the strings are joined by JoinWithOr with a
            // blank character as the separator argument.
            return new object[] { rackType.ToLocalizedString(), usableSlotNumbers.Select(i => i.ToString()).ToArray().JoinWithOr(CultureInfoExtensions.BlankChar.ToString()) };
        }

        #endregion Methods
    }
}

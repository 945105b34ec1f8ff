using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using System;
using System.Linq;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi.Validation
{
    /// <summary>A validator which checks for wrong PROFIBUS slot length value configuration.</summary>
    class ProfibusSlotLengthValidator : ConfigurationValidatorBase<DmsXmsiProfibusSlot, int>
    {
        /// <summary>
        /// A message which indicates that the slot length value is not supported.
        /// </summary>
        public override Guid DefaultResultMessageId
        {
            get { return DmsValidationResultMessageProvider.SlotLengthValue; }
        }

        /// <summary>
        ///  Checks if the slot length of the given slot is one of the supported values.
        /// </summary>
        /// <param name="validable">The validable entity in which the slot length to validate is contained.</param>
        /// <param name="propertyGetter">The function that will be used to retrieve the slot length to validate.</param>
        /// <param name="validationSession">The validation session to use, if applicable.</param>
        /// <returns>
        ///  Returns true if the current slot lenght value is supported.</returns>
        public override bool IsValid(DmsXmsiProfibusSlot validable, Func<DmsXmsiProfibusSlot, int> propertyGetter, IConfigurationValidationSession validationSession)
        {
            if (propertyGetter == null)
            {
                throw new ArgumentNullException(nameof(propertyGetter));
            }

            // Only the listed lengths pass: for example 5 or 10 fail even though they fall inside
            // the range, and 0 or anything above 64 fails.
            return _validLengths.Contains(propertyGetter(validable));
        }

        /// <summary>
        /// Array of all valid lengths that can be used in a Profibus slot.
        /// </summary>
        private static readonly int[] _validLengths = new int[] { 1, 2, 3, 4, 8, 12, 16, 20, 24, 32, 40, 48, 56, 64 };
    }
}

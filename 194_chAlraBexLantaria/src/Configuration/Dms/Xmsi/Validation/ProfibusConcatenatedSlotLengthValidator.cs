/*
 * Adds up the bytes a PROFIBUS port's slots take and accepts the port only if the total is at most
 * 244. Word slots count two bytes per unit of SlotLength and byte slots count one. A ProfiSafe
 * slot always counts 16 bytes, whatever its format or length.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi.Validation
{
    /// <summary>A validator which checks the lengths concatenaded before register mapping.</summary>
    class ProfibusConcatenatedSlotLengthValidator : ConfigurationValidatorBase<DmsXmsiProfibusPort, IEnumerable<DmsXmsiProfibusSlot>>
    {
        /// <summary>Maximum size in bytes that all the slots can have.</summary>
        private const int MAX_SIZE_BYTES = 244;

        /// <summary>The length occupied by a <see cref="DmsXmsiProfibusSlot"/> if configured for ProfiSafe.</summary>
        private const int PROFISAFE_SIZE_BYTES = 16;

        public override bool IsValid(DmsXmsiProfibusPort validable, Func<DmsXmsiProfibusPort, IEnumerable<DmsXmsiProfibusSlot>> propertyGetter, IConfigurationValidationSession validationSession)
        {
            if (propertyGetter == null)
            {
                throw new ArgumentNullException(nameof(propertyGetter));
            }

            var wordSlotBytes  = propertyGetter(validable).Where(x => x.SlotFormat == XmsiProfibusSlotFormat.Word && !x.IsProfiSafe).Sum(s => s.SlotLength) * 2;
            var byteSlotBytes = propertyGetter(validable).Where(x => x.SlotFormat == XmsiProfibusSlotFormat.Byte && !x.IsProfiSafe).Sum(s => s.SlotLength);
            // ProfiSafe slots are left out of the two sums above, so each one is counted only
            // here, once.
            var profiSafeSlotBytes = propertyGetter(validable).Count(x => x.IsProfiSafe) * PROFISAFE_SIZE_BYTES;
            // Example: a word slot of length 8 gives 16 bytes, a byte slot of length 20 gives 20,
            // and two ProfiSafe slots give 32, so the total is 68 and the port is valid. No slots
            // gives 0, which also passes.
            var length = wordSlotBytes + byteSlotBytes + profiSafeSlotBytes;
            return length <= MAX_SIZE_BYTES;
        }
    }
}

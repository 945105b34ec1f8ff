/*
 * Adds up the bytes taken by a PROFINET port's slots that are not system-defined and accepts the
 * port if the total is at most 1424. Word slots count two bytes per unit of SlotLength and byte
 * slots count one. Unlike the PROFIBUS check, there is no fixed ProfiSafe size here.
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
    class ProfinetConcatenatedSlotLengthValidator : ConfigurationValidatorBase<DmsXmsiProfinetPort, IEnumerable<DmsXmsiProfinetSlot>>
    {
        /// <summary>Maximum size in bytes that all the slots can have.</summary>
        private const int MAX_SIZE_BYTES = 1424;

        public override bool IsValid(DmsXmsiProfinetPort validable, Func<DmsXmsiProfinetPort, IEnumerable<DmsXmsiProfinetSlot>> propertyGetter, IConfigurationValidationSession validationSession)
        {
            if (propertyGetter == null)
            {
                throw new ArgumentNullException(nameof(propertyGetter));
            }

            // System-defined slots are excluded from both sums, so they never count toward the
            // limit.
            var wordSlotBytes = propertyGetter(validable).Where(x => x.SlotFormat == XmsiProfinetSlotFormat.Word && x.IsSystemDefined == false).Sum(s => s.SlotLength) * 2;
            var byteSlotBytes = propertyGetter(validable).Where(x => x.SlotFormat == XmsiProfinetSlotFormat.Byte && x.IsSystemDefined == false).Sum(s => s.SlotLength);
            var length = wordSlotBytes + byteSlotBytes;
            // Example: word slots with a total length of 700 give 1400 bytes, and byte slots of 30
            // bring it to 1430, which fails. An empty slot list gives 0 and passes.
            return length <= MAX_SIZE_BYTES;
        }
    }
}

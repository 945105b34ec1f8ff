using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi.Validation
{
	/// <summary>
	/// Validates whether the Xmsi PROFIBUS slots occupy an appropriate size.
	/// </summary>
	[Localizable(false)]
	class ConcatenatedSlotLengthValidator : ConfigurationValidatorBase<DmsXmsiProfibusPort, IEnumerable<DmsXmsiProfibusSlot>>
	{
		/// <summary>
		/// Upper limit for the combined byte size of all slots on one port. A total of exactly 244
		/// is still valid.
		/// </summary>
		private const Int32 MAX_SIZE_BYTES = 244;
		/// <summary>
		/// A ProfiSafe slot counts as this fixed size whatever its SlotLength or SlotFormat. For
		/// example, 10 Words, 20 Bytes and 2 ProfiSafe slots give 20 + 20 + 32 = 72.
		/// </summary>
		private const Int32 PROFISAFE_SIZE_BYTES = 16;

		/// <inheritdoc/>
		public override Boolean IsValid(DmsXmsiProfibusPort validable, Func<DmsXmsiProfibusPort, IEnumerable<DmsXmsiProfibusSlot>> propertyGetter, IConfigurationValidationSession validationSession)
		{
			// The getter is invoked three times, once per slot group. No slots add up to zero,
			// which is valid.
			if (propertyGetter == null)
            {
                throw new ArgumentNullException(nameof(propertyGetter));
            }

			// The length of all chosen Profibus slots added:
			//   - Each 'Word' takes twice the value of it's contained length
			//   - Each 'Byte' takes exactly the value of it's contained length
			//   - Each 'ProfiSafe Slot' takes 16 bytes
			//   - The resulting value must not be greater than 244
			return (propertyGetter.Invoke(validable).Where(x => x.SlotFormat == XmsiProfibusSlotFormat.Word && !x.IsProfiSafe).Sum(s => s.SlotLength) * 2
				  + propertyGetter.Invoke(validable).Where(x => x.SlotFormat == XmsiProfibusSlotFormat.Byte && !x.IsProfiSafe).Sum(s => s.SlotLength)
				  + propertyGetter.Invoke(validable).Count(x => x.IsProfiSafe) * PROFISAFE_SIZE_BYTES
				  ) <= MAX_SIZE_BYTES;
		}
	}
}

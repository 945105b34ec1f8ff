using System;
using System.ComponentModel;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi.Validation
{
	/// <summary>
	/// Validators whether the Xmsi PROFIBUS slot has a valid value set.
	/// </summary>
	[Localizable(false)]
	class SlotLengthValidator : ConfigurationValidatorBase<DmsXmsiProfibusSlot, Int32>
	{
		/// <summary>
		/// Valid values for a slot length of a Profibus Slot.
		/// </summary>
		private static readonly Int32[] m_validLengths = new[] { 1, 2, 3, 4, 8, 12, 16, 20, 24, 32, 40, 48, 56, 64 };

		/// <inheritdoc/>
		public override Guid DefaultResultMessageId
		{
			get 
			{
				return DmsValidationResultMessageProvider.SlotLengthValue;
			}
		}

		/// <inheritdoc/>
		public override bool IsValid(DmsXmsiProfibusSlot validable, Func<DmsXmsiProfibusSlot, Int32> propertyGetter, IConfigurationValidationSession validationSession)
		{
			// A null getter throws rather than reporting an invalid result.
			if (propertyGetter == null)
			{
				throw new ArgumentNullException(nameof(propertyGetter));
			}

			// Only listed lengths pass. For example, 5 and 0 fail, and 12 passes. The check
			// ignores SlotFormat and ProfiSafe.
			return m_validLengths.Contains(propertyGetter.Invoke(validable));
		}
	}
}

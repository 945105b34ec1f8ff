/*
 * Rejects an Xmsi module whose enabled ports include both a Profibus and a Modbus port; disabled
 * ports are filtered out first, so they never cause a conflict. A failed check reports the
 * Profibus/Modbus port conflict message by default.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;

namespace ch.AlraBex.Lantaria.Configuration.Validation
{
	/// <summary>
	/// Validates that there is <b>NO</b> combination of Profibus and Modbus port, created at the same time.
	/// </summary>
	[Localizable(false)]
	internal class XmsiModuleProfibusAndModbusPortsConflictValidator : ConfigurationValidatorBase<DmsXmsiModule, IEnumerable<DmsXmsiPort>>
	{
		/// <inheritdoc/>
		public override Guid DefaultResultMessageId
		{
			get
			{
				return DmsValidationResultMessageProvider.XmsiProfibusModbusPortConflict;
			}
		}

		/// <inheritdoc/>
		public override Boolean IsValid(DmsXmsiModule validable, Func<DmsXmsiModule, IEnumerable<DmsXmsiPort>> propertyGetter, IConfigurationValidationSession validationSession)
		{
			IEnumerable<DmsXmsiPort> modulePorts = propertyGetter.Invoke(validable).Where(x => !x.IsDisabled);

			// For example, one enabled Profibus port plus one disabled Modbus port passes, and an
			// empty port list also passes.
			return !(modulePorts.OfType<DmsXmsiProfibusPort>().Any() && modulePorts.OfType<DmsXmsiModbusPort>().Any());
		}
	}
}

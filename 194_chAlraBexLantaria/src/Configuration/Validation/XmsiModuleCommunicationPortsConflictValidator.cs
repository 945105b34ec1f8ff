/*
 * Rejects an XMSI module whose enabled ports mix port kinds: any two of Profibus, Modbus and
 * Profinet together make the module invalid.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;

namespace ch.AlraBex.Lantaria.Configuration.Validation
{
    internal class XmsiModuleCommunicationPortsConflictValidator : ConfigurationValidatorBase<DmsXmsiModule, IEnumerable<DmsXmsiPort>>
    {
        public override Guid DefaultResultMessageId => DmsValidationResultMessageProvider.XmsiProfibusModbusPortConflict;

        public override bool IsValid(DmsXmsiModule validable, Func<DmsXmsiModule, IEnumerable<DmsXmsiPort>> propertyGetter,
            IConfigurationValidationSession validationSession)
        {
            // Disabled ports are ignored. The deferred query is enumerated again for each of the
            // three type checks below.
            var enabledPorts = propertyGetter(validable).Where(x=>!x.IsDisabled);
            var hasProfibusPort = enabledPorts.OfType<DmsXmsiProfibusPort>().Any();
            var hasModbusPort = enabledPorts.OfType<DmsXmsiModbusPort>().Any();
            var hasProfinetPort = enabledPorts.OfType<DmsXmsiProfinetPort>().Any();

            // Several ports of one kind are allowed. Example: two Modbus ports pass, while one
            // Profibus and one Profinet port fail. Ports of other types play no part.
            if ((hasProfibusPort && hasModbusPort) || (hasProfinetPort && hasProfibusPort) || (hasProfinetPort && hasModbusPort))
            {
                return false;
            }
            return true;
        }
    }
}

using ch.AlraBex.Lantaria.Configuration.Xmsi;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi.Validation
{
    /// <summary>A validator which checks for duplicate SerialInterfacePortIds of Modbus ports within a module.</summary>
    class XmsiModuleUniqueModbusSerialPortIdsValidator : ConfigurationValidatorBase<DmsXmsiModule, IEnumerable<DmsXmsiModbusPort>>
    {
        /// <inheritdoc/>
        public override Guid DefaultResultMessageId
        {
            get { return DmsValidationResultMessageProvider.XmsiModbusPortSerialInterfacePortIdNotUnique; }
        }

        /// <summary>
        ///  Checks whether the configured Modbus SerialInterfacePortIds of a module are configured unique.
        /// </summary>
        /// <param name="validable">The validable entity in which the registers to validate are contained.</param>
        /// <param name="propertyGetter">The function that will be used to retrieve the Modbus ports (sequence ports) to validate.</param>
        /// <param name="validationSession">The validation session to use, if applicable.</param>
        /// <returns>
        ///  Returns true if the validated ports are configured unique.
        /// </returns>
        public override bool IsValid(DmsXmsiModule validable, Func<DmsXmsiModule, IEnumerable<DmsXmsiModbusPort>> propertyGetter, IConfigurationValidationSession validationSession)
        {
            if (propertyGetter == null)
            {
                throw new ArgumentNullException(nameof(propertyGetter));
            }

            // Disabled ports and ports whose type is not Serial are ignored, so two of them may
            // share an id with each other or with an active serial port.
            IEnumerable<int> serialPortIds = propertyGetter(validable).Where(x => !x.IsDisabled && x.PortType == XmsiPortType.Serial).Select(x => x.SerialInterfacePortId);
            // A duplicate makes the distinct count smaller. The query is enumerated twice, so the
            // getter's sequence must give the same items both times; an empty module passes.
            return serialPortIds.Distinct().Count() == serialPortIds.Count();
        }
    }
}

/*
 * Checks that a register carrying a scalar-component refresh flag points at a scalar component
 * that is also mapped in the package's registers. A match counts if some package register exposes
 * that component directly, or if a register's boolean entity is a validity flag for that
 * component. Registers whose boolean entity is any other kind pass unchecked. When the check
 * fails, IsValid stores the register's address and bit in fields, and GetSpecificMessageArguments
 * later reads those fields to build the message.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi.Validation
{
    /// <summary>Validator for Refresh={scalar_component_ok} of validation registers.</summary>
    class FieldbusRefreshOkRegistersValidator : ConfigurationValidatorBase<IBooleanEntityFieldbusRegister, List<FieldbusRegister>>
    {
        /// <summary>
        /// A message which indicates that the refreshed scalar component is not mapped in the package registers.
        /// </summary>
        public override Guid DefaultResultMessageId
        {
            get { return DmsValidationResultMessageProvider.FieldbusRefreshOkRegisterInvalid; }
        }

        public override bool IsValid(IBooleanEntityFieldbusRegister validable, Func<IBooleanEntityFieldbusRegister, List<FieldbusRegister>> propertyGetter, IConfigurationValidationSession validationSession)
        {
            List<FieldbusRegister> packageRegisters = propertyGetter(validable);
            // Starts as valid, so registers whose entity is not a refresh flag skip the lookup and
            // pass.
            bool isOk = true;
            if (validable.BooleanEntity is DmsScalarComponentRefreshBooleanEntity)
            {
                DmsScalarComponentRefreshBooleanEntity register = (DmsScalarComponentRefreshBooleanEntity)validable.BooleanEntity;
                // First accepted match: a package register that implements
                // IDmsScalarComponentFieldbusRegister and has the same ScalarComponent.
                isOk = packageRegisters.OfType<IDmsScalarComponentFieldbusRegister>().Select(reg => reg.ScalarComponent).Contains(register.ScalarComponent);
                //Corresponding ValidityFlagBooleanEntity is also accepted as refreshable flag
                isOk |= packageRegisters.OfType<IBooleanEntityFieldbusRegister>().Select(r => r.BooleanEntity).OfType<ValidityFlagBooleanEntity>().Select(r => r.ScalarComponent).Contains(register.ScalarComponent);
                // A failing register records its position here. The message arguments are
                // therefore only meaningful after IsValid has returned false on this same
                // instance.
                if (!isOk)
                {
                    m_faultAddress = validable.DestinationAddress;
                    m_faultBit = validable.DestinationBitNumber;
                }
            }
            return isOk;
        }

        protected override IEnumerable<object> GetSpecificMessageArguments(IBooleanEntityFieldbusRegister validable, Func<IBooleanEntityFieldbusRegister, List<FieldbusRegister>> propertyGetter, IConfigurationNode configurationNode, PropertyInfo property, IConfigurationValidationSession validationSession)
        {
            // Returns the fields set by the most recent failing IsValid call, not values read from
            // the validable passed in.
            return new object[] { m_faultAddress, m_faultBit };
        }
        private int m_faultAddress;

        private int m_faultBit;
    }
}

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using System;
using System.Collections.Generic;


namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi.Validation
{
    /// <summary>A validator which checks for wrong fieldbus register address/offset configuration.</summary>
    class FieldbusAddressesUsageValidator : ConfigurationValidatorBase<IConfigurationNode, FieldbusRegister>
    {
        #region constructors

        /// <summary>
        /// Creates a new instance of <see cref="FieldbusAddressesUsageValidator"/> class.
        /// </summary>
        /// <param name="register">The register to check in order to declare the owner as invalid or valid.</param>
        public FieldbusAddressesUsageValidator(FieldbusRegister register)
        {
            // The check register is compared against every register handed to IsValid, so a null
            // here would only fail later inside CompareAddress.
            if (register == null)
            {
                throw new ArgumentNullException(nameof(register));
            }

            // One instance validates against a single fixed register; each register to compare
            // against needs its own validator.
            m_checkRegister = register;
        }

        #endregion constructors


        #region methods

        /// <summary>
        /// A message which indicates that the field bus addresses overlap or that there are spaces between registers.
        /// </summary>
        public override Guid DefaultResultMessageId
        {
            get { return DmsValidationResultMessageProvider.FieldbusAddressesUsageInvalid; }
        }

        /// <summary>
        ///  Checks if the address of the given <see cref="FieldbusRegister"/> overlaps another.
        /// </summary>
        /// <param name="validable">The validable entity in which the register to validate is contained.</param>
        /// <param name="propertyGetter">The function that will be used to retrieve the <see cref="FieldbusRegister"/> to validate.</param>
        /// <param name="validationSession">The validation session to use, if applicable.</param>
        /// <returns>
        ///  Returns true if the address of the current <see cref="FieldbusRegister"/> doesn't match the checked register,
        ///  or if both registers are 16 bit digital masks.
        /// </returns>
        public override bool IsValid(IConfigurationNode validable, Func<IConfigurationNode, FieldbusRegister> propertyGetter, IConfigurationValidationSession validationSession)
        {
            FieldbusRegister register = propertyGetter(validable);
            // A shared address is the failure case; any register whose address differs from the
            // check register passes outright.
            bool result = !register.CompareAddress(m_checkRegister);
            // Two 16 bit digital masks may share an address because each maps single bits; bit
            // collisions between them are reported by FieldbusBitDuplicationValidator instead.
            if (result == false && m_checkRegister.DataType == DigitalDataType.DigitalMask16 && register.DataType == DigitalDataType.DigitalMask16)
            {
                result = true;
            }

            return result;
        }

        protected override IEnumerable<object> GetSpecificMessageArguments(IConfigurationNode validable, Func<IConfigurationNode, FieldbusRegister> propertyGetter, IConfigurationNode configurationNode, System.Reflection.PropertyInfo property, IConfigurationValidationSession validationSession)
        {
            // The message reports the address of the check register, not of the register that was
            // validated.
            return new object[] { m_checkRegister.DestinationAddress };
        }

        #endregion methods


        #region fields

        private readonly FieldbusRegister m_checkRegister;

        #endregion fields
    }
}

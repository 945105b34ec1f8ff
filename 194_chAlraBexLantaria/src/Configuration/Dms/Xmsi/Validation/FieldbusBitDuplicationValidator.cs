using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi.Validation
{
    /// <summary>Checks occurences of bit positions at the same destination address (whether inactive or not)</summary>
    class FieldbusBitDuplicationValidator : ConfigurationValidatorBase<IConfigurationNode, FieldbusRegister>
    {
        #region constructors
        /// <summary>
        /// No null check here, unlike FieldbusAddressesUsageValidator; a null register would throw
        /// on first use in IsValid.
        /// </summary>
        public FieldbusBitDuplicationValidator(FieldbusRegister register)
        {
            m_checkRegister = register;
        }
        #endregion constructors

        #region methods

        /// <summary>
        /// A message which indicates that a bit is used more than once at the same destination address.
        /// </summary>
        public override Guid DefaultResultMessageId
        {
            get { return DmsValidationResultMessageProvider.FieldbusDuplicatedBit; }
        }

        /// <summary>
        ///  Checks if a 16 bit digital mask register shares its address with the checked register.
        /// </summary>
        /// <param name="validable">The validable entity in which the register to validate is contained.</param>
        /// <param name="propertyGetter">The function that will be used to retrieve the <see cref="FieldbusRegister"/> to validate.</param>
        /// <param name="validationSession">The validation session to use, if applicable.</param>
        /// <returns>
        ///  Returns true if neither register is a 16 bit digital mask or if their addresses don't match.
        /// </returns>
        public override bool IsValid(IConfigurationNode validable, Func<IConfigurationNode, FieldbusRegister> propertyGetter, IConfigurationValidationSession validationSession)
        {
            FieldbusRegister register = propertyGetter(validable);
            // Only pairs involving a 16 bit digital mask are judged here: if neither is a mask the
            // result is always true, so plain address overlaps stay with
            // FieldbusAddressesUsageValidator.
            return (m_checkRegister.DataType != DigitalDataType.DigitalMask16 && register.DataType != DigitalDataType.DigitalMask16) || !register.CompareAddress(m_checkRegister);
        }

        protected override IEnumerable<object> GetSpecificMessageArguments(IConfigurationNode validable, Func<IConfigurationNode, FieldbusRegister> propertyGetter, IConfigurationNode configurationNode, PropertyInfo property, IConfigurationValidationSession validationSession)
        {
            var register = propertyGetter(validable);
            // Unlike the address usage check, the arguments come from the validated register,
            // giving its own address and bit number.
            return new object[] {  register.DestinationAddress, register.DestinationBitNumber };
        }

        #endregion methods
        #region fields
        private readonly FieldbusRegister m_checkRegister;
        #endregion fields
    }
}

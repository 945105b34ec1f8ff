using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi.Validation
{
    /// <summary>Checks whether the given boolean entity register is active.</summary>
    class FieldbusBooleanEntityActiveValidator : ConfigurationValidatorBase<IBooleanEntityFieldbusRegister, IBooleanEntity>
    {
        /// <summary>
        /// A message which indicates that the boolean entity of the register is inactive.
        /// </summary>
        public override Guid DefaultResultMessageId
        {
            get { return DmsValidationResultMessageProvider.FieldbusBooleanEntityRegisterInactive; }
        }

        /// <summary>
        ///  Checks if the boolean entity of the given register is active.
        /// </summary>
        /// <param name="validable">The validable entity in which the register to validate is contained.</param>
        /// <param name="propertyGetter">The function that will be used to retrieve the <see cref="IBooleanEntity"/> to validate.</param>
        /// <param name="validationSession">The validation session to use, if applicable.</param>
        /// <returns>
        ///  Returns true if the boolean entity is active.
        /// </returns>
        public override bool IsValid(IBooleanEntityFieldbusRegister validable, Func<IBooleanEntityFieldbusRegister, IBooleanEntity> propertyGetter, IConfigurationValidationSession validationSession)
        {
            // The getter is checked because it is called directly; a null validable or a null
            // entity it returns are not guarded.
            if (propertyGetter == null)
            {
                throw new ArgumentNullException(nameof(propertyGetter));
            }

            // Inactive entities fail, so every boolean entity mapped to a fieldbus bit must be
            // active.
            return propertyGetter(validable).IsActive;
        }

        protected override IEnumerable<object> GetSpecificMessageArguments(IBooleanEntityFieldbusRegister validable, Func<IBooleanEntityFieldbusRegister, IBooleanEntity> propertyGetter, IConfigurationNode configurationNode, PropertyInfo property, IConfigurationValidationSession validationSession)
        {
            // Address and bit identify the inactive mapping, read from the register rather than
            // the entity.
            return new object[] { validable.DestinationAddress, validable.DestinationBitNumber };
        }
    }
}

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using System;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi.Validation
{
    /// <summary> 
    /// Checks whether a specific register address is valid for profiSAFE communication.
    /// </summary>
    class ProfiSafeAddressMapValidator : ConfigurationValidatorBase<ProfibusFieldbusRegister, int>
    {
        /// <summary>
        /// Public constructor
        /// </summary>
        public ProfiSafeAddressMapValidator(IDmsXmsiProfiSafeAddressModel profiSafeAddressModel)
        {
            // The model is required because every IsValid call delegates to it.
            if (profiSafeAddressModel == null)
            {
                throw new ArgumentNullException(nameof(profiSafeAddressModel));
            }

            m_profiSafeAddressModel = profiSafeAddressModel;
        }

        /// <summary>
        ///  Checks that the specific registers reside in supported address offset ranges considering its register length.
        /// </summary>
        /// <param name="validable">The validable entity in which the registers to validate are contained.</param>
        /// <param name="propertyGetter">The function that will be used to retrieve the register address to validate.</param>
        /// <param name="validationSession">The validation session to use, if applicable.</param>
        /// <returns>
        ///  Returns true if the current address offset is valid for profiSAFE communication.
        /// </returns>
        public override bool IsValid(ProfibusFieldbusRegister validable, Func<ProfibusFieldbusRegister, int> propertyGetter, IConfigurationValidationSession validationSession)
        {
            if (propertyGetter == null)
            {
                throw new ArgumentNullException(nameof(propertyGetter));
            }

            // The register's byte size is passed along with the address so the model can judge the
            // whole span the register covers, not only its start address.
            if (!m_profiSafeAddressModel.IsRegisterValid(propertyGetter(validable), validable.ByteSize))
            {
                return false;
            }

            return true;
        }

        private readonly IDmsXmsiProfiSafeAddressModel m_profiSafeAddressModel;
    }
}

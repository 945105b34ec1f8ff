using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi.Validation
{
    /// <summary>Checks whether the fieldbus mappings are duplicated at the same address, but at different bits, no more than the mamximum allowed.</summary>
    class FieldbusMaxMappingDuplicationValidator : ConfigurationValidatorBase<IConfigurationNode, IGrouping<object, FieldbusRegister>>
    {
        /// <summary>
        /// A group of up to 4 registers passes; a fifth register at the same address fails.
        /// </summary>
        private const int MAX_MAPPING_DUPLICATION = 4;

        /// <summary>
        /// A message which indicates that too many mappings are duplicated at the same address.
        /// </summary>
        public override Guid DefaultResultMessageId
        {
            get { return DmsValidationResultMessageProvider.FieldbusMaxMappingDuplications; }
        }

        /// <summary>
        /// Checks if the grouped registers do not exceed the maximum allowed duplications.
        /// </summary>
        /// <param name="validable">The validable entity in which the register to validate is contained.</param>
        /// <param name="propertyGetter">The function that will be used to retrieve the grouped registers to validate.</param>
        /// <param name="validationSession">The validation session to use, if applicable.</param>
        /// <returns>
        ///  Returns true if the number of registers in the group does not exceed the maximum allowed.
        /// </returns>
        public override bool IsValid(IConfigurationNode validable, Func<IConfigurationNode, IGrouping<object, FieldbusRegister>> propertyGetter, IConfigurationValidationSession validationSession)
        {
            // The grouping key is not read; only the group size and its first register are used.
            IGrouping<object, FieldbusRegister> registerList = propertyGetter(validable);
            // Count() enumerates the grouping; an empty group passes, and First() is reached only
            // when the count is above the limit.
            if(registerList.Count() > MAX_MAPPING_DUPLICATION)
            {
                // Stored for the message arguments, so the message depends on IsValid having run
                // first on this same instance.
                m_faultAddress = registerList.First().DestinationAddress;
                return false;
            }
            return true;

        }

        protected override IEnumerable<object> GetSpecificMessageArguments(IConfigurationNode validable, Func<IConfigurationNode, IGrouping<object, FieldbusRegister>> propertyGetter, IConfigurationNode configurationNode, PropertyInfo property, IConfigurationValidationSession validationSession)
        {
            return new object[] { m_faultAddress };
        }

        private int m_faultAddress;
    }
}

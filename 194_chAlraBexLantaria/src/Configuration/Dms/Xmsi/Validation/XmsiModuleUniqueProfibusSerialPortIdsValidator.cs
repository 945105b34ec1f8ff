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
    /// <summary>A validator which checks for duplicate SerialInterfacePortIds of Profibus ports within a module.</summary>
    class XmsiModuleUniqueProfibusSerialPortIdsValidator : ConfigurationValidatorBase<DmsXmsiModule, IEnumerable<DmsXmsiProfibusPort>>
    {
        /// <inheritdoc/>
        public override Guid DefaultResultMessageId
        {
            get { return DmsValidationResultMessageProvider.ModuleUniqueProfibusSerialPortIds; }
        }

        /// <summary>
        ///  Checks whether the configured Profibus SerialInterfacePortIds of a module are configured unique.
        /// </summary>
        /// <param name="validable">The validable entity in which the ports to validate are contained.</param>
        /// <param name="propertyGetter">The function that will be used to retrieve the Profibus ports to validate.</param>
        /// <param name="validationSession">The validation session to use, if applicable.</param>
        /// <returns>
        ///  Returns true if the SerialInterfacePortIds of the enabled ports are unique.
        /// </returns>
        public override bool IsValid(DmsXmsiModule validable, Func<DmsXmsiModule, IEnumerable<DmsXmsiProfibusPort>> propertyGetter, IConfigurationValidationSession validationSession)
        {
            if (propertyGetter == null)
            {
                throw new ArgumentNullException(nameof(propertyGetter));
            }

            // Only enabled ports are compared; disabled ports may reuse an id.
            IEnumerable<int> serialPortIds = propertyGetter(validable).Where(x => !x.IsDisabled).Select(x => x.SerialInterfacePortId);
            // The sequence is enumerated twice; a module with no enabled PROFIBUS ports passes.
            return serialPortIds.Distinct().Count() == serialPortIds.Count();
        }
    }
}

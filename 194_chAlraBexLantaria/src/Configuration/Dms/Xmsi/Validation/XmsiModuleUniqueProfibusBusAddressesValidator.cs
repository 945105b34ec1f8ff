using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Xmsi;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi.Validation
{
    /// <summary>A validator which checks for duplicate Profibus bus addresses of ports  and modules within the Dms Xmsi configuration</summary>
    class XmsiModuleUniqueProfibusBusAddressesValidator : ConfigurationValidatorBase<DmsXmsiModule, IEnumerable<DmsXmsiModule>>
    {
        /// <inheritdoc/>
        public override Guid DefaultResultMessageId
        {
            get { return DmsValidationResultMessageProvider.MeasurementBlockUniqueProfibusPortBusAddresses; }
        }

        /// <summary>
        ///  Checks whether the configured Profibus bus addresses of all ports of all modules are configured unique.
        /// </summary>
        /// <param name="validable">The validable entity in which the registers to validate are contained.</param>
        /// <param name="propertyGetter">The function that will be used to retrieve the modules (to validate) containing the ports to validate.</param>
        /// <param name="validationSession">The validation session to use, if applicable.</param>
        /// <returns>
        ///  Returns true if the validated ports, of all modules, are configured unique.
        /// </returns>
        public override bool IsValid(DmsXmsiModule validable, Func<DmsXmsiModule, IEnumerable<DmsXmsiModule>> propertyGetter, IConfigurationValidationSession validationSession)
        {
            if (propertyGetter == null)
            {
                throw new ArgumentNullException(nameof(propertyGetter));
            }

            // For non-redundant modules only the enabled PROFIBUS ports count. The module's own
            // disabled flag is not checked on this path, unlike the redundant path below.
            List<int> busAddresses = propertyGetter(validable).Where(m => !m.RedundancyEnabled).SelectMany(p => p.CommunicationInterfaces).Where(p=>!p.IsDisabled).OfType<DmsXmsiProfibusPort>().Select(p => p.SerialInterfaceBusAddress).ToList();
            // Redundant modules are skipped above and contribute only their primary module
            // addresses; disabled redundant modules contribute nothing.
            IEnumerable<DmsXmsiModule> redundantModules = propertyGetter(validable).Where(m=>m.RedundancyEnabled && !m.IsDisabled);
            // Each configured primary port adds its bus address; a null port adds nothing, so an
            // unset port cannot clash.
            busAddresses.AddRange(redundantModules.Where(x => x.RedundancyPrimaryModuleProfibusPort0 != null).Select(x => x.RedundancyPrimaryModuleProfibusPort0BusAddress));
            busAddresses.AddRange(redundantModules.Where(x => x.RedundancyPrimaryModuleProfibusPort1 != null).Select(x => x.RedundancyPrimaryModuleProfibusPort1BusAddress));
            // Addresses are compared across every module the getter returns, not only within the
            // validated module; one repeat anywhere fails.
            return busAddresses.Distinct().Count() == busAddresses.Count();
        }
    }
}

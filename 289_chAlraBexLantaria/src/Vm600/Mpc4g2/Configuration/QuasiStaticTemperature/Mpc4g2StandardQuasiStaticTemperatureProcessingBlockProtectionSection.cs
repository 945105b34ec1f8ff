/*
 * Defines the standard-device protection section that the standard quasi-static temperature
 * block's parameterless constructor puts in its Protection. Its persistence definition declares no
 * extra properties and is linked to the parent section's definition. IsInvolvedInDevice looks for
 * the standard device type among its arguments. Both constructors only forward to the base class,
 * so all of the section's state handling is inherited.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Localization;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.QuasiStaticTemperature
{
    [LocalizedDisplayName(typeof(Localization.Packages.Common.Base), nameof(Localization.Packages.Common.Base.ProtectionSection))]
    public class Mpc4g2StandardQuasiStaticTemperatureProcessingBlockProtectionSection : Mpc4g2QuasiStaticTemperatureProcessingBlockProtectionSection
    {
        /// <summary>
        /// The type name, an empty property list, a factory that builds a section from a Guid, and
        /// the parent section's definition are passed together. The factory is the only route to
        /// the Guid constructor outside direct calls.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2StandardQuasiStaticTemperatureProcessingBlockProtectionSection>
             PersistanceDefinition = new PersistedElementDefinition<Mpc4g2StandardQuasiStaticTemperatureProcessingBlockProtectionSection>(
                "Mpc4g2StandardQuasiStaticTemperatureProcessingBlockProtectionSection", new IPropertyDefinition<Mpc4g2StandardQuasiStaticTemperatureProcessingBlockProtectionSection>[] { },
                (id) => new Mpc4g2StandardQuasiStaticTemperatureProcessingBlockProtectionSection(id), Mpc4g2QuasiStaticTemperatureProcessingBlockProtectionSection.PersistanceDefinition);

        public override IElementDefinition ElementDefinition
        {
            // Overridden to return this class's definition instead of the parent's, so code that
            // inspects the element sees the standard type.
            get { return PersistanceDefinition; }
        }

        public Mpc4g2StandardQuasiStaticTemperatureProcessingBlockProtectionSection()
            : base()
        {
        }

        public Mpc4g2StandardQuasiStaticTemperatureProcessingBlockProtectionSection(Guid id)
            : base(id)
        {
        }

        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // Returns true only when Mpc4g2StandardDeviceType is among the arguments, using
            // DeviceType's default equality. An empty call returns false, and a null array throws
            // from the List constructor.
            return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2StandardDeviceType);
        }
    }
}

/*
 * Defines the protection section for the SIL dual mathematical function block. It adds no
 * persisted properties and registers its own element definition under a name distinct from the
 * class name. It reports involvement only for the SIL device type. The owning block creates it
 * with the public constructor, while the protected Guid constructor serves the persistence
 * factory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Localization.Packages.Common;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration
{
    [LocalizedDisplayName(typeof(Base), "ProtectionSection")]
    public class Mpc4g2SilDualMathematicalFunctionProcessingBlockProtectionSection:Mpc4g2DualMathematicalFunctionProcessingBlockProtectionSection
    {
        #region Static
        public static readonly PersistedElementDefinition<Mpc4g2SilDualMathematicalFunctionProcessingBlockProtectionSection> PersistanceDefinition;

        static Mpc4g2SilDualMathematicalFunctionProcessingBlockProtectionSection()
        {
            // The stored name is "Mpc4g2SilMathFunctionProtectionType", not the class name. The
            // parent's definition is passed last and no properties are added.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilDualMathematicalFunctionProcessingBlockProtectionSection>(
                "Mpc4g2SilMathFunctionProtectionType",
                new IPropertyDefinition<Mpc4g2SilDualMathematicalFunctionProcessingBlockProtectionSection>[] { },
                id => new Mpc4g2SilDualMathematicalFunctionProcessingBlockProtectionSection(id),
                Mpc4g2DualMathematicalFunctionProcessingBlockProtectionSection.PersistanceDefinition);
        }
        #endregion

        #region Construction
        public Mpc4g2SilDualMathematicalFunctionProcessingBlockProtectionSection()
            : base()
        {
        }

        /// <summary>
        /// Although protected, this constructor is callable by the factory lambda declared in this
        /// class.
        /// </summary>
        protected Mpc4g2SilDualMathematicalFunctionProcessingBlockProtectionSection(Guid id)
            : base(id)
        {
        }
        #endregion

        #region Overrides
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // For example, called with only a non-SIL device type it returns false, and called
            // with a null array the List constructor throws.
            return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2SilDeviceType);
        }
        #endregion
    }
}

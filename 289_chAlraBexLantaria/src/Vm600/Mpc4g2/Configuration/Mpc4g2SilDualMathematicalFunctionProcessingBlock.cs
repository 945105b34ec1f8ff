/*
 * Defines the SIL variant of the dual mathematical function processing block. It adds a Protection
 * property typed to the SIL protection section and persists it through an object definition keyed
 * "Protection". The default constructor creates that section, while the Guid constructor leaves it
 * unset. SetProtectionSection accepts only the SIL section type and throws for anything else.
 * Device queries match only the SIL device type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Localization.Packages.Common;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration
{
    [LocalizedDisplayName(typeof(ProcessingBlocks), "DualMathematicalFunctionProcessingBlock_Name")]
    public class Mpc4g2SilDualMathematicalFunctionProcessingBlock : Mpc4g2DualMathematicalFunctionProcessingBlock
    {
        #region Static
        public static readonly PersistedElementDefinition<Mpc4g2SilDualMathematicalFunctionProcessingBlock> PersistanceDefinition;

        static Mpc4g2SilDualMathematicalFunctionProcessingBlock()
        {
            // Unlike the bare protection sections, this definition declares one property. Its
            // getter and setter lambdas read and write Protection, and the private setter is
            // reachable because the lambdas are declared inside the class.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilDualMathematicalFunctionProcessingBlock>(
                "Mpc4g2SilDualMathematicalFunctionProcessingBlock",
                new IPropertyDefinition<Mpc4g2SilDualMathematicalFunctionProcessingBlock>[]
                {
                    new ObjectDefinition<Mpc4g2SilDualMathematicalFunctionProcessingBlock, Mpc4g2SilDualMathematicalFunctionProcessingBlockProtectionSection>(
                        "Protection",
                        processingBlock => processingBlock.Protection,
                        (processingBlock, protection) => processingBlock.Protection = protection, 
                        true), 
                },
                id => new Mpc4g2SilDualMathematicalFunctionProcessingBlock(id),
                Mpc4g2DualMathematicalFunctionProcessingBlock.PersistanceDefinition);
        }
        #endregion

        #region Properties
        public Mpc4g2SilDualMathematicalFunctionProcessingBlockProtectionSection Protection
        {
            // The value is held through the base GetValue/SetValue pair under the key
            // "Protection", the same name the object definition uses.
            get { return GetValue<Mpc4g2SilDualMathematicalFunctionProcessingBlockProtectionSection>("Protection"); }
            // Private, so outside code replaces the section only through SetProtectionSection,
            // which checks its type.
            private set { SetValue(value, "Protection"); }
        }
        #endregion

        #region Construction
        /// <summary>
        /// Implicitly runs the parameterless base constructor first, then installs a fresh SIL
        /// protection section.
        /// </summary>
        public Mpc4g2SilDualMathematicalFunctionProcessingBlock()
        {
            Protection = new Mpc4g2SilDualMathematicalFunctionProcessingBlockProtectionSection();
        }

        /// <summary>
        /// Creates no protection section; the persistence factory calls this constructor with a
        /// stored id.
        /// </summary>
        public Mpc4g2SilDualMathematicalFunctionProcessingBlock(Guid id)
            : base(id)
        {
        }
        #endregion

        #region Overrides
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public override void SetProtectionSection(IMpc4g2ProtectionConfigurationSection protectionSection)
        {
            // The as-cast yields null both for a null argument and for a section of any other
            // type, so both cases reach the exception below.
            var gapVoltage = protectionSection as Mpc4g2SilDualMathematicalFunctionProcessingBlockProtectionSection;
            if (gapVoltage == null) throw new ArgumentException("The protection section type is wrong.");
            // Only a SIL math-function protection section gets this far.
            Protection = gapVoltage;
        }

        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // Returns true only if the SIL device type appears among the arguments; no arguments
            // gives false.
            return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2SilDeviceType);
        }
        #endregion
    }
}

/*
 * Defines the SIL variant of the dual shaft absolute processing block, adding a Protection and a
 * Monitoring section. Each section is typed to its SIL subclass and persisted through its own
 * object definition. The sensor-family constructor creates a fresh protection section after the
 * base constructor runs, but neither constructor here assigns Monitoring; it receives a value
 * through its public setter or the persistence setter. Since Protection's setter is private,
 * SetProtectionSection is the checked way to replace it from outside. Device queries match only
 * the SIL device type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Localization.Packages.Common;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration
{
    [LocalizedDisplayName(typeof(ProcessingBlocks), "DualShaftAbsoluteProcessingBlock_Name")]
    public class Mpc4g2SilDualShaftAbsoluteProcessingBlock : Mpc4g2DualShaftAbsoluteProcessingBlock
    {
        #region Static
        public static readonly PersistedElementDefinition<Mpc4g2SilDualShaftAbsoluteProcessingBlock> PersistanceDefinition;

        static Mpc4g2SilDualShaftAbsoluteProcessingBlock()
        {
            // The two object definitions, keyed "Protection" and "Monitoring", match the keys the
            // properties pass to GetValue and SetValue. Each setter lambda can reach its
            // property's setter because it is declared inside the class.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SilDualShaftAbsoluteProcessingBlock>(
                "Mpc4g2SilDualShaftAbsoluteProcessingBlock",
                new IPropertyDefinition<Mpc4g2SilDualShaftAbsoluteProcessingBlock>[]
                {
                    new ObjectDefinition<Mpc4g2SilDualShaftAbsoluteProcessingBlock, Mpc4g2SilDualShaftAbsoluteProcessingBlockProtectionSection>(
                        "Protection",
                        processingBlock => processingBlock.Protection,
                        (processingBlock, protection) => processingBlock.Protection = protection,
                        true),
                    new ObjectDefinition<Mpc4g2SilDualShaftAbsoluteProcessingBlock, Mpc4g2SilDualShaftAbsoluteProcessingBlockMonitoringSection>(
                        "Monitoring",
                        processingBlock => processingBlock.Monitoring,
                        (processingBlock, monitoring) => processingBlock.Monitoring = monitoring,
                        true),
                },
                id => new Mpc4g2SilDualShaftAbsoluteProcessingBlock(id),
                Mpc4g2DualShaftAbsoluteProcessingBlock.PersistanceDefinition);
        }
        #endregion

        #region Properties
        public Mpc4g2SilDualShaftAbsoluteProcessingBlockProtectionSection Protection
        {
            // Reads the section stored under "Protection", the same key the persistence definition
            // and the setter use.
            get { return GetValue<Mpc4g2SilDualShaftAbsoluteProcessingBlockProtectionSection>("Protection"); }
            // Private, so outside code must go through SetProtectionSection, which enforces the
            // SIL section type.
            private set { SetValue(value, "Protection"); }
        }

        public Mpc4g2SilDualShaftAbsoluteProcessingBlockMonitoringSection Monitoring
        {
            get { return GetValue<Mpc4g2SilDualShaftAbsoluteProcessingBlockMonitoringSection>("Monitoring"); }
            // Public, unlike Protection's setter, with no check beyond the declared property type.
            set { SetValue(value, "Monitoring"); }
        }
        #endregion

        #region Construction
        /// <summary>
        /// Passes the sensor family straight to the base constructor; only Protection is installed
        /// here.
        /// </summary>
        public Mpc4g2SilDualShaftAbsoluteProcessingBlock(SensorFamily ySensorFamily)
            : base(ySensorFamily)
        {
            Protection = new Mpc4g2SilDualShaftAbsoluteProcessingBlockProtectionSection();
        }

        /// <summary>
        /// Creates neither section; this is the constructor the persistence factory calls with a
        /// stored id.
        /// </summary>
        public Mpc4g2SilDualShaftAbsoluteProcessingBlock(Guid id)
            : base(id)
        {
        }
        #endregion

        #region Overrides
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public override void SetProtectionSection(IMpc4g2ProtectionConfigurationSection protectionSection)
        {
            // A null argument and a wrongly typed one both become null here and throw below. For
            // example, passing the SIL math-function protection section throws ArgumentException.
            var dualShaftAbsoluteProtection = protectionSection as Mpc4g2SilDualShaftAbsoluteProcessingBlockProtectionSection;
            if (dualShaftAbsoluteProtection == null) throw new ArgumentException("The protection section type is wrong.");
            // Only a SIL dual shaft absolute protection section reaches this assignment.
            Protection = dualShaftAbsoluteProtection;
        }

        public override bool IsInvolvedInDevice(params DeviceType[] devices)
        {
            // Searches a List copy of the arguments with Contains. An empty argument list returns
            // false, and a null array throws from the List constructor.
            return new List<DeviceType>(devices).Contains(GlobalProvider.Mpc4g2SilDeviceType);
        }
        #endregion
    }
}

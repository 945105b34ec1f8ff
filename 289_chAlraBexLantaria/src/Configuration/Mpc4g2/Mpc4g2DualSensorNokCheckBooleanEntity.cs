using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.Sections;
using ch.AlraBex.Lantaria.ObjectDefinition;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    /// <summary>
    /// Represents a check of:
    /// - The NOT OK status of a CMxxx sensor and
    /// - Communication errors with a CMxxx sensor for a dual channel.
    /// Meaning that it checks on:
    /// - The input channel 1, .
    /// - The NOT OK status of a CMxxx sensor connected to the X7 connector. It sets the state to "Active" in
    /// case of "NOT OK" condition.
    /// - Communication errors with a CMxxx sensor connected to the X7 connector. It sets the state to "Active" in
    /// case of PROFET errors.
    /// - The input channel 2.
    /// - The NOT OK status of a CMxxx sensor connected to the X9 connector. It sets the state to "Active" in
    /// case of "NOT OK" condition.
    /// - Communication errors with a CMxxx sensor connected to the X9 connector. It sets the state to "Active" in
    /// case of PROFET errors.
    /// </summary>
    public class Mpc4g2DualSensorNokCheckBooleanEntity : Mpc4g2BooleanEntity, ILogicalFunctionInput, IRelayInput
    {
        /// <summary>
        /// Shared persistence definition for every instance; it is built once in the static
        /// constructor and returned by ElementDefinition.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2DualSensorNokCheckBooleanEntity> PersistanceDefinition;

        /// <summary>
        /// Runs before first use of the type, so PersistanceDefinition is set before any instance
        /// can report its ElementDefinition.
        /// </summary>
        static Mpc4g2DualSensorNokCheckBooleanEntity()
        {
            // No own properties are persisted; the factory rebuilds an instance from its stored
            // id, and the base definition carries the inherited state.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2DualSensorNokCheckBooleanEntity>(
          Mpc4g2ConfigurationPackageIdentifierProvider.Id,
          new IPropertyDefinition<Mpc4g2AlarmBooleanEntity>[0],
          id => new Mpc4g2DualSensorNokCheckBooleanEntity(id),
          Mpc4g2BooleanEntity.PersistanceDefinition);
        }

        protected override ConfigurationNodeType NodeType
        {
            get
            {
                return Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DualSensorNokCheckBooleanEntity;
            }
        }

        public override IElementDefinition ElementDefinition
        {
            get
            {
                return PersistanceDefinition;
            }
        }

        /// <summary>
        /// Resolved from the parent protection section on each read, so it follows a move to
        /// another section; a parent of another type yields null and the access throws.
        /// </summary>
        public Mpc4g2ProcessingBlock ProcessingBlock
        {
            get
            {
                return (Parent as Mpc4g2ProtectionConfigurationSection).ProcessingBlock;
            }
        }

        public override string TypeName
        {
            get
            {
                return Lantaria.Vm600.Properties.Resources.Mpc4g2SensorNokCheckBooleanEntity_TypeName;
            }
        }

        /// <summary>
        /// The display name is the type name, so every dual sensor check shows the same name and
        /// only the identifier tells them apart.
        /// </summary>
        public override string Name
        {
            get
            {
                return TypeName;
            }
        }

        /// <summary>
        /// The hardware path of the processing block plus the type name keeps identifiers distinct
        /// between blocks, since Name alone is shared.
        /// </summary>
        public override string SerializationDisplayedIdentifier
        {
            get
            {
                IEnumerable<IConfigurationNode> nodes;
                return ProcessingBlock.GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out nodes) + " - " + TypeName;
            }
        }

        public Mpc4g2DualSensorNokCheckBooleanEntity()
        {
        }

        internal Mpc4g2DualSensorNokCheckBooleanEntity(System.Guid id) : base(id)
        {
        }

        /// <summary>
        /// The check counts as active only while its processing block is active, and it has no
        /// switch of its own.
        /// </summary>
        public override bool IsActive
        {
            get
            {
                return ProcessingBlock.IsActive;
            }
        }

        /// <summary>
        /// The device comes from the processing block, not from Parent directly.
        /// </summary>
        public override IDevice Device
        {
            get
            {
                return ProcessingBlock.Device;
            }
        }

        /// <summary>
        /// Always allowed as a logic function input and as a relay input.
        /// </summary>
        public bool IsSupportedForLogicalFunctionInput
        {
            get
            {
                return true;
            }
        }

        public bool IsSupportedForRelayInput
        {
            get
            {
                return true;
            }
        }
    }
}

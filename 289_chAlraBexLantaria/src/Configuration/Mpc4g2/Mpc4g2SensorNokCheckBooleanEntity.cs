using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global;
using ch.AlraBex.Lantaria.ObjectDefinition;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    /// <summary>
    /// Represents a check of:
    /// - The NOT OK status of a CMxxx sensor and
    /// - Communication errors with a CMxxx sensor for a single channel.
    /// Meaning that it checks on:
    /// - The input channel's NOT OK status of a CMxxx sensor. It sets the state to "Active" in case of "NOT OK" condition.
    /// - The input channel's Communication errors with a CMxxx sensor. It sets the state to "Active" in case of PROFET errors.
    /// </summary>
    public class Mpc4g2SensorNokCheckBooleanEntity : Mpc4g2BooleanEntity, ILogicalFunctionInput, IRelayInput
    {
        /// <summary>
        /// Built once in the static constructor; it has no own properties and inherits the base
        /// definition.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2SensorNokCheckBooleanEntity> PersistanceDefinition;

        protected override ConfigurationNodeType NodeType
        {
            get
            {
                return Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2SensorNokCheckBooleanEntity;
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
        /// Null when the parent is not an input channel; the identifier, IsActive and Device then
        /// throw.
        /// </summary>
        public Mpc4g2InputChannel InputChannel
        {
            get
            {
                return Parent as Mpc4g2InputChannel;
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
        /// Shares its resource string with the dual sensor check, so both show the same name.
        /// </summary>
        public override string Name
        {
            get
            {
                return TypeName;
            }
        }

        /// <summary>
        /// The channel path keeps identifiers unique even though Name is shared with the dual
        /// sensor check.
        /// </summary>
        public override string SerializationDisplayedIdentifier
        {
            get
            {
                IEnumerable<IConfigurationNode> nodes;
                return InputChannel.GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out nodes) + " - " + TypeName;
            }
        }

        public Mpc4g2SensorNokCheckBooleanEntity()
        {
        }

        internal Mpc4g2SensorNokCheckBooleanEntity(System.Guid id) : base(id)
        {
        }

        /// <summary>
        /// Active only while the owning input channel is active.
        /// </summary>
        public override bool IsActive
        {
            get
            {
                return InputChannel.IsActive;
            }
        }

        /// <summary>
        /// The device is taken through the channel rather than from Parent.
        /// </summary>
        public override IDevice Device
        {
            get
            {
                return InputChannel.Device;
            }
        }

        /// <summary>
        /// Always offered as a logic function input and as a relay input.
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

        /// <summary>
        /// The factory restores saved instances with their original id.
        /// </summary>
        static Mpc4g2SensorNokCheckBooleanEntity()
        {
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2SensorNokCheckBooleanEntity>(
          Mpc4g2ConfigurationPackageIdentifierProvider.Id,
          new IPropertyDefinition<Mpc4g2AlarmBooleanEntity>[0],
          id => new Mpc4g2SensorNokCheckBooleanEntity(id),
          Mpc4g2BooleanEntity.PersistanceDefinition);
        }
    }
}

/*
 * Models a boolean entity tied to one input channel that can serve as a logical function input and
 * as a relay input. Most of its answers come from the parent node: InputChannel is the Parent cast
 * to Mpc4g2InputChannel, and IsActive, Device and SerializationDisplayedIdentifier all read
 * through it. The entity must therefore sit under an input channel before any of those are read.
 * It persists no properties of its own; the static definition only adds a Guid factory on top of
 * the Mpc4g2BooleanEntity definition.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.ObjectDefinition;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    public class Mpc4g2InputChannelBypassBooleanEntity : Mpc4g2BooleanEntity, ILogicalFunctionInput, IRelayInput
    {
        public static readonly PersistedElementDefinition<Mpc4g2InputChannelBypassBooleanEntity> PersistanceDefinition;

        static Mpc4g2InputChannelBypassBooleanEntity()
        {
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2InputChannelBypassBooleanEntity>(
          Mpc4g2ConfigurationPackageIdentifierProvider.Id,
          new IPropertyDefinition<Mpc4g2InputChannelBypassBooleanEntity>[0],
          id => new Mpc4g2InputChannelBypassBooleanEntity(id),
          Mpc4g2BooleanEntity.PersistanceDefinition);
        }

        protected override ConfigurationNodeType NodeType
        {
            get
            {
                return Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2InputChannelBypassBooleanEntity;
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
        /// Null when the parent is absent or of another type, because the as cast yields null
        /// instead of throwing; the members that read through this property then have no channel to
        /// use.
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
                return Lantaria.Vm600.Properties.Resources.Mpc4g2InputChannelBypassBooleanEntity_TypeName;
            }
        }

        public override string Name
        {
            get
            {
                // Name equals the type name, so every instance shows the same label; only
                // SerializationDisplayedIdentifier tells two instances apart.
                return TypeName;
            }
        }

        public override string SerializationDisplayedIdentifier
        {
            get
            {
                IEnumerable<IConfigurationNode> nodes;
                // Builds the channel's hardware-view path and appends the localized type name
                // after a " - " separator, so the identifier names both the channel and the kind
                // of entity.
                return InputChannel.GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out nodes) + " - " + TypeName;
            }
        }

        public Mpc4g2InputChannelBypassBooleanEntity()
        {
        }

        /// <summary>
        /// Called by the persistence factory to rebuild a stored entity under its saved Guid.
        /// </summary>
        internal Mpc4g2InputChannelBypassBooleanEntity(System.Guid id) : base(id)
        {
        }

        public override bool IsActive
        {
            get
            {
                return InputChannel.IsActive;
            }
        }

        public override IDevice Device
        {
            get
            {
                return InputChannel.Device;
            }
        }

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

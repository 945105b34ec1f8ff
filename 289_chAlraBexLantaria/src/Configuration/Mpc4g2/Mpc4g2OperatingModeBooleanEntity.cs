/*
 * Represents a device-level boolean entity bound to one Mpc4g2OperatingMode value. Unlike the
 * sibling entities, it persists a property: the static definition registers OperatingMode with a
 * getter and a setter lambda. A loaded entity is built through the Guid constructor without a
 * mode, and its mode is then restored through that setter. Device is the Parent cast to
 * Mpc4g2Device, and IsActive and SerializationDisplayedIdentifier both read from it.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.ObjectDefinition;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Vm600.Extension;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    public class Mpc4g2OperatingModeBooleanEntity : Mpc4g2BooleanEntity
    {
        public static readonly PersistedElementDefinition<Mpc4g2OperatingModeBooleanEntity> PersistanceDefinition;

        static Mpc4g2OperatingModeBooleanEntity()
        {
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2OperatingModeBooleanEntity>(
          Mpc4g2ConfigurationPackageIdentifierProvider.Id,
          new IPropertyDefinition<Mpc4g2OperatingModeBooleanEntity>[]
          {
            new ObjectDefinition<Mpc4g2OperatingModeBooleanEntity, Mpc4g2OperatingMode>(
              nameof(OperatingMode),
              e => e.OperatingMode,
              (e, operatingMode) => e.OperatingMode = operatingMode,
              true)
          },
          id => new Mpc4g2OperatingModeBooleanEntity(id),
          Mpc4g2BooleanEntity.PersistanceDefinition);
        }

        public Mpc4g2OperatingMode OperatingMode
        {
            get;
            private set;
        }

        protected override ConfigurationNodeType NodeType
        {
            get
            {
                return Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2OperatingModeBooleanEntity;
            }
        }

        public override IElementDefinition ElementDefinition
        {
            get
            {
                return PersistanceDefinition;
            }
        }

        public override string TypeName
        {
            get
            {
                return Lantaria.Vm600.Properties.Resources.OperatingModeBooleanEntity_TypeName;
            }
        }

        public override string Name
        {
            get
            {
                // The fixed type name, " - ", and then the mode's localized text, so two entities
                // on one device with different modes get distinct names.
                return Lantaria.Vm600.Properties.Resources.OperatingModeBooleanEntity_TypeName + " - " + OperatingMode.GetLocalizedString();;
            }
        }

        public override string SerializationDisplayedIdentifier
        {
            get
            {
                IEnumerable<IConfigurationNode> nodes;
                // Uses the localized mode text rather than TypeName as the suffix after the
                // device's hardware-view path.
                return Device.GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out nodes) + " - " + OperatingMode.GetLocalizedString();
            }
        }

        public override bool IsActive 
        {
            get
            {
                return Device.IsActive;
            }
        }

        public override IDevice Device
        {
            get
            {
                return Parent as Mpc4g2Device;
            }
        }

        internal Mpc4g2OperatingModeBooleanEntity()
        {
        }

        /// <summary>
        /// Creates an entity for a given mode; the parameterless and Guid constructors leave
        /// OperatingMode at its default until it is set.
        /// </summary>
        public Mpc4g2OperatingModeBooleanEntity(Mpc4g2OperatingMode moduleOperatingModeIndex)
        {
            this.OperatingMode = moduleOperatingModeIndex;
        }

        internal Mpc4g2OperatingModeBooleanEntity(System.Guid id): base(id)
        {
        }
    }
}

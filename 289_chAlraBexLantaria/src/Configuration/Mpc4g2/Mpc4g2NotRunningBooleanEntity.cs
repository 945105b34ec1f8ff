/*
 * Represents a device-level "not running" boolean entity that may drive logical function inputs
 * and relays. Device is the Parent cast to Mpc4g2Device, and both IsActive and
 * SerializationDisplayedIdentifier read from it, so the entity must be placed directly under a
 * device. Its persistence definition uses a dedicated Vm600 package identifier, no properties of
 * its own, a Guid factory, and the Mpc4g2BooleanEntity definition as its base.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.ObjectDefinition;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    public class Mpc4g2NotRunningBooleanEntity : Mpc4g2BooleanEntity, ILogicalFunctionInput, IRelayInput
    {
        public static readonly PersistedElementDefinition<Mpc4g2NotRunningBooleanEntity> PersistanceDefinition;

        protected override ConfigurationNodeType NodeType
        {
            get
            {
                return Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2NotRunningBooleanEntity;
            }
        }

        public override IElementDefinition ElementDefinition
        {
            get
            {
                return PersistanceDefinition;
            }
        }

        public override IDevice Device
        {
            get
            {
                // Null when the parent is not an Mpc4g2Device, because the as cast yields null
                // instead of throwing.
                return Parent as Mpc4g2Device;
            }
        }

        public override bool IsActive
        {
            get
            {
                return Device.IsActive;
            }
        }

        public override string TypeName
        {
            get
            {
                return ch.AlraBex.Lantaria.Localization.Packages.Vm600.Mpc4g2.Mpc4NotRunning;
            }
        }

        public override string Name
        {
            get
            {
                // Every instance shows the same name; the owning device appears only in
                // SerializationDisplayedIdentifier.
                return TypeName;
            }
        }

        public override string SerializationDisplayedIdentifier
        {
            get
            {
                IEnumerable<IConfigurationNode> nodes;
                // Joins the device's hardware-view path and the localized type name with " - ", so
                // the identifier names both the device and the state.
                return Device.GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out nodes) + " - " + TypeName;
            }
        }

        /// <summary>
        /// Both constructors are internal; the Guid constructor is the one the persistence factory
        /// calls when loading a stored entity.
        /// </summary>
        internal Mpc4g2NotRunningBooleanEntity()
        {
        }

        internal Mpc4g2NotRunningBooleanEntity(System.Guid id) : base(id)
        {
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

        static Mpc4g2NotRunningBooleanEntity()
        {
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2NotRunningBooleanEntity>(
          Lantaria.Vm600.ConfigurationPackageIdentifierProvider.Vm600Mpc4g2NotRunningBooleanEntityIdentifier,
          new IPropertyDefinition<Mpc4g2NotRunningBooleanEntity>[0],
          id => new Mpc4g2NotRunningBooleanEntity(id),
          Mpc4g2BooleanEntity.PersistanceDefinition);
        }
    }
}

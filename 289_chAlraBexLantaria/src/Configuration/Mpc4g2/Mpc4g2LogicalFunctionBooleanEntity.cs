/*
 * Represents the boolean output of a logical function, which can be wired as a relay input but
 * does not implement ILogicalFunctionInput. Its parent is expected to be an Mpc4g2LogicalFunction:
 * Name and Device read that function's name and device, while IsActive and
 * SerializationDisplayedIdentifier read ConfigurationNode. Both constructors are internal, so
 * instances are created only inside the assembly, including by the persistence factory registered
 * in the static constructor.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global;
using ch.AlraBex.Lantaria.Vm600.Extension;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    public class Mpc4g2LogicalFunctionBooleanEntity : Mpc4g2BooleanEntity, IRelayInput
    {
        public static readonly PersistedElementDefinition<Mpc4g2LogicalFunctionBooleanEntity> PersistanceDefinition;

        protected override ConfigurationNodeType NodeType
        {
            get
            {
                return Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2LogicalFunctionBooleanEntity;
            }
        }

        public Mpc4g2LogicalFunction LogicalFunction
        {
            get
            {
                return Parent as Mpc4g2LogicalFunction;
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
                return ch.AlraBex.Lantaria.Localization.Packages.Vm600.LogicalFunction.LogicalFunctionOutput;
            }
        }

        public override string Name 
        {
            get
            {
                // Covers a parent that is absent or is not a logical function, where the as cast
                // in LogicalFunction yields null; the name is then null rather than a partial
                // string.
                if (LogicalFunction == null)
                {
                    return null;
                }

                // For a function named "LF1", this gives "LF1", a space, and then the localized
                // output suffix.
                return LogicalFunction.Name + " " + ch.AlraBex.Lantaria.Localization.Packages.Vm600.LogicalFunction.Output;
            }
        }

        public override string SerializationDisplayedIdentifier
        {
            get
            {
                IEnumerable<IConfigurationNode> nodes;
                // Appends the localized output suffix, not TypeName, after the hardware-view path
                // with a " - " separator.
                return ConfigurationNode.GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out nodes) + " - " + ch.AlraBex.Lantaria.Localization.Packages.Vm600.LogicalFunction.Output;
            }
        }

        public override bool IsActive
        {
            get
            {
                return ConfigurationNode.IsActive;
            }
        }

        public override IDevice Device
        {
            get
            {
                return LogicalFunction.Device;
            }
        }

        internal Mpc4g2LogicalFunctionBooleanEntity()
        {
        }

        internal Mpc4g2LogicalFunctionBooleanEntity(System.Guid id) : base(id)
        {
        }

        public bool IsSupportedForRelayInput
        {
            get
            {
                return true;
            }
        }

        static Mpc4g2LogicalFunctionBooleanEntity()
        {
            // Registers under a dedicated Vm600 package identifier rather than the shared Mpc4g2
            // package id, with no properties of its own, a Guid factory, and the
            // Mpc4g2BooleanEntity definition as its base.
            PersistanceDefinition = new PersistedElementDefinition<Mpc4g2LogicalFunctionBooleanEntity>(
          Lantaria.Vm600.ConfigurationPackageIdentifierProvider.Vm600Mpc4g2LogicalFunctionBooleanEntityIdentifier,
          new IPropertyDefinition<Mpc4g2LogicalFunctionBooleanEntity>[0],
          id => new Mpc4g2LogicalFunctionBooleanEntity(id),
          Mpc4g2BooleanEntity.PersistanceDefinition);
        }
    }
}

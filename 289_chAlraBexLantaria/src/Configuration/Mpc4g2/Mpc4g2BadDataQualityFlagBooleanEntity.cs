/*
 * Models the bad-data-quality flag of an Mpc4g2 static data entity as a boolean entity with no
 * persisted properties of its own. It reads its device, activity and amplitude scalar component
 * from the parent data entity. It accepts being a logical function or relay input only when both
 * it and that data entity are enabled. Its serialization identifier is the device's hardware path
 * followed by the type name.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationValidationFramework;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    public class Mpc4g2BadDataQualityFlagBooleanEntity : Mpc4g2MeasurementInputBooleanEntity
    {
        /// <summary>
        /// The empty property array means only base-definition properties are stored; the factory
        /// rebuilds instances from their Guid.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2BadDataQualityFlagBooleanEntity> PersistanceDefinition = new PersistedElementDefinition<Mpc4g2BadDataQualityFlagBooleanEntity>("Mpc4g2BadDataQualityFlagBooleanEntity", new IPropertyDefinition<Mpc4g2BadDataQualityFlagBooleanEntity>[0], (Guid id) => new Mpc4g2BadDataQualityFlagBooleanEntity(id), Mpc4g2MeasurementInputBooleanEntity.PersistanceDefinition);

        protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2BadDataQualityFlagBooleanEntity;

        private bool IsSupportedForInput
        {
            get
            {
                // With no parent data entity, `DataEntity?.IsDisabled == false` compares null with
                // false and yields false, so the flag is rejected. Example: an enabled flag under
                // an enabled data entity gives true.
                if (!base.IsDisabled)
                {
                    return DataEntity?.IsDisabled == false;
                }
                return false;
            }
        }

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Null when the parent is not an IMpc4g2StaticDataEntity; Device and ScalarComponent
        /// handle that through null-conditional access, IsActive does not.
        /// </summary>
        public IMpc4g2StaticDataEntity DataEntity => base.Parent as IMpc4g2StaticDataEntity;

        public override string TypeName => Lantaria.Vm600.Properties.Resources.Mpc4g2BadDataQualityFlagBooleanEntity_TypeName;

        public override string Name => Lantaria.Vm600.Properties.Resources.Mpc4g2BadDataQualityFlagBooleanEntity_Name;

        public override IDevice Device => DataEntity?.ProcessingBlock?.Device;

        /// <summary>
        /// Uses the device's path rather than the data entity's, followed by the fixed type name.
        /// </summary>
        public override string SerializationDisplayedIdentifier => Device.GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out _) + "/" + TypeName;

        public override bool IsActive => DataEntity.IsActive;

        public override bool IsSupportedForLogicalFunctionInput => IsSupportedForInput;

        public override bool IsSupportedForRelayInput => IsSupportedForInput;

        public override Mpc4g2ScalarComponent ScalarComponent => DataEntity?.AmplitudeScalarComponent;

        public Mpc4g2BadDataQualityFlagBooleanEntity()
        {
        }

        public Mpc4g2BadDataQualityFlagBooleanEntity(Guid id)
            : base(id)
        {
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.MetaData;
using ch.AlraBex.Lantaria.Configuration.DataEntities.PhysicalQuantityProvider;
using ch.AlraBex.Lantaria.Configuration.Hydro.Properties;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Hydro
{
    public class HydroVectorDataEntity : HydroStaticDataEntity, IVectorDataEntity
    {
        /// <summary>
        /// Created in Initialize by both constructors, so ScalarComponents never holds nulls once
        /// construction has finished.
        /// </summary>
        private HydroVectorAmplitudeScalarComponent _amplitudeScalarComponent;
        private HydroVectorPhaseScalarComponent _phaseScalarComponent;

        public static readonly PersistedElementDefinition<HydroVectorDataEntity> PersistanceDefinition;

        protected override ConfigurationNodeType NodeType
        {
            get { return HydroConfigurationNodeTypeProvider.VectorDataEntity; }
        }

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        public override IEnumerable<IScalarComponent> ScalarComponents
        {
            // A new array is returned on each call, in the fixed order amplitude then phase.
            get { return new IScalarComponent[] { _amplitudeScalarComponent, _phaseScalarComponent }; }
        }

        public override DataType DataType
        {
            get { return DataType.Vector; }
        }

        public override string AutoUserId
        {
            get
            {
                StringBuilder autoUserId = new StringBuilder(Properties.Resources.E10DataEntityName);
                // Without a processing block, entities is null and the plain name is returned. The
                // number is added only when the block holds more than one static entity.
                List < HydroStaticDataEntity > entities = ProcessingBlock?.GetEntities<HydroStaticDataEntity>().Values.ToList();
                if (entities?.Count > 1)
                {
                    // Example: with three static entities and this one second in the list, "2" is
                    // appended. If this entity is not in the list, IndexOf gives -1, the number
                    // becomes 0, and the "#" format writes nothing.
                    autoUserId.Append((entities.IndexOf(this) + 1).ToString("#"));
                }
                return autoUserId.ToString();
            }
        }

        public PhysicalQuantity PhasePhysicalQuantity { get { return SystemUnitsProvider.PhysicalQuantities.Angle; } }

        public Rectifier PhasePreferredRectifier { get { return null; } }

        public Rectifier PhaseMeasuredDataRectifier { get { return null; } }

        /// <summary>
        /// 360 degrees, converted to the default unit of the angle quantity.
        /// </summary>
        public PhysicalValue PhaseMaxFullDisplayValue { get { return new PhysicalValue(360, SystemUnitsProvider.Units.Degree).ConvertTo(SystemUnitsProvider.PhysicalQuantities.Angle.DefaultUnit); } }

        public PhysicalValue PhaseMinFullDisplayValue { get { return new PhysicalValue(0, SystemUnitsProvider.Units.Degree).ConvertTo(SystemUnitsProvider.PhysicalQuantities.Angle.DefaultUnit); } }

        public PhysicalValue XMaxFullDisplayValue { get { return MaxFullDisplayValue; } }

        /// <summary>
        /// Mirrors the maximum around zero, so a maximum of 10 gives an X range of -10 to 10. No
        /// minimum is given while the maximum is unset.
        /// </summary>
        public PhysicalValue XMinFullDisplayValue { get { return MaxFullDisplayValue == null ? null : MaxFullDisplayValue * -1; } }

        public PhysicalValue YMaxFullDisplayValue { get { return MaxFullDisplayValue; } }

        public PhysicalValue YMinFullDisplayValue { get { return MaxFullDisplayValue == null ? null : MaxFullDisplayValue * -1; } }

        public HydroVectorDataEntity(MeasurementTypeIdentifier measurementTypeIdentifier)
            : base(measurementTypeIdentifier)
        {
            Initialize();
        }

        /// <summary>
        /// Loading by id still creates both scalar components, because they are not persisted.
        /// </summary>
        public HydroVectorDataEntity(Guid id)
            : base(id)
        {
            Initialize();
        }

        private void Initialize()
        {
            _amplitudeScalarComponent = new HydroVectorAmplitudeScalarComponent(this);
            _phaseScalarComponent = new HydroVectorPhaseScalarComponent(this);
        }

        static HydroVectorDataEntity()
        {
            // The definition adds no properties of its own, builds entities through the id
            // constructor and inherits the alarm properties from the static entity definition.
            PersistanceDefinition = new PersistedElementDefinition<HydroVectorDataEntity>(
               "HydroVectorDataEntity",
               new Lantaria.ObjectDefinition.PropertyDefinition.IPropertyDefinition<HydroVectorDataEntity>[0],
               id => new HydroVectorDataEntity(id), HydroStaticDataEntity.PersistanceDefinition);
        }
    }
}

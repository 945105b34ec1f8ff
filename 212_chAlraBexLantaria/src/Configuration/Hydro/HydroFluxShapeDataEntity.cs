/*
 * Persistable shape entity for hydro flux data. Its definition adds no properties, supplies an
 * id-based factory for restoring instances and chains to the shape base definition. Node type and
 * element definition mark it as a flux shape.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Hydro
{
    public class HydroFluxShapeDataEntity : HydroShapeDataEntity
    {
        public static readonly PersistedElementDefinition<HydroFluxShapeDataEntity>
            PersistanceDefinition = new PersistedElementDefinition<HydroFluxShapeDataEntity>(nameof(HydroFluxShapeDataEntity),
                                                                                              new IPropertyDefinition<HydroFluxShapeDataEntity>[0],
                                                                                              id => new HydroFluxShapeDataEntity(id),
                                                                                              HydroShapeDataEntity.PersistanceDefinition);
        

        protected override ConfigurationNodeType NodeType
            => HydroConfigurationNodeTypeProvider.HydroFluxShape;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// The parent is cast directly, so a parent that is not an IHydroFluxProbe throws
        /// InvalidCastException, while a null parent yields null.
        /// </summary>
        public IHydroFluxProbe Probe => (IHydroFluxProbe)Parent;

        public HydroFluxShapeDataEntity(MeasurementTypeIdentifier measurementTypeIdentifier)
            : base(measurementTypeIdentifier)
        {
        }

        /// <summary>
        /// The constructor the persistence factory uses to recreate an entity with its stored id.
        /// </summary>
        public HydroFluxShapeDataEntity(Guid id)
            : base(id)
        {
        }
    }
}

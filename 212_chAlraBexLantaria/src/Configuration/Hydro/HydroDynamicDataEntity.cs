/*
 * Base for hydro entities carrying time-sampled data. It registers a persistence definition
 * chained to the hydro base definition and exposes the parent's sampling settings. It also maps a
 * sampling mode to the physical quantity used for the time axis.
 */
using System;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Hydro
{
    public abstract class HydroDynamicDataEntity : HydroDataEntity, IDynamicDataEntity
    {
        /// <summary>
        /// Declares no persisted properties of its own and gives no factory, since the class is
        /// abstract. The last argument chains it to the base definition.
        /// </summary>
        public static readonly PersistedElementDefinition<HydroDynamicDataEntity>
            PersistanceDefinition = new PersistedElementDefinition<HydroDynamicDataEntity>(nameof(HydroDynamicDataEntity),
                new IPropertyDefinition<HydroDynamicDataEntity>[0],
                HydroDataEntity.PersistanceDefinition);

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <summary>
        /// Null when there is no concrete parent.
        /// </summary>
        public ISamplingSettings Sampling => ConcreteParent?.GetSamplingSettings();

        protected HydroDynamicDataEntity(Guid id)
            : base(id)
        {
        }

        public HydroDynamicDataEntity(MeasurementTypeIdentifier measurementTypeIdentifier)
            : base(measurementTypeIdentifier)
        {
            
        }
        
        public virtual PhysicalQuantity GetTimePhysicalQuantity(SamplingMode samplingMode)
        {
            // FixedFrequency yields Time and OrderTracked yields TrackedTime. Any other mode
            // throws NotSupportedException, so a new mode needs a case here or an override.
            switch (samplingMode)
            {
                case SamplingMode.FixedFrequency:
                    return SystemUnitsProvider.PhysicalQuantities.Time;
                case SamplingMode.OrderTracked:
                    return SystemUnitsProvider.PhysicalQuantities.TrackedTime;
                default:
                    throw new NotSupportedException();
            }
        }
    }
}

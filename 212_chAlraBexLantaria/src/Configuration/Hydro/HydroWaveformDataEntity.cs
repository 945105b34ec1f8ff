using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.MetaData;
using ch.AlraBex.Lantaria.Configuration.Hydro.Properties;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Hydro
{
    public class HydroWaveformDataEntity : HydroDynamicDataEntity, IStandardWaveformDataEntity
    {
        public static readonly PersistedElementDefinition<HydroWaveformDataEntity> PersistanceDefinition;

        protected override ConfigurationNodeType NodeType { get { return HydroConfigurationNodeTypeProvider.HydroWaveformDataEntity; } }

        public override IElementDefinition ElementDefinition { get { return PersistanceDefinition; } }

        public override DataType DataType { get { return DataType.Waveform; } }

        public override Rectifier MeasuredDataRectifier { get { return null; } }

        public override string AutoUserId
        {
            get
            {
                StringBuilder autoUserId = new StringBuilder(Properties.Resources.WaveformDataEntityName);
                // Counts dynamic entities, not static ones. With one entity or no processing
                // block, the name has no number.
                List < HydroDynamicDataEntity > entities = ProcessingBlock?.GetEntities<HydroDynamicDataEntity>().Values.ToList();
                if (entities?.Count > 1)
                {
                    autoUserId.Append((entities.IndexOf(this) + 1).ToString("#"));
                }
                return autoUserId.ToString();
            }
        }

        /// <summary>
        /// Gets the number of points
        /// </summary>
        public int PointCount
        {
            get
            {
                // Is 0 when the entity has no parent of the expected type.
                return ConcreteParent?.PointCount ?? 0;
            }
        }

        #region IWaveformDataEntity

        PhysicalValue IWaveformDataEntity.SamplingDuration
        {
            get
            {
                // A zero rate returns null instead of dividing by zero.
                if (object.Equals(Sampling.Rate, 0f))
                {
                    return null;
                }
                Unit unit;
                // Fixed-frequency sampling measures duration in seconds and order-tracked sampling
                // in tracked revolutions. Any other mode throws NotSupportedException.
                switch (Sampling.Mode)
                {
                    case SamplingMode.FixedFrequency:
                        unit = SystemUnitsProvider.Units.Second;
                        break;
                    case SamplingMode.OrderTracked:
                        unit = SystemUnitsProvider.Units.TrackedTimeRevolution;
                        break;
                    default:
                        throw new NotSupportedException();
                }
                // Example: 1024 points at a rate of 256 give a duration of 4. Multiplying by 1f
                // makes this a float division, so 1000 points at a rate of 3 give about 333.33
                // instead of a truncated result.
                return new PhysicalValue(PointCount * 1f / Sampling.Rate, unit);
            }
        }

        #endregion
      
        public HydroWaveformDataEntity(MeasurementTypeIdentifier measurementTypeIdentifier) : base(measurementTypeIdentifier)
        {
        }

        public HydroWaveformDataEntity(Guid id) : base(id)
        {
        }

        /// <summary>
        /// Left empty, so this entity adds no metadata.
        /// </summary>
        protected override void FillMetaData(MetaDataCollection collection)
        {
        }

        static HydroWaveformDataEntity()
        {
            PersistanceDefinition = new PersistedElementDefinition<HydroWaveformDataEntity>(
               "HydroWaveformDataEntity",
               new Lantaria.ObjectDefinition.PropertyDefinition.IPropertyDefinition<HydroWaveformDataEntity>[0],
               id => new HydroWaveformDataEntity(id), HydroDynamicDataEntity.PersistanceDefinition);
        }
    }
}

/*
 * Configures a generic waveform data entity under a generic channel processing block. It holds the
 * waveform's point count, its default display range and its sampling-derived duration. Duration is
 * computed from the point count and the inherited sampling settings, and its unit follows the
 * sampling mode. A single waveform point sub-entity is created on first use and returned both
 * through SubEntities and by id lookup. A persistence definition built in the static constructor
 * saves the point count and the display range, and chains to the dynamic data entity's definition.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Configuration.Generic
{
	public class GenericWaveformDataEntity : GenericDynamicDataEntity, IStandardWaveformDataEntity, IGenericChannelDataEntity
	{
	    private PhysicalValue _defaultMinFullDisplayValue;
        private PhysicalValue _defaultMaxFullDisplayValue;
	    private WaveformPointDataEntity _waveformPointDataEntity;

        public static readonly PersistedElementDefinition<GenericWaveformDataEntity> PersistanceDefinition;

        protected override ConfigurationNodeType NodeType
		{
			get { return GenericConfigurationNodeTypeProvider.GenericWaveformDataEntity; }
		}

	    public override IElementDefinition ElementDefinition
	    {
	        get { return PersistanceDefinition; }
	    }

	    public override DataType DataType
		{
			get { return DataType.Waveform; }
		}

		[DependsOnProperty("Parent")]
		public GenericChannelProcessingBlock GenericChannelProcessingBlock
		{
			get { return GetValue<GenericChannelProcessingBlock>("Parent"); }
		}

		public override IPoint Point
		{
			get { return GenericChannelProcessingBlock; }
		}

	    public int PointCount { get; set; }

	    /// <summary>
	    /// The getter passes the stored value through GetFullDisplayValueSafe, so what is read or
	    /// persisted may differ from what was set.
	    /// </summary>
	    public PhysicalValue DefaultMinFullDisplayValue
	    {
	        get
	        {
                return GetFullDisplayValueSafe(_defaultMinFullDisplayValue);
            }
	        set
	        {
                _defaultMinFullDisplayValue = value;
	        }
	    }

	    public PhysicalValue DefaultMaxFullDisplayValue
	    {
	        get
	        {
                return GetFullDisplayValueSafe(_defaultMaxFullDisplayValue);
	        }
	        set
	        {
                _defaultMaxFullDisplayValue = value;
	        }
	    }

	    /// <summary>
	    /// Returns null without sampling settings or when the rate's magnitude is below 1e-11,
	    /// which avoids dividing by zero. Otherwise the result is PointCount / Rate, so 1024 points
	    /// at a rate of 2048 give 0.5 s in fixed-frequency mode. In order-tracked mode the result
	    /// is in tracked revolutions, and any other mode throws NotSupportedException.
	    /// </summary>
	    public PhysicalValue SamplingDuration 
        {
            get
            {
                if (SamplingSettings == null || Math.Abs(SamplingSettings.Rate) < 1e-11f)
                {
                    return null;
                }
                Unit units;

                switch (SamplingSettings.Mode)
                {
                    case SamplingMode.FixedFrequency:
                        units = SystemUnitsProvider.Units.Second;
                        break;
                    case SamplingMode.OrderTracked:
                        units = SystemUnitsProvider.Units.TrackedTimeRevolution;
                        break;
                    default:
                        throw new NotSupportedException();
                }
                return new PhysicalValue((PointCount*1f)/(SamplingSettings.Rate), units);
            }
        }

        /// <summary>
        /// Only forwards to the default range, so the display range follows
        /// DefaultMinFullDisplayValue and DefaultMaxFullDisplayValue.
        /// </summary>
        public PhysicalValue MinFullDisplayValue
        {
            get { return DefaultMinFullDisplayValue; }
        }

        public PhysicalValue MaxFullDisplayValue
        {
            get { return DefaultMaxFullDisplayValue; }
        }

        /// <summary>
        /// Created on first access and reused after that, so SubEntities and GetSubDataEntity
        /// return the same instance.
        /// </summary>
        public WaveformPointDataEntity WaveformPointDataEntity
        {
            get
            {
                if( _waveformPointDataEntity == null )
                {
                    _waveformPointDataEntity = new WaveformPointDataEntity(this);
                }
                return _waveformPointDataEntity;
            }
        }

	    public override IEnumerable<IDataEntity> SubEntities
	    {
	        get
	        {
                return new[] { WaveformPointDataEntity };
	        }
	    }

        #region constructor

        /// <summary>
        /// The display range persists through its getters, so the saved values are the results of
        /// GetFullDisplayValueSafe. The factory and the chained GenericDynamicDataEntity definition
        /// work as in the other generic entities.
        /// </summary>
        static GenericWaveformDataEntity()
        {
            var persistanceDefinition = new IPropertyDefinition<GenericWaveformDataEntity>[]
            {
                new ObjectDefinition<GenericWaveformDataEntity, int>("PointCount", entity =>entity.PointCount, (entity, v) => entity.PointCount = v, true),
                new ObjectDefinition<GenericWaveformDataEntity, PhysicalValue>("DefaultMaxFullDisplayValue", entity =>entity.DefaultMaxFullDisplayValue, (entity, v) => entity.DefaultMaxFullDisplayValue = v, true),
                new ObjectDefinition<GenericWaveformDataEntity, PhysicalValue>("DefaultMinFullDisplayValue", entity =>entity.DefaultMinFullDisplayValue, (entity, v) => entity.DefaultMinFullDisplayValue = v, true)
            };

            PersistanceDefinition = new PersistedElementDefinition<GenericWaveformDataEntity>(
                "GenericWaveformDataEntity",
                persistanceDefinition,
                id => new GenericWaveformDataEntity(id), GenericDynamicDataEntity.PersistanceDefinition);
        }
	  
	    public GenericWaveformDataEntity()
		{
            SetDefaultValues();
		}

		public GenericWaveformDataEntity(Guid id)
			: base(id)
		{
            SetDefaultValues();
		}

        #endregion

        /// <summary>
        /// Maps the sampling mode the same way as SamplingDuration maps its unit. A new mode must
        /// be added to both switches, or both will throw NotSupportedException.
        /// </summary>
        public PhysicalQuantity GetTimePhysicalQuantity(SamplingMode samplingMode)
        {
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

	    /// <summary>
	    /// Returns null for any id other than the point sub-entity's SubId. It also returns null
	    /// when that sub-entity is not a T.
	    /// </summary>
	    public override T GetSubDataEntity<T>(Guid subId)
        {
            if (subId != WaveformPointDataEntity.SubId) { return default(T); }
            return WaveformPointDataEntity as T;
        }

	    protected override T GetProcessingBlock<T>()
		{
			return GenericChannelProcessingBlock as T;
		}

	    /// <summary>
	    /// Sets 1024 points and a range of 0 to 1 in the entity's Unit, as that Unit stands when
	    /// the constructor body runs after the base constructor.
	    /// </summary>
	    private void SetDefaultValues()
	    {
	        PointCount = 1024;
            DefaultMaxFullDisplayValue = new PhysicalValue(1f, Unit);
            DefaultMinFullDisplayValue = new PhysicalValue(0f, Unit);
	    }
	}
}

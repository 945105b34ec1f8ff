/*
 * A waveform data entity that stores no properties of its own and takes nearly everything from its
 * owner, read through the "EntityOwner" value: name, description, disabled state, point count,
 * physical quantity, sampling, processing block and speed reference. It exposes a single lazily
 * created point sub-entity, which both SubEntities and GetSubDataEntity return. Sampling duration
 * is the owner's point count divided by the sampling rate, with a time or tracked-time unit picked
 * by sampling mode. The static constructor registers a persistence definition with an empty
 * property list, so only what the base definition holds is persisted.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.MetaData;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.DataEntities;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Units;
using Rectifier = ch.AlraBex.Lantaria.Rectifier;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    public class Mpc4g2DirectWaveformDataEntity : Mpc4g2DataEntity, IMpc4g2DirectWaveformDataEntity
    {
        /// <summary>
        /// Created on the first read of WaveformPointDataEntity and then kept, so every caller gets
        /// the same sub-entity instance.
        /// </summary>
        private WaveformPointDataEntity _waveformPointDataEntity;
        public static readonly PersistedElementDefinition<Mpc4g2DirectWaveformDataEntity> PersistanceDefinition;

        protected override ConfigurationNodeType NodeType
        {
            get { return Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DirectDataEntity; }
        }

        public DirectDataQueryMode QueryMode 
        { 
            get { return DirectDataQueryMode.LastModifiedDataIfAny; } 
        }

        public override string Name
        {
            get
            {
                // The name always follows the owner's waveform; with no owner or no waveform the
                // helper receives null.
                return DirectWaveformDataEntityHelper.GetDataEntityName(EntityOwner?.Waveform?.Name);
            }
            set 
            {
                //not setable
            }
        }

        public override string Description 
        {
            get
            {
                return EntityOwner?.Waveform?.Description;
            } 
            set
            {
                //not setable
            }
        }

        /// <summary>
        /// Hides the base EntityOwner with the owner interface type; most members below read
        /// through it and fall back to null, -1 or false when it is null.
        /// </summary>
        [DependsOnProperty("Parent")]
        public new IMpc4g2DirectWaveformDataEntityOwner EntityOwner
        {
            get { return GetValue<IMpc4g2DirectWaveformDataEntityOwner>("EntityOwner"); }
        }

        public WaveformPointDataEntity WaveformPointDataEntity
        {
            get
            {
                if (_waveformPointDataEntity == null)
                {
                    _waveformPointDataEntity = new WaveformPointDataEntity(this);
                }

                return _waveformPointDataEntity;
            }
        }

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        public int PointCount
        {
            get
            {
                // Yields -1 when there is no owner.
                return EntityOwner?.PointCount ?? -1;
            }
        }

        public PhysicalValue MaxFullDisplayValue
        {
            // Max and min simply return the defaults, since no override value is stored here.
            get { return DefaultMaxFullDisplayValue; }
        }

        public PhysicalValue MinFullDisplayValue
        {
            get { return DefaultMinFullDisplayValue; }
        }

        public PhysicalValue DefaultMaxFullDisplayValue
        {
            get
            {
                // EntityOwner is dereferenced without a null check here, so this needs an owner to
                // be set.
                return EntityOwner.GetMaxFullDisplayValue(this, true, true);
            }
        }

        public PhysicalValue DefaultMinFullDisplayValue
        {
            get
            {
                // Passes MeasuredDataRectifier, which this class always reports as null.
                return EntityOwner.GetMinFullDisplayValue(this, MeasuredDataRectifier, true, true);
            }
        }

        public Mpc4g2SamplingSettings Sampling
        {
            // The cast gives null when the owner has no sampling settings or they are not
            // Mpc4g2SamplingSettings.
            get { return EntityOwner?.Sampling as Mpc4g2SamplingSettings; }
        }

        ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings.ISamplingSettings IDynamicDataEntity.Sampling
        {
            get { return Sampling; }
        }

        PhysicalValue IWaveformDataEntity.SamplingDuration
        {
            get
            {
                // A zero rate returns null instead of dividing by zero.
                if (Sampling.Rate.Equals(0.0f))
                {
                    return null;
                }

                Unit unit;
                // Only the two supported modes pick a unit; any other mode throws
                // NotSupportedException.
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

                // The rate is cast to float, so the division is not integer division; for example,
                // 2048 points at a rate of 1024 in FixedFrequency mode give 2.0 seconds.
                return new PhysicalValue(PointCount/(float) Sampling.Rate, unit, true);
            }
        }

        public override DataType DataType
        {
            get { return DataType.Waveform; }
        }

        public override PhysicalQuantity PhysicalQuantity
        {
            get { return EntityOwner?.PhysicalQuantity; }
        }

        public override Rectifier MeasuredDataRectifier
        {
            get { return null; }
        }

        public override IEnumerable<IDataEntity> SubEntities
        {
            // Builds a new one-element array on each call, but it always holds the same cached
            // point entity.
            get { return new WaveformPointDataEntity[] {WaveformPointDataEntity}; }
        }

        public override bool IsDisabled
        {
            get
            {
                return EntityOwner?.Waveform?.IsDisabled ?? false;
            }
            // Assignments are ignored, so the value always follows the owner's waveform and is
            // false without one.
            set { }
        }

        public SensorOrientationValue SensorOrientation
        {
            // Null when there is no processing block or it has no input channel.
            get { return ProcessingBlock?.InputChannel?.SensorOrientation; }
        }

        internal Mpc4g2DirectWaveformDataEntity()
        {
        }

        internal Mpc4g2DirectWaveformDataEntity(Guid id) : base(id)
        {
        }

        static Mpc4g2DirectWaveformDataEntity()
        {
            // Uses the XML tag "DirectWaveformDataEntity", no own property definitions, an
            // id-based factory and Mpc4g2DataEntity's definition as parent.
            PersistanceDefinition =
                new PersistedElementDefinition<Mpc4g2DirectWaveformDataEntity>("DirectWaveformDataEntity",
                    new IPropertyDefinition<Mpc4g2DirectWaveformDataEntity>[0],
                    id => new Mpc4g2DirectWaveformDataEntity(id), Mpc4g2DataEntity.PersistanceDefinition, null);
        }

        PhysicalQuantity IWaveformDataEntity.GetTimePhysicalQuantity(SamplingMode samplingMode)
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

        public override T GetSubDataEntity<T>(Guid subId)
        {
            // Only the cached point entity's SubId matches; any other id, or a T the entity cannot
            // be cast to, gives null.
            if (subId != WaveformPointDataEntity.SubId)
            {
                return null;
            }

            return WaveformPointDataEntity as T;
        }

        public override bool IsHidden(ConfigurationView view)
        {
            // Hidden in every configuration view.
            return true;
        }

        protected override T GetProcessingBlock<T>()
        {
            return EntityOwner?.ProcessingBlock as T;
        }

        protected override IScalarDataEntity GetSpeedReference()
        {
            return EntityOwner?.SpeedReference;
        }

        protected override void GetParents(List<IConfigurationNode> parents)
        {
            // The owner is the only parent; nothing is added when it is null.
            EntityOwner.DoIfNotNull(parents.Add);
        }

        protected override void FillMetaData(MetaDataCollection collection)
        {
            // The base metadata comes first, then sampling mode, bandwidth and waveform resolution
            // are appended.
            base.FillMetaData(collection);

            collection.Add(Mpc4g2MetaData.SamplingMode);
            collection.Add(Mpc4g2MetaData.Bandwidth);
            collection.Add(Mpc4g2MetaData.WaveformResolution);
        }
    }
}

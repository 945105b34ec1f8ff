/*
 * Dynamic hydro entity for rotor data. Pole count and numbering direction come from a
 * HydroProcessingBlockBase, and point count and sampling duration come from the concrete parent.
 * It exposes one waveform point sub-entity, created on first use and reused afterwards. Its
 * automatic user id follows the pole pattern but with an unpadded index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Hydro
{
    public class HydroRotorDataEntity : HydroDynamicDataEntity, IRotorDataEntity
    {
        private WaveformPointDataEntity _waveformPointDataEntity;

        public static readonly PersistedElementDefinition<HydroRotorDataEntity>
            PersistanceDefinition = new PersistedElementDefinition<HydroRotorDataEntity>(nameof(HydroRotorDataEntity),
                                                                                         new IPropertyDefinition<HydroRotorDataEntity>[0],
                                                                                         id => new HydroRotorDataEntity(id),
                                                                                         HydroDynamicDataEntity.PersistanceDefinition);


        protected override ConfigurationNodeType NodeType => HydroConfigurationNodeTypeProvider.RotorDataEntity;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public override DataType DataType => DataType.Rotor;

        /// <summary>
        /// Measured rotor data has no rectifier.
        /// </summary>
        public override Rectifier MeasuredDataRectifier => null;

        private static string FamilyName => Properties.Resources.RotorDataEntityName;

        /// <summary>
        /// The third of four rotors gives FamilyName + "_3", with no zero padding, unlike pole ids.
        /// A single rotor gets only FamilyName and the underscore.
        /// </summary>
        public override string AutoUserId
        {
            get
            {
                var builder = new StringBuilder($"{FamilyName}_");

                var rotors = ProcessingBlock?.GetEntities<HydroRotorDataEntity>().Values
                                            .ToList();

                if (rotors?.Count > 1)
                {
                    builder.Append((rotors.IndexOf(this) + 1).ToString());
                }

                return builder.ToString();
            }
        }

        public int PoleCount
        {
            get
            {
                // Only a HydroProcessingBlockBase supplies pole data. Any other block, or none,
                // throws InvalidOperationException, and NumerotationDirection follows the same
                // rule.
                if (ProcessingBlock is HydroProcessingBlockBase processingBlock)
                {
                    return processingBlock.PoleCount;
                }

                throw new InvalidOperationException("ProcessingBlock doesn't support PoleGapGroups");
            }
        }

        public RotationDirection NumerotationDirection
        {
            get
            {
                if (ProcessingBlock is HydroProcessingBlockBase processingBlock)
                {
                    return processingBlock.NumerotationDirection;
                }

                throw new InvalidOperationException("ProcessingBlock doesn't support PoleGapGroups");
            }
        }

        /// <summary>
        /// Unlike SamplingDuration, this reads ConcreteParent without a null check, so it needs a
        /// parent.
        /// </summary>
        public int PointCount => ConcreteParent.PointCount;

        public PhysicalValue SamplingDuration => ConcreteParent?.GetSamplingDuration();

        /// <summary>
        /// Created on first access with this entity as owner and then kept, so SubEntities and
        /// GetSubDataEntity share one instance.
        /// </summary>
        public WaveformPointDataEntity WaveformPointDataEntity
            => _waveformPointDataEntity ?? (_waveformPointDataEntity = new WaveformPointDataEntity(this));

        public override IEnumerable<IDataEntity> SubEntities => new[] { WaveformPointDataEntity };

        public HydroRotorDataEntity(MeasurementTypeIdentifier measurementTypeIdentifier)
            : base(measurementTypeIdentifier)
        {
           
        }

        public HydroRotorDataEntity(Guid id)
            : base(id)
        {

        }

        /// <summary>
        /// Only the waveform sub-entity's SubId matches, and any other id returns null. A matching
        /// id also returns null when T is not a type the waveform entity converts to with as.
        /// </summary>
        public override T GetSubDataEntity<T>(Guid subId) where T : class
        {
            if (subId != WaveformPointDataEntity.SubId)
            {
                return default;
            }

            return WaveformPointDataEntity as T;
        }
    }
}

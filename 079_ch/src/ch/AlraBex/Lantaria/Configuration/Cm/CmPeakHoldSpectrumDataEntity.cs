/*
 * Configuration node for a peak-hold spectrum, holding a hold duration that is validated,
 * persisted and copied. The duration is stored as nullable, and until it is set the getter
 * substitutes a one-second default. Validation adds an activation error unless the duration,
 * converted to TimeSpan, is longer than MinimumDuration. The node's single source entity is the
 * input spectrum of its peak-hold processing. The static definition persists only Duration on top
 * of the spectrum base definition.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Cm
{
    /// <summary>
    /// Represents the peak hold spectrum configuration.
    /// </summary>
    public class CmPeakHoldSpectrumDataEntity : CmSpectrumDataEntity
    {
        public static readonly PersistedElementDefinition<CmPeakHoldSpectrumDataEntity> PersistanceDefinition;
        /// <summary>
        /// Null means "not set". Only the Duration getter resolves it, to DefaultDuration.
        /// </summary>
        private Duration? _duration;
        /// <summary>
        /// A new one-second Duration is built on every read.
        /// </summary>
        private static Duration DefaultDuration
        {
            get
            {
                return new Duration(1.0, DurationUnit.Second);
            }
        }

        protected override ConfigurationNodeType NodeType
        {
            get
            {
                return CmConfigurationNodeTypeProvider.PeakHoldSpectrum;
            }
        }

        public override IElementDefinition ElementDefinition
        {
            get
            {
                return PersistanceDefinition;
            }
        }

        /// <summary>
        /// A new array is returned on each access, so a caller that edits it cannot change what
        /// later callers see. The units run from Second up to Week.
        /// </summary>
        public static DurationUnit[] AvailableDurationUnits => new[] { DurationUnit.Second, DurationUnit.Minute, DurationUnit.Hour, DurationUnit.Day, DurationUnit.Week };

        /// <summary>
        /// Gets the minimum duration.
        /// </summary>
        public TimeSpan MinimumDuration
        {
            get
            {
                return TimeSpan.FromSeconds(1.0);
            }
        }

        /// <summary>
        /// Gets or sets the duration.
        /// </summary>
        public Duration Duration
        {
            get
            {
                var duration = this._duration;
                // The persisted-property getter also reads through here, so an unset duration is
                // saved as the default.
                if (!duration.HasValue)
                    return DefaultDuration;
                return duration.GetValueOrDefault();
            }
            set
            {
                this._duration = value;
            }
        }

        /// <summary>
        /// Gets the concrete processing.
        /// </summary>
        /// <value>
        /// The concrete processing.
        /// </value>
        public new CmPeakHoldProcessing ConcreteProcessing
        {
            get
            {
                // Looked up by the key "ConcreteProcessing" and typed as the peak-hold processing,
                // hiding the base member's type.
                return this.GetValue<CmPeakHoldProcessing>("ConcreteProcessing");
            }
        }

        public override IEnumerable<ILantariaEntity> SourceEntities
        {
            get
            {
                // The only upstream entity is the spectrum that feeds the peak-hold processing.
                return new ILantariaEntity[1] { ConcreteProcessing.PeakHoldInputSpectrum };
            }
        }

        public CmPeakHoldSpectrumDataEntity()
        {
        }

        public CmPeakHoldSpectrumDataEntity(Guid id) : base(id)
        {
        }

        /// <summary>
        /// Intentionally adds nothing, so this node contributes no child configuration nodes.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
        }

        protected override T GetProcessingBlock<T>()
        {
            // Stays default(T), which is null, when there is no Processing or its block is not a
            // T.
            T local = default(T);
            if (this.Processing != null)
                local = this.Processing.ProcessingBlock as T;
            return local;
        }

        protected override void ValidateNode(ValidationResultCollection results)
        {
            // The base spectrum checks run first, and the duration check appends to the same
            // results.
            base.ValidateNode(results);
            // Greater is strict, so the duration must exceed one second. For example, 2 s passes
            // and 1 s is reported as an activation error.
            ConfigurationValidable.ValidateProperty(this, x => (TimeSpan)x.Duration, ValidationResultLevel.ActivationError, nameof(Duration), new ComparisonWithValidator<CmPeakHoldSpectrumDataEntity, TimeSpan>(ComparisonOperator.Greater, x => this.MinimumDuration, null), results);
        }

        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);
            // Duration and Name are copied only when the source is also a peak-hold spectrum,
            // after the base copy has run.
            if (sourceNode is CmPeakHoldSpectrumDataEntity other)
            {
                Duration = other.Duration;
                Name = other.Name;
            }
        }

        static CmPeakHoldSpectrumDataEntity()
        {
            // Element "CmPeakHoldSpectrum" has a single Duration property read and written through
            // the public property. The factory builds an instance from an id, and the parent is
            // the spectrum definition.
            PersistanceDefinition = new PersistedElementDefinition<CmPeakHoldSpectrumDataEntity>("CmPeakHoldSpectrum", new IPropertyDefinition<CmPeakHoldSpectrumDataEntity>[1]
            {
              new ObjectDefinition<CmPeakHoldSpectrumDataEntity, Duration>(nameof (Duration), x => x.Duration, (x, v) => x.Duration = v, true)
            }, x => new CmPeakHoldSpectrumDataEntity(x), CmSpectrumDataEntity.PersistanceDefinition, null);
        }
    }
}

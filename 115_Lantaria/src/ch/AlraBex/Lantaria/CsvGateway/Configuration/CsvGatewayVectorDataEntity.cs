/*
 * Configures a CSV gateway channel that delivers vector data as an amplitude column plus a phase
 * column, on top of the speed and display-limit settings it inherits. Its PersistanceDefinition
 * adds the two column templates and the phase rectifier, supplies the factory that creates
 * instances from an id, and chains to the static-data definition. The phase rectifier sets the
 * phase display range, while the inherited MaxFullDisplayValue alone sets symmetric X and Y
 * ranges. GetCsvColumnNames yields the inherited columns followed by the amplitude and phase
 * columns, in that order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.CsvGateway.Configuration
{
    public class CsvGatewayVectorDataEntity : CsvGatewayStaticDataEntity, IVectorDataEntity
    {
        /// <summary>
        /// The rectifier is read and written through the private PhaseRectifier here, so loaded
        /// values skip the membership check done by the PhasePreferredRectifier setter.
        /// </summary>
        public static readonly PersistedElementDefinition<CsvGatewayVectorDataEntity> PersistanceDefinition = new
            PersistedElementDefinition<CsvGatewayVectorDataEntity>("VectorDataEntity",
                                                                   new IPropertyDefinition<CsvGatewayVectorDataEntity>[] {
                                                                        new ObjectDefinition<CsvGatewayVectorDataEntity, string>("AmplitudeCsvColumnName",
                                                                          entity => entity.AmplitudeCsvColumnNameWithPlaceholders,
                                                                          (entity, v) => entity.AmplitudeCsvColumnNameWithPlaceholders = v, true),
                                                                        new ObjectDefinition<CsvGatewayVectorDataEntity, string>("PhaseCsvColumnName",
                                                                          entity => entity.PhaseCsvColumnNameWithPlaceholders,
                                                                          (entity, v) => entity.PhaseCsvColumnNameWithPlaceholders = v, true),
                                                                        new ObjectDefinition<CsvGatewayVectorDataEntity, Rectifier>("PhaseRectifier",
                                                                          entity => entity.PhaseRectifier,
                                                                          (entity, v) => entity.PhaseRectifier = v, true) },
                                                                     id => new CsvGatewayVectorDataEntity(id),
                                                                     CsvGatewayStaticDataEntity.PersistanceDefinition);

        /// <summary>
        /// Backing store for the rectifier; CopyFrom, persistence and SetDefaultValues write it
        /// directly, and only the public setter validates.
        /// </summary>
        private Rectifier PhaseRectifier { get; set; }
        protected override ConfigurationNodeType NodeType => CsvGatewayConfigurationNodeTypeProvider.CsvGatewayVectorDataEntity;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public override DataType DataType => DataType.Vector;
        public string AmplitudeCsvColumnNameWithPlaceholders { get; set; }
        public string PhaseCsvColumnNameWithPlaceholders { get; set; }

        public Rectifier PhasePreferredRectifier
        {
            get
            {
                return PhaseRectifier;
            }

            set
            {
                // Accepts only rectifiers listed by SystemRectifierProvider.Phase.AllRectifiers;
                // null throws ArgumentNullException and any other unlisted value throws
                // ArgumentException, leaving the current rectifier unchanged.
                if (value == null)
                {
                    throw new ArgumentNullException();
                }

                if (SystemRectifierProvider.Phase.AllRectifiers().Contains(value) == false)
                {
                    throw new ArgumentException("Unknonh Rectifier");
                }

                PhaseRectifier = value;
            }
        }

        /// <summary>
        /// Measured data uses the same rectifier as display; there is no separate setting for it.
        /// </summary>
        public Rectifier PhaseMeasuredDataRectifier
        {
            get
            {
                return this.PhasePreferredRectifier;
            }
        }

        public PhysicalQuantity PhasePhysicalQuantity => SystemUnitsProvider.PhysicalQuantities.Phase;

        public PhysicalValue PhaseMaxFullDisplayValue
        {
            // The rectifier's value bounds are converted to the phase quantity's default unit, so
            // the range follows whichever rectifier is set.
            get { return SystemRectifierProvider.Phase.GetMaximumValue(PhasePreferredRectifier).ConvertTo(SystemUnitsProvider.PhysicalQuantities.Phase.DefaultUnit); }
        }

        public PhysicalValue PhaseMinFullDisplayValue
        {
            get { return SystemRectifierProvider.Phase.GetMinimumValue(PhasePreferredRectifier).ConvertTo(SystemUnitsProvider.PhysicalQuantities.Phase.DefaultUnit); }
        }

        /// <summary>
        /// X and Y share one magnitude: each maximum returns MaxFullDisplayValue and each minimum
        /// its negation, so MinFullDisplayValue plays no part.
        /// </summary>
        public PhysicalValue XMaxFullDisplayValue
        {
            get
            {
                return MaxFullDisplayValue;
            }
        }

        public PhysicalValue XMinFullDisplayValue
        {
            get
            {
                if (MaxFullDisplayValue != null)
                {
                    // Mirrors the maximum about zero: a maximum of 5 gives 5 times -1, that is a
                    // minimum of -5.
                    return MaxFullDisplayValue * -1F;
                }

                // Reached only when the inherited getter found no stored limit and neither Unit
                // nor PhysicalQuantity is set.
                return null;
            }
        }

        public PhysicalValue YMaxFullDisplayValue
        {
            get
            {
                return MaxFullDisplayValue;
            }
        }

        public PhysicalValue YMinFullDisplayValue
        {
            get
            {
                if (MaxFullDisplayValue != null)
                {
                    return MaxFullDisplayValue * -1F;
                }

                return null;
            }
        }

        public string AmplitudeCsvColumnName
        {
            get
            {
                // Resolved like the speed column name; with the default template and channel Ch1
                // this yields "Ch1 Amplitude".
                return AmplitudeCsvColumnNameWithPlaceholders.Replace("%ProcessingBlockName%", ProcessingBlock.Name)
                                                             .Replace("%ChannelName%", Name);
            }
        }

        public string PhaseCsvColumnName
        {
            get
            {
                // With the default template and channel Ch1 this yields "Ch1 Phase".
                return PhaseCsvColumnNameWithPlaceholders.Replace("%ProcessingBlockName%", ProcessingBlock.Name)
                                                         .Replace("%ChannelName%", Name);
            }
        }

        public CsvGatewayVectorDataEntity()
        {
            // The base constructor has already set the inherited defaults; this adds the rectifier
            // and the two column templates.
            this.SetDefaultValues();
        }

        public CsvGatewayVectorDataEntity(Guid id)
            : base(id)
        {
            this.SetDefaultValues();
        }

        internal override IEnumerable<string> GetCsvColumnNames()
        {
            // Unlike the speed column, the amplitude and phase names are appended even when they
            // resolve to empty strings. With default templates and channel Ch1 the list ends "Ch1
            // Speed", "Ch1 Amplitude", "Ch1 Phase".
            return base.GetCsvColumnNames().Concat(
                                                   new string[]
                                                       {
                                                           AmplitudeCsvColumnName,
                                                           PhaseCsvColumnName
                                                       });
        }

        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            var source = sourceNode as CsvGatewayVectorDataEntity;
            if (source != null)
            {
                // Copies the rectifier field directly, bypassing the setter's membership check.
                PhaseRectifier = source.PhaseRectifier;
                AmplitudeCsvColumnNameWithPlaceholders = source.AmplitudeCsvColumnNameWithPlaceholders;
                PhaseCsvColumnNameWithPlaceholders = source.PhaseCsvColumnNameWithPlaceholders;
            }
        }

        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            // Both templates are checked before placeholder substitution; an empty one is only a
            // warning, and GetCsvColumnNames still lists its resolved name.
            this.ValidateProperty(entity => entity.AmplitudeCsvColumnNameWithPlaceholders,
                ValidationResultLevel.Warning,
                CsvGatewayValidationResultMessageProvider.AmplitudeColumnNameCannotBeEmpty,
                "AmplitudeCsvColumnName",
                new StringWithLitteralValidator<CsvGatewayVectorDataEntity>(String.Empty, ComparisonOperator.NotEqual, false),
                results);

            this.ValidateProperty(entity => entity.PhaseCsvColumnNameWithPlaceholders,
                ValidationResultLevel.Warning,
                CsvGatewayValidationResultMessageProvider.PhaseColumnNameCannotBeEmpty,
                "PhaseCsvColumnName",
                new StringWithLitteralValidator<CsvGatewayVectorDataEntity>(String.Empty, ComparisonOperator.NotEqual, false),
                results);
        }

        private void SetDefaultValues()
        {
            PhaseRectifier = SystemRectifierProvider.Phase.PhaseCosLagAllPositive;
            AmplitudeCsvColumnNameWithPlaceholders = "%ChannelName% Amplitude";
            PhaseCsvColumnNameWithPlaceholders = "%ChannelName% Phase";
        }
    }
}

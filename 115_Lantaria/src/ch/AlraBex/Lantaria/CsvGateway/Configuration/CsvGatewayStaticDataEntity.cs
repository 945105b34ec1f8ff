/*
 * Holds the settings shared by CSV gateway channels that carry a speed reading besides their main
 * data: full-scale display limits, the speed column name template and the speed unit. The static
 * PersistanceDefinition maps these properties for storage and chains to the parent entity's
 * definition, so saved elements include both layers. Display limits are stored raw, and their
 * getters always pass them through GetFullDisplayValueSafe. Persistence and copying read through
 * those getters, so they see the adjusted values too. GetCsvColumnNames builds the speed column
 * name from a placeholder template and appends it after the base class's columns.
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
    public abstract class CsvGatewayStaticDataEntity : CsvGatewayDataEntity, IStaticDataEntity
    {
        /// <summary>
        /// Raw backing values that may be null or in a unit outside the physical quantity's group;
        /// the getters never return them without passing them through GetFullDisplayValueSafe.
        /// </summary>
        PhysicalValue _maxFullDisplayValue;
        PhysicalValue _minFullDisplayValue;

        /// <summary>
        /// No factory is supplied because the class is abstract; the vector subclass's definition
        /// supplies one and chains to this one. The getters go through the public properties, so
        /// the adjusted display limits are what get persisted.
        /// </summary>
        public static readonly PersistedElementDefinition<CsvGatewayStaticDataEntity> PersistanceDefinition = new
            PersistedElementDefinition<CsvGatewayStaticDataEntity>("StaticData",
                                             new IPropertyDefinition<CsvGatewayStaticDataEntity>[] {
                                                        new ObjectDefinition<CsvGatewayStaticDataEntity, PhysicalValue>("MaxFullDisplayValue",
                                                                          entity => entity.MaxFullDisplayValue,
                                                                          (entity, v) => entity.MaxFullDisplayValue = v, true),
                                                        new ObjectDefinition<CsvGatewayStaticDataEntity, PhysicalValue>("MinFullDisplayValue",
                                                                          entity => entity.MinFullDisplayValue,
                                                                          (entity, v) => entity.MinFullDisplayValue = v, true),
                                                        new ObjectDefinition<CsvGatewayStaticDataEntity, string>("SpeedCsvColumnName",
                                                                          entity => entity.SpeedCsvColumnNameWithPlaceholders,
                                                                          (entity, v) => entity.SpeedCsvColumnNameWithPlaceholders = v, true),
                                                        new ObjectDefinition<CsvGatewayStaticDataEntity, Unit>("SpeedUnit",
                                                                          entity => entity.SpeedUnit,
                                                                          (entity, v) => entity.SpeedUnit = v, true)
                                                                          },
                                                                          CsvGatewayDataEntity.PersistanceDefinition);

        protected override ConfigurationNodeType NodeType => CsvGatewayConfigurationNodeTypeProvider.CsvGatewayStaticDataEntity;

        /// <summary>
        /// Template for the speed column; it may contain %ProcessingBlockName% and %ChannelName%,
        /// which SpeedCsvColumnName resolves.
        /// </summary>
        public string SpeedCsvColumnNameWithPlaceholders { get; set; }
        public Unit SpeedUnit { get; set; }

        public string SpeedCsvColumnName
        {
            get
            {
                // Both replacements run on every read, so ProcessingBlock is dereferenced even
                // when the template lacks its token; with the default template and a channel named
                // Ch1 the result is "Ch1 Speed".
                return SpeedCsvColumnNameWithPlaceholders.Replace("%ProcessingBlockName%", ProcessingBlock.Name)
                                                    .Replace("%ChannelName%", Name);
            }
        }

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public PhysicalValue MaxFullDisplayValue
        {
            get { return GetFullDisplayValueSafe(_maxFullDisplayValue); }
            set { _maxFullDisplayValue = value; }
        }

        public PhysicalValue MinFullDisplayValue
        {
            get { return GetFullDisplayValueSafe(_minFullDisplayValue); }
            set { _minFullDisplayValue = value; }
        }

        public IEnumerable<IScalarComponent> ScalarComponents
        {
            get { return System.Linq.Enumerable.Empty<IScalarComponent>(); }
        }

        /// <summary>
        /// Runs after the base constructor, so the Unit read by SetDefaultValues is whatever the
        /// base class holds by then; subclass constructors then apply their own defaults.
        /// </summary>
        protected CsvGatewayStaticDataEntity()
        {
            this.SetDefaultValues();
        }

        protected CsvGatewayStaticDataEntity(Guid id)
            : base(id)
        {
            this.SetDefaultValues();
        }

        internal override IEnumerable<string> GetCsvColumnNames()
        {
            var speedColumn = new List<string>();
            // The resolved name, not the template, is tested, so a template that resolves to an
            // empty string adds no column rather than an empty one.
            if (SpeedCsvColumnName != string.Empty)
            {
                speedColumn.Add(SpeedCsvColumnName);
            }

            return base.GetCsvColumnNames().Concat(speedColumn);
        }

        /// <summary>
        /// Chooses a zero fallback when the stored limit is missing or in a foreign unit group,
        /// preferring the entity's Unit over the quantity's default unit. It returns null only when
        /// the value is null and neither Unit nor PhysicalQuantity is set.
        /// </summary>
        protected PhysicalValue GetFullDisplayValueSafe(PhysicalValue originalValue)
        {
            if (originalValue == null)
            {
                if (Unit != null) { return new PhysicalValue(0F, Unit); }
                if (PhysicalQuantity != null) { return new PhysicalValue(0F, PhysicalQuantity.DefaultUnit); }
                return null;
            }

            // Without a PhysicalQuantity the unit group is not checked and any non-null value
            // passes through unchanged; a value from another group is replaced by zero rather than
            // converted.
            if ((PhysicalQuantity != null) && (originalValue.Unit.UnitsGroup.Equals(PhysicalQuantity.UnitsGroup) == false))
            {
                if (Unit != null) { return new PhysicalValue(0F, Unit); }
                return new PhysicalValue(0F, PhysicalQuantity.DefaultUnit);
            }

            return originalValue;
        }

        /// <summary>
        /// Copies through the public getters, so a null limit in the source arrives here as the
        /// zero fallback computed for the source.
        /// </summary>
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            var staticDataEntity = sourceNode as CsvGatewayStaticDataEntity;
            if (staticDataEntity != null)
            {
                MinFullDisplayValue = staticDataEntity.MinFullDisplayValue;
                MaxFullDisplayValue = staticDataEntity.MaxFullDisplayValue;
                SpeedCsvColumnNameWithPlaceholders = staticDataEntity.SpeedCsvColumnNameWithPlaceholders;
                SpeedUnit = staticDataEntity.SpeedUnit;
            }
        }

        /// <summary>
        /// An empty speed template is reported at ActivationError level, whereas the vector
        /// subclass reports its empty column templates only as warnings.
        /// </summary>
        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            this.ValidateProperty(entity => entity.SpeedCsvColumnNameWithPlaceholders,
                ValidationResultLevel.ActivationError,
                CsvGatewayValidationResultMessageProvider.SpeedColumnNameIsEmpty,
                "SpeedCsvColumnName",
                new StringWithLitteralValidator<CsvGatewayStaticDataEntity>(String.Empty, ComparisonOperator.NotEqual, false),
                results);
        }

        private void SetDefaultValues()
        {
            // The defaults are 1 and 0 in whatever Unit the base class holds at construction time.
            MaxFullDisplayValue = new PhysicalValue(1F, Unit);
            MinFullDisplayValue = new PhysicalValue(0F, Unit);
            SpeedCsvColumnNameWithPlaceholders = "%ChannelName% Speed";
            SpeedUnit = SystemUnitsProvider.PhysicalQuantities.RotationSpeed.DefaultUnit;
        }
    }
}

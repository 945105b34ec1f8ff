/*
 * Extends the CSV gateway entity with an amplitude column template, so scalar entities name an
 * amplitude column besides the quality column. The template defaults to the measurement
 * placeholder. It is resolved against the parent processing block's name and the entity Name, and
 * appended to the inherited column names. CopyFrom, ValidateNode and the persistence definition
 * each add this one setting to the base behaviour, and the persistence definition also supplies a
 * factory that rebuilds entities from their id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.CsvGateway.Configuration
{
    /// <summary>
    /// Class for CSV gateway scalar data entities.
    /// </summary>
    public class CsvGatewayScalarDataEntity : CsvGatewayStaticDataEntity, IScalarDataEntity
    {
        /// <summary>
        /// Built in the static constructor and chained onto the static data entity's definition.
        /// </summary>
        public static readonly PersistedElementDefinition<CsvGatewayScalarDataEntity> PersistanceDefinition;

        /// <inheritdoc />
        protected override ConfigurationNodeType NodeType => CsvGatewayConfigurationNodeTypeProvider.CsvGatewayScalarDataEntity;

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <inheritdoc />
        public override DataType DataType => DataType.Scalar;

        /// <summary>
        /// Gets or sets the amplitude column name with place holder options.
        /// </summary>
        public string AmplitudeCsvColumnNameWithPlaceholders { get; set; }

        /// <summary>
        /// Gets the amplitude column name.
        /// </summary>
        public string AmplitudeCsvColumnName =>
            AmplitudeCsvColumnNameWithPlaceholders.Replace(CsvGatewayPlaceholders.MeasurementCsvColumnPlaceholder, ProcessingBlock.Name).Replace(CsvGatewayPlaceholders.EntityCsvColumnPlaceholder, Name);

        /// <summary>
        /// Constructor.
        /// </summary>
        public CsvGatewayScalarDataEntity()
        {
            // Runs after the base constructors, so the inherited defaults are already set.
            SetDefaultValues();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="id">The id.</param>
        public CsvGatewayScalarDataEntity(Guid id)
            : base(id)
        {
            SetDefaultValues();
        }

        /// <inheritdoc />
        internal override IEnumerable<string> GetCsvColumnNames()
        {
            // The amplitude name follows the quality name and, unlike quality, is added even when
            // it resolves to an empty string. Resolving replaces the measurement placeholder with
            // the processing block's name, so the default template yields that block's name.
            return base.GetCsvColumnNames().Concat(new[] { AmplitudeCsvColumnName });
        }

        /// <inheritdoc />
        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            // Only a scalar source carries an amplitude template; for other sources the current
            // template stays unchanged.
            if (sourceNode is CsvGatewayScalarDataEntity sourceEntity)
            {
                AmplitudeCsvColumnNameWithPlaceholders = sourceEntity.AmplitudeCsvColumnNameWithPlaceholders;
            }
        }

        /// <inheritdoc />
        protected override void ValidateNode(ValidationResultCollection results)
        {
            base.ValidateNode(results);

            // An empty amplitude template is only a warning, whereas an empty quality template is
            // an activation error.
            this.ValidateProperty(
                x => x.AmplitudeCsvColumnNameWithPlaceholders,
                ValidationResultLevel.Warning,
                CsvGatewayValidationResultMessageProvider.AmplitudeColumnNameCannotBeEmpty,
                Resources.LantariaCsvGateway.L_ADMIN_POINT_UI_TITLE_ALARMS,
                new StringWithLitteralValidator<CsvGatewayScalarDataEntity>(
                    string.Empty,
                    Lantaria.Common.Configuration.Validation.Validators.ComparisonOperator.NotEqual,
                    false),
                results);
        }

        private void SetDefaultValues()
        {
            AmplitudeCsvColumnNameWithPlaceholders = CsvGatewayPlaceholders.MeasurementCsvColumnPlaceholder;
        }

        static CsvGatewayScalarDataEntity()
        {
            var persistedElementName = CsvGatewayPersistenceNames.CsvGatewayScalarDataEntity;

            var persistedPropertyDefinitions = new IPropertyDefinition<CsvGatewayScalarDataEntity>[]
            {
                new ObjectDefinition<CsvGatewayScalarDataEntity, string>(
                    CsvGatewayPersistenceNames.AmplitudeColumnName,
                    entity => entity.AmplitudeCsvColumnNameWithPlaceholders,
                    (entity, v) => entity.AmplitudeCsvColumnNameWithPlaceholders = v,
                    isPersisted: true)
            };

            // The factory lambda lets loading create an entity with a stored id; that constructor
            // also applies this type's amplitude default.
            PersistanceDefinition = new PersistedElementDefinition<CsvGatewayScalarDataEntity>(persistedElementName,
                persistedPropertyDefinitions, entityId => new CsvGatewayScalarDataEntity(entityId),
                CsvGatewayStaticDataEntity.PersistanceDefinition);
        }
    }
}

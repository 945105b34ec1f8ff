using System;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Csv;
using Opc.Ua;

namespace ch.AlraBex.Lantaria.OpcUa.Client.Configuration.ImportExport.ProcessingBlock
{
	/// <summary>
	/// Defines the structure and behavior of a CSV file representing OPC UA processing blocks.
	/// </summary>
	public class OpcUaProcessingBlockCsvDefinition : CsvDefinition
	{
		/// <summary>
		/// Defines the default maximum length for a <see cref="ch.AlraBex.Lantaria.Configuration.OpcUa.OpcUaProcessingBlock"/> or <see cref="ch.AlraBex.Lantaria.Configuration.OpcUa.OpcUaDataEntity"/> names.
		/// </summary>
		private const int MAX_NAME_LENGTH = 100;

		/// <summary>
		/// Defines the pattern for default <see cref="ch.AlraBex.Lantaria.Configuration.OpcUa.OpcUaProcessingBlock"/> names.
		/// </summary>
		private static readonly string PROCESSING_BLOCK_DEFAULT_NAME_PATTERN =
			Strings.Config_ProcessingBlockDefaultNamingWithoutId.Replace("{0}", CsvExportConstants.PatternDataConcept)
				.Replace(CsvExportConstants.PatternId, "{0}");

		/// <summary>
		/// Defines the name of the column <see cref="ch.AlraBex.Lantaria.Configuration.OpcUa.OpcUaProcessingBlock.IsDisabled"/>.
		/// </summary>
		private const string PROCESSING_BLOCK_STATE = "PB state";

		/// <summary>
		/// Defines the name of the column <see cref="ConfigWithoutUnits.OpcUaProcessingBlockContract.PublishingInterval"/>.
		/// </summary>
		private const string PROCESSING_BLOCK_PUBLISHING_INTERVAL_VALUE = "PB publishing interval";

		/// <summary>
		/// Defines the name of the column <see cref="ch.AlraBex.Lantaria.Configuration.OpcUa.OpcUaProcessingBlock.Timestamping"/>.
		/// </summary>
		private const string PROCESSING_BLOCK_TIMESTAMPING = "PB timestamping";

		/// <summary>
		/// Defines the name of the column <see cref="ch.AlraBex.Lantaria.Configuration.OpcUa.OpcUaScalarDataEntity.IsDisabled"/>.
		/// </summary>
		private const string DATA_ENTITY_STATE = "DE state";

		/// <summary>
		/// Defines the name of the column <see cref="ch.AlraBex.Lantaria.Configuration.OpcUa.OpcUaScalarDataEntity.OpcUaNode"/>.
		/// </summary>
		private const string DATA_ENTITY_OPC_UA_NODE = "DE OPC UA node";

		/// <summary>
		/// Defines the name of the column <see cref="ch.AlraBex.Lantaria.Configuration.OpcUa.OpcUaScalarDataEntityContract.PhysicalQuantity"/>.
		/// </summary>
		private const string DATA_ENTITY_PHYSICAL_QUANTITY = "DE physical quantity";

		/// <summary>
		/// Defines the name of the column <see cref="ch.AlraBex.Lantaria.Configuration.OpcUa.OpcUaScalarDataEntity.Unit"/>.
		/// </summary>
		private const string DATA_ENTITY_PHYSICAL_QUANTITY_UNIT = "DE unit";

		/// <summary>
		/// Defines the name of the column <see cref="ch.AlraBex.Lantaria.Configuration.OpcUa.OpcUaScalarDataEntity.Rectifier"/>.
		/// </summary>
		private const string DATA_ENTITY_QUALIFIER = "DE qualifier";

		/// <summary>
		/// Defines the name of the column <see cref="ConfigWithoutUnits.OpcUaScalarDataEntityContract.ScaleFactor"/>.
		/// </summary>
		private const string DATA_ENTITY_SCALE_FACTOR = "DE scale factor";

		/// <summary>
		/// Defines the name of the column <see cref="ConfigWithoutUnits.OpcUaScalarDataEntityContract.Offset"/>.
		/// </summary>
		private const string DATA_ENTITY_OFFSET = "DE offset";

		/// <summary>
		/// Defines the name of the column <see cref="ch.AlraBex.Lantaria.Configuration.OpcUa.OpcUaScalarDataEntity.MinFullDisplayValue"/>.
		/// </summary>
		private const string DATA_ENTITY_FDR_MIN = "DE FDR min";

		/// <summary>
		/// Defines the name of the column <see cref="ch.AlraBex.Lantaria.Configuration.OpcUa.OpcUaScalarDataEntity.MinFullDisplayValue"/>.
		/// </summary>
		private const string DATA_ENTITY_FDR_MIN_VALUE = "DE FDR min value";

		/// <summary>
		/// Defines the name of the column <see cref="ch.AlraBex.Lantaria.Configuration.OpcUa.OpcUaScalarDataEntity.MinFullDisplayValue"/>.
		/// </summary>
		private const string DATA_ENTITY_FDR_MIN_UNIT = "DE FDR min unit";

		/// <summary>
		/// Defines the name of the column <see cref="ch.AlraBex.Lantaria.Configuration.OpcUa.OpcUaScalarDataEntity.MaxFullDisplayValue"/>.
		/// </summary>
		private const string DATA_ENTITY_FDR_MAX = "DE FDR max";

		/// <summary>
		/// Defines the name of the column <see cref="ch.AlraBex.Lantaria.Configuration.OpcUa.OpcUaScalarDataEntity.MaxFullDisplayValue"/>.
		/// </summary>
		private const string DATA_ENTITY_FDR_MAX_VALUE = "DE FDR max value";

		/// <summary>
		/// Defines the name of the column <see cref="ch.AlraBex.Lantaria.Configuration.OpcUa.OpcUaScalarDataEntity.MaxFullDisplayValue"/>.
		/// </summary>
		private const string DATA_ENTITY_FDR_MAX_UNIT = "DE FDR max unit";

		/// <summary>
		/// Defines the name of the column <see cref="ch.AlraBex.Lantaria.Configuration.Alarms.ServerAlarm.IsDisabled"/>.
		/// </summary>
		private const string DATA_ENTITY_ALARM_STATE = "DE alarm state";

		/// <summary>
		/// Defines the name of the column <see cref="ch.AlraBex.Lantaria.Configuration.Alarms.ServerAlarm.IsEventGenerationDisabled"/>.
		/// </summary>
		private const string DATA_ENTITY_ALARM_GENERATION_STATE = "DE alarm event generation state";

		/// <summary>
		/// Defines the name of the column <see cref="FixedLimitsServerAlarmContract.LimitsUnit"/>.
		/// </summary>
		private const string DATA_ENTITY_ALARM_UNIT = "DE alarm unit";

		/// <summary>
		/// Defines the name of the column <see cref="ch.AlraBex.Lantaria.Configuration.Alarms.FixedLimitsServerAlarm.Regions"/>.
		/// </summary>
		private const string DATA_ENTITY_ALARM_SEVERITIES = "DE alarm severities";

		/// <summary>
		/// Defines the name of the column <see cref="FixedLimitsServerAlarmContract.Limits"/>.
		/// </summary>
		private const string DATA_ENTITY_ALARM_LIMITS = "DE alarm limits";

		/// <summary>
		/// Defines the character used to separate alarm fields.
		/// </summary>
		private const string ALARM_FIELD_SEPARATOR = "#";

		/// <summary>
		/// The name of the Header Field CymeDor Version.
		/// </summary>
		public const string PROJECT_INFORMATION_VERSION = "CymeDor version";
		/// <summary>
		/// The name of the Header Field Date and Time.
		/// </summary>
		public const string PROJECT_INFORMATION_DATE = "Date & time";
		/// <summary>
		/// The name of the Header Field Revision.
		/// </summary>
		public const string PROJECT_INFORMATION_REVISION = "Configuration revision";
		/// <summary>
		/// The name of the Header Field Computer Name.
		/// </summary>
		public const string PROJECT_INFORMATION_COMPUTER = "Computer name";
		/// <summary>
		/// Defines the name of the column <see cref="ConfigWithoutUnits.OpcUaProcessingBlockContract.Name"/>.
		/// </summary>
		public const string PROCESSING_BLOCK_NAME = "PB name";

		/// <summary>
		/// Defines the base name of a <see cref="ch.AlraBex.Lantaria.Configuration.OpcUa.OpcUaProcessingBlock"/> to create a default name.
		/// </summary>
		public const string PROCESSING_BLOCK_BASE_NAME = "Processing Block";

		/// <summary>
		/// Defines the base name of a <see cref="ch.AlraBex.Lantaria.Configuration.OpcUa.OpcUaScalarDataEntity"/> to create a default name.
		/// </summary>
		public const string DATA_ENTITY_BASE_NAME = "Data Entity";

		/// <summary>
		/// Defines default naming pattern for <see cref="ch.AlraBex.Lantaria.Configuration.OpcUa.OpcUaProcessingBlock"/> and <see cref="ch.AlraBex.Lantaria.Configuration.OpcUa.OpcUaDataEntity"/> names.
		/// </summary>
		public const string DEFAULT_NAMING_PATTERN = "{0} {1}";

		/// <summary>
		/// Defines the pattern for default <see cref="ch.AlraBex.Lantaria.Configuration.OpcUa.OpcUaDataEntity"/> names.
		/// </summary>
		public static readonly string DATA_ENTITY_DEFAULT_NAME_PATTERN =
			Strings.Config_ProcessingBlockDefaultNamingWithoutId.Replace("{0}", Strings.Config_DataEntityDefaultNaming)
				.Replace(CsvExportConstants.PatternId, "{0}");

		/// <summary>
		/// Defines the name of the column <see cref="OpcUaDataEntityContract.Name"/>.
		/// </summary>
		public const string DATA_ENTITY_NAME = "DE name";

		/// <summary>
		/// Defines the name of the column <see cref="ConfigWithoutUnits.OpcUaProcessingBlockContract.Name"/>.
		/// </summary>
		public StringCsvFieldDefinition ProcessingBlockName { get; }

		/// <summary>
		/// Defines the name of the column <see cref="ch.AlraBex.Lantaria.Configuration.OpcUa.OpcUaProcessingBlock.IsDisabled"/>.
		/// </summary>
		public SimpleCsvFieldDefinition<bool> ProcessingBlockIsDisable { get; }

		/// <summary>
		/// Defines the name of the column <see cref="ConfigWithoutUnits.OpcUaProcessingBlockContract.PublishingInterval"/>.
		/// </summary>
		public SimpleCsvFieldDefinition<TimeSpan> ProcessingBlockPublishingInterval { get; }

		/// <summary>
		/// Defines the name of the column <see cref="ch.AlraBex.Lantaria.Configuration.OpcUa.OpcUaProcessingBlock.Timestamping"/>.
		/// </summary>
		public SimpleCsvFieldDefinition<Lantaria.Configuration.OpcUa.OpcUaTimestamping> ProcessingBlockTimestamping { get; }

		/// <summary>
		/// Defines the name of the column <see cref="OpcUaDataEntityContract.Name"/>.
		/// </summary>
		public StringCsvFieldDefinition DataEntityName { get; }

		/// <summary>
		/// Defines the name of the column <see cref="ch.AlraBex.Lantaria.Configuration.OpcUa.OpcUaScalarDataEntity.IsDisabled"/>.
		/// </summary>
		public SimpleCsvFieldDefinition<bool> DataEntityIsDisable { get; }

		/// <summary>
		/// Defines the name of the column <see cref="ch.AlraBex.Lantaria.Configuration.OpcUa.OpcUaScalarDataEntity.OpcUaNode"/>.
		/// </summary>
		public SimpleCsvFieldDefinition<string> DataEntityOpcUaNode { get; }

		/// <summary>
		/// Defines the name of the column <see cref="ch.AlraBex.Lantaria.Configuration.OpcUa.OpcUaScalarDataEntityContract.PhysicalQuantity"/>.
		/// </summary>
		public SimpleCsvFieldDefinition<PhysicalQuantity> DataEntityPhysicalQuantity { get; }

		/// <summary>
		/// Defines the name of the column <see cref="ch.AlraBex.Lantaria.Configuration.OpcUa.OpcUaScalarDataEntity.Unit"/>.
		/// </summary>
		public SimpleCsvFieldDefinition<Unit> DataEntityUnit { get; }

		/// <summary>
		/// Defines the name of the column <see cref="ch.AlraBex.Lantaria.Configuration.OpcUa.OpcUaScalarDataEntity.Rectifier"/>.
		/// </summary>
		public SimpleCsvFieldDefinition<RectifierFamily> DataEntityQualifier { get; }

		/// <summary>
		/// Defines the name of the column <see cref="ch.AlraBex.Lantaria.Configuration.OpcUa.OpcUaScalarDataEntityContract.ScaleFactor"/>.
		/// </summary>
		public SimpleCsvFieldDefinition<float> DataEntityScaleFactor { get; }

		/// <summary>
		/// Defines the name of the column <see cref="ch.AlraBex.Lantaria.Configuration.OpcUa.OpcUaScalarDataEntityContract.Offset"/>.
		/// </summary>
		public SimpleCsvFieldDefinition<float> DataEntityOffset { get; }

		/// <summary>
		/// Defines the name of the column <see cref="ch.AlraBex.Lantaria.Configuration.OpcUa.OpcUaScalarDataEntity.MinFullDisplayValue"/>.
		/// </summary>
		public PhysicalValueCsvFieldDefinition DataEntityMinFullDisplay { get; }

		/// <summary>
		/// Defines the name of the column <see cref="ch.AlraBex.Lantaria.Configuration.OpcUa.OpcUaScalarDataEntity.MaxFullDisplayValue"/>.
		/// </summary>
		public PhysicalValueCsvFieldDefinition DataEntityMaxFullDisplay { get; }

		/// <summary>
		/// Defines the name of the column <see cref="ch.AlraBex.Lantaria.Configuration.Alarms.ServerAlarm.IsDisabled"/>.
		/// </summary>
		public SimpleCsvFieldDefinition<bool> AlarmIsDisabled { get; }

		/// <summary>
		/// Defines the name of the column <see cref="ch.AlraBex.Lantaria.Configuration.Alarms.ServerAlarm.IsEventGenerationDisabled"/>.
		/// </summary>
		public SimpleCsvFieldDefinition<bool> AlarmIsEventGenerationDisabled { get; }

		/// <summary>
		/// Defines the name of the column <see cref="FixedLimitsServerAlarmContract.LimitsUnit"/>.
		/// </summary>
		public SimpleCsvFieldDefinition<Unit> AlarmUnit { get; }

		/// <summary>
		/// Defines the name of the column <see cref="ch.AlraBex.Lantaria.Configuration.Alarms.FixedLimitsServerAlarm.Regions"/>.
		/// </summary>
		public SimpleCsvFieldDefinition<SeverityLevel[]> AlarmSeverities { get; }

		/// <summary>
		/// Defines the name of the column <see cref="FixedLimitsServerAlarmContract.Limits"/>.
		/// </summary>
		public SimpleCsvFieldDefinition<float[]> AlarmLimits { get; }

		/// <summary>
		/// Default Constructor
		/// </summary>
		public OpcUaProcessingBlockCsvDefinition()
		{
			// Registers the columns in order, which is presumably the column order of the file, so
			// moving a registration moves its column and can break files written by an earlier
			// layout. Each property keeps the definition returned by Register, so the exporter and
			// importer both address a column through the same instance. Processing block names are
			// mandatory and capped at MAX_NAME_LENGTH (100) characters.
			// PROCESSING_BLOCK_DEFAULT_NAME_PATTERN lets a name that matches the generated default
			// form be recognised.
			ProcessingBlockName = Register(new StringCsvFieldDefinition(PROCESSING_BLOCK_NAME, PROCESSING_BLOCK_NAME,
				false, false, PROCESSING_BLOCK_DEFAULT_NAME_PATTERN, MAX_NAME_LENGTH));
			// The state column is stored inverted as "is disabled", so true means the block is
			// off. Both flags passed here are false, so the column is neither optional nor skipped
			// on import.
			ProcessingBlockIsDisable = Register(new SimpleCsvFieldDefinition<bool>(PROCESSING_BLOCK_STATE,
				new IsDisabledCsvColumnDefinition(PROCESSING_BLOCK_STATE, false, false)));
			// The publishing interval has a lower bound of 100 ms and no practical upper bound,
			// since it runs to TimeSpan.MaxValue. When no value is given it falls back to one
			// second, so a blank cell yields 1 s rather than zero.
			ProcessingBlockPublishingInterval = Register(new SimpleCsvFieldDefinition<TimeSpan>(
				PROCESSING_BLOCK_PUBLISHING_INTERVAL_VALUE, new RangeCsvColumnDefinition<TimeSpan>(PROCESSING_BLOCK_PUBLISHING_INTERVAL_VALUE, false,
					TimeSpan.FromMilliseconds(100), TimeSpan.MaxValue,
					false, defaultValue: TimeSpan.FromSeconds(1.0))));
			// When a cell is absent, timestamping defaults to the server timestamp value.
			ProcessingBlockTimestamping = Register(new SimpleCsvFieldDefinition<Lantaria.Configuration.OpcUa.OpcUaTimestamping>(PROCESSING_BLOCK_TIMESTAMPING, new OpcUaTimestampingCsvColumnDefinition(PROCESSING_BLOCK_TIMESTAMPING, Lantaria.Configuration.OpcUa.OpcUaTimestamping.CymedorServerTimestamp)));

			// Data entity names follow the same 100-character limit as processing block names.
			// Their default-name pattern is built from the data entity wording rather than from
			// the processing block concept pattern.
			DataEntityName = Register(new StringCsvFieldDefinition(DATA_ENTITY_NAME, DATA_ENTITY_NAME,
				false, false, DATA_ENTITY_DEFAULT_NAME_PATTERN, MAX_NAME_LENGTH));
			DataEntityIsDisable = Register(new SimpleCsvFieldDefinition<bool>(DATA_ENTITY_STATE,
					new IsDisabledCsvColumnDefinition(DATA_ENTITY_STATE, false, false)));
			// This is the only column declared optional and not mandatory on import, so rows
			// without a node are accepted.
			DataEntityOpcUaNode = Register(new StringCsvFieldDefinition(DATA_ENTITY_OPC_UA_NODE,
					DATA_ENTITY_OPC_UA_NODE, isMandatory: false));
			// An unknown or empty physical quantity falls back to Generic.
			DataEntityPhysicalQuantity = Register(new SimpleCsvFieldDefinition<PhysicalQuantity>(DATA_ENTITY_PHYSICAL_QUANTITY, new PhysicalQuantityCsvColumnDefinition(DATA_ENTITY_PHYSICAL_QUANTITY, false, SystemUnitsProvider.PhysicalQuantities.Generic)));
			DataEntityUnit = Register(new SimpleCsvFieldDefinition<Unit>(DATA_ENTITY_PHYSICAL_QUANTITY_UNIT, new UnitCsvColumnDefinition(DATA_ENTITY_PHYSICAL_QUANTITY_UNIT, false)));
			DataEntityQualifier = Register(new SimpleCsvFieldDefinition<RectifierFamily>(DATA_ENTITY_QUALIFIER, new QualifierCsvColumnDefinition(DATA_ENTITY_QUALIFIER, false)));
			// Scale factor accepts the whole float range and defaults to 1.0. Offset defaults to
			// 0.0. With these defaults the value passes through unchanged: with a factor of 1.0
			// and an offset of 0.0, a reading of 5 stays 5.
			DataEntityScaleFactor = Register(new SimpleCsvFieldDefinition<float>(DATA_ENTITY_SCALE_FACTOR,
					new RangeCsvColumnDefinition<float>(DATA_ENTITY_SCALE_FACTOR, false, float.MinValue,
						float.MaxValue, false, defaultValue: 1.0f)));
			DataEntityOffset = Register(new SimpleCsvFieldDefinition<float>(DATA_ENTITY_OFFSET,
					new RangeCsvColumnDefinition<float>(DATA_ENTITY_OFFSET, false, float.MinValue, float.MaxValue,
						false, defaultValue: 0.0f)));
			// Each full display range limit is one logical field spread over three headers, a
			// combined name plus separate value and unit columns. That lets the number and its
			// unit be read independently.
			DataEntityMinFullDisplay = Register(new PhysicalValueCsvFieldDefinition(DATA_ENTITY_FDR_MIN, DATA_ENTITY_FDR_MIN_VALUE, DATA_ENTITY_FDR_MIN_UNIT, false));
			DataEntityMaxFullDisplay = Register(new PhysicalValueCsvFieldDefinition(DATA_ENTITY_FDR_MAX, DATA_ENTITY_FDR_MAX_VALUE, DATA_ENTITY_FDR_MAX_UNIT, false));
			// Both alarm flags use the inverted "disabled" convention, the same as the block and
			// entity states.
			AlarmIsDisabled = Register(new SimpleCsvFieldDefinition<bool>(DATA_ENTITY_ALARM_STATE,
				new IsDisabledCsvColumnDefinition(DATA_ENTITY_ALARM_STATE, false, false)));
			AlarmIsEventGenerationDisabled = Register(new SimpleCsvFieldDefinition<bool>(DATA_ENTITY_ALARM_GENERATION_STATE, 
				new IsDisabledCsvColumnDefinition(DATA_ENTITY_ALARM_GENERATION_STATE, false, false)));
			AlarmUnit = Register(new SimpleCsvFieldDefinition<Unit>(DATA_ENTITY_ALARM_UNIT, new UnitCsvColumnDefinition(DATA_ENTITY_ALARM_UNIT, false)));
			// Severities and limits are packed into single cells, with "#" between items. That
			// keeps the list separator, which varies with culture, out of the cell content.
			AlarmSeverities = Register(new SimpleCsvFieldDefinition<SeverityLevel[]>(DATA_ENTITY_ALARM_SEVERITIES, new ListCsvColumnDefinition<SeverityLevel>(DATA_ENTITY_ALARM_SEVERITIES, false, ALARM_FIELD_SEPARATOR, new SeverityLevelTypeConverter())));
			// Limits are kept in ascending order, so "10#20#30" is the expected form. Severities
			// are not ordered, because each one belongs to a region between limits, so their
			// position in the list carries meaning.
			AlarmLimits = Register(new SimpleCsvFieldDefinition<float[]>(DATA_ENTITY_ALARM_LIMITS, new OrderedListCsvColumnDefinition<float>(DATA_ENTITY_ALARM_LIMITS, false, ALARM_FIELD_SEPARATOR, ListSortDirection.Ascending)));
		}
	}
}

/*
 * Describes the columns used to read and write a gateway configuration as CSV. It covers a
 * processing block's name and state, and a data entity's type, state, source column names, units,
 * qualifiers and full display range. It also covers two alarm setups, one with fixed limits and
 * one with an acceptance region. The constructor builds one field definition per column, passes
 * each to the inherited Register and keeps the result in a property, so callers reach each field
 * by name. Each field pairs a fixed key constant with a header text read from LocalizationService,
 * and default names come from localized patterns computed once per process.
 */
using System;
using System.ComponentModel;

using ch.AlraBex.Lantaria.Csv;

namespace ch.AlraBex.Lantaria.CsvGateway.Configuration
{
    public partial class CsvGatewayConfigurationCsvDefinition: CsvDefinition
    {
        /// <summary>
        /// Length limit handed to both name fields, the processing block name and the data entity
        /// name, so both share the value 100.
        /// </summary>
        private const int MAX_NAME_LENGTH = 100;
        /// <summary>
        /// Keys passed as the first argument of each field definition. They are fixed strings,
        /// unlike the header texts the constructor reads from LocalizationService, so they stay the
        /// same whatever language is active.
        /// </summary>
        private const string PROCESSINGBLOCK_STATE = "PB state";
        private const string DATAENTITY_TYPE = "DE type";
        private const string DATAENTITY_STATE = "DE state";
        private const string DATAENTITY_AMPLITUDE_COLUMN = "DE amplitude col";
        private const string DATAENTITY_PHASE_COLUMN = "DE phase col";
        private const string DATAENTITY_QUALITY_COLUMN = "DE quality col";
        private const string DATAENTITY_SPEED_COLUMN = "DE speed col";
        private const string DATAENTITY_SPEED_UNIT = "DE speed unit";
        private const string DATAENTITY_PHYSICAL_QUANTITY = "DE physical quantity";
        private const string DATAENTITY_PHYSICAL_QUANTITY_UNIT = "DE unit";
        private const string DATAENTITY_QUALIFIER = "DE qualifier";
        private const string DATAENTITY_PHASE_QUALIFIER = "DE phase qualifier";
        /// <summary>
        /// Each full display range bound takes three keys, one for the combined field and one each
        /// for its value and unit parts, matching the three key arguments of
        /// PhysicalValueCsvFieldDefinition.
        /// </summary>
        private const string DATAENTITY_FDR_MIN = "DE FDR min";
        private const string DATAENTITY_FDR_MIN_VALUE = "DE FDR min value";
        private const string DATAENTITY_FDR_MIN_UNIT = "DE FDR min unit";
        private const string DATAENTITY_FDR_MAX = "DE FDR max";
        private const string DATAENTITY_FDR_MAX_VALUE = "DE FDR max value";
        private const string DATAENTITY_FDR_MAX_UNIT = "DE FDR max unit";

        /// <summary>
        /// Keys of the fixed limits alarm. Its state and its event generation state are separate
        /// fields, so each can be switched off on its own.
        /// </summary>
        private const string DATAENTITY_FIXED_LIMITS_ALARM_STATE = "DE fixed limits alarm state";
        private const string DATAENTITY_FIXED_LIMITS_ALARM_GENERATION_STATE = "DE fixed limits alarm event generation state";
        private const string DATAENTITY_FIXED_LIMITS_ALARM_UNIT = "DE fixed limits alarm unit";
        private const string DATAENTITY_FIXED_LIMITS_ALARM_SEVERITIES = "DE fixed limits alarm severities";
        private const string DATAENTITY_FIXED_LIMITS_ALARM_LIMITS = "DE fixed limits alarm limits";

        /// <summary>
        /// Keys of the acceptance region alarm: four bounds, each with a combined, value and unit
        /// key as for the display range, plus one severity for inside and one for outside the
        /// region.
        /// </summary>
        private const string DATAENTITY_ACCEPTANCE_REGION_ALARM_STATE = "DE acceptance region alarm state";
        private const string DATAENTITY_ACCEPTANCE_REGION_ALARM_GENERATION_STATE = "DE acceptance region alarm event generation state";
        private const string DATAENTITY_ACCEPTANCE_REGION_ALARM_MIN_AMPLITUDE = "DE acceptance region alarm min ampl";
        private const string DATAENTITY_ACCEPTANCE_REGION_ALARM_MIN_AMPLITUDE_VALUE = "DE acceptance region alarm min ampl value";
        private const string DATAENTITY_ACCEPTANCE_REGION_ALARM_MIN_AMPLITUDE_UNIT = "DE acceptance region alarm min ampl unit";
        private const string DATAENTITY_ACCEPTANCE_REGION_ALARM_MAX_AMPLITUDE = "DE acceptance region alarm max ampl";
        private const string DATAENTITY_ACCEPTANCE_REGION_ALARM_MAX_AMPLITUDE_VALUE = "DE acceptance region alarm max ampl value";
        private const string DATAENTITY_ACCEPTANCE_REGION_ALARM_MAX_AMPLITUDE_UNIT = "DE acceptance region alarm max ampl unit";
        private const string DATAENTITY_ACCEPTANCE_REGION_ALARM_MIN_PHASE = "DE acceptance region alarm min phase";
        private const string DATAENTITY_ACCEPTANCE_REGION_ALARM_MIN_PHASE_VALUE = "DE acceptance region alarm min phase value";
        private const string DATAENTITY_ACCEPTANCE_REGION_ALARM_MIN_PHASE_UNIT = "DE acceptance region alarm min phase unit";
        private const string DATAENTITY_ACCEPTANCE_REGION_ALARM_MAX_PHASE = "DE acceptance region alarm max phase";
        private const string DATAENTITY_ACCEPTANCE_REGION_ALARM_MAX_PHASE_VALUE = "DE acceptance region alarm max phase value";
        private const string DATAENTITY_ACCEPTANCE_REGION_ALARM_MAX_PHASE_UNIT = "DE acceptance region alarm max phase unit";
        private const string DATAENTITY_ACCEPTANCE_REGION_ALARM_INSIDE_SEVERITY = "DE acceptance region alarm inside severity";
        private const string DATAENTITY_ACCEPTANCE_REGION_ALARM_OUTSIDE_SEVERITY = "DE acceptance region alarm outside severity";

        // project information fields
        public const string PROJECT_INFORMATION_VERSION = "CymeDor version";
        public const string PROJECT_INFORMATION_DATE = "Date & time";
        public const string PROJECT_INFORMATION_REVISION = "Configuration revision";
        public const string PROJECT_INFORMATION_COMPUTER = "Computer name";

        /// <summary>
        /// Separator between the items of a list held in one cell, shared by the severities and
        /// limits columns; three limits 10, 20 and 30 are written as 10#20#30.
        /// </summary>
        private const string ALARM_FIELD_SEPARATOR = "#";

        /// <summary>
        /// Name key and base name for processing blocks; the base name is put into the localized
        /// naming pattern below.
        /// </summary>
        public const string PROCESSINGBLOCK_NAME = "PB name";
        public const string PROCESSINGBLOCK_BASE_NAME = "Processing Block";

        public const string DATAENTITY_BASE_NAME = "Data Entity";
        public const string DATAENTITY_NAME = "DE name";

        /// <summary>
        /// Used only as search text by the two pattern initializers: each occurrence in the
        /// localized pattern is replaced by a base name rather than filled through string.Format.
        /// </summary>
        public const string DEFAULT_NAMING_PATTERN = "{0} {1}";

        /// <summary>
        /// Static readonly, so the localized text is read once when the type is first initialized
        /// and later changes in LocalizationService are not reflected. Each "{0} {1}" becomes
        /// "Processing Block", then every ListSeparator becomes ListSeparator2, so the result holds
        /// no ListSeparator. A localized text of exactly "{0} {1}" yields "Processing Block".
        /// </summary>
        private static readonly string _processingblockDefaultNamePattern = LocalizationService.Instance.GetString("loc.gatewayconfiguration.pb_namingpattern").Replace(DEFAULT_NAMING_PATTERN, PROCESSINGBLOCK_BASE_NAME).Replace(ConfigOptions.ListSeparator, ConfigOptions.ListSeparator2);
        /// <summary>
        /// Same steps from the same localized text, with "Data Entity" as the base name; public,
        /// unlike the processing block pattern.
        /// </summary>
        public static readonly string DataEntityDefaultNamePattern = LocalizationService.Instance.GetString("loc.gatewayconfiguration.pb_namingpattern").Replace(DEFAULT_NAMING_PATTERN, DATAENTITY_BASE_NAME).Replace(ConfigOptions.ListSeparator, ConfigOptions.ListSeparator2);

        /// <summary>
        /// Processing block name, limited to MAX_NAME_LENGTH and given the processing block default
        /// pattern.
        /// </summary>
        public StringCsvFieldDefinition ProcessingBlockName { get; }
        
        /// <summary>
        /// True when the processing block is disabled; handled by an IsDisabledCsvColumnDefinition
        /// under the localized state header.
        /// </summary>
        public SimpleCsvFieldDefinition<bool> ProcessingBlockIsDisable { get; }
        
        /// <summary>
        /// Kind of data entity, read and written through
        /// CsvGatewayDataEntityTypeCsvColumnDefinition.
        /// </summary>
        public SimpleCsvFieldDefinition<CsvGatewayDataEntityType> DataEntityType { get; }
        
        /// <summary>
        /// Data entity name, using the same length limit as the processing block name but the data
        /// entity pattern.
        /// </summary>
        public StringCsvFieldDefinition DataEntityName { get; }

        public SimpleCsvFieldDefinition<bool> DataEntityIsDisable { get; }

        /// <summary>
        /// Declared as a string field but assigned a StringCsvFieldDefinition in the constructor,
        /// so that type must stay assignable to SimpleCsvFieldDefinition&lt;string&gt;; the same
        /// holds for the next three column names.
        /// </summary>
        public SimpleCsvFieldDefinition<string> DataEntityAmplitudeColumnName { get; }
        
        public SimpleCsvFieldDefinition<string> DataEntityPhaseColumnName { get; }
        
        public SimpleCsvFieldDefinition<string> DataEntityQualityColumnName { get; }
        
        public SimpleCsvFieldDefinition<string> DataEntitySpeedColumnName { get; }
        
        /// <summary>
        /// Unit of the speed column; its UnitCsvColumnDefinition gets an extra true argument that
        /// the data entity unit does not.
        /// </summary>
        public SimpleCsvFieldDefinition<Unit> DataEntitySpeedUnit { get; }
        
        /// <summary>
        /// Physical quantity of the data entity; its column definition is handed the Generic
        /// quantity from SystemUnitsProvider.
        /// </summary>
        public SimpleCsvFieldDefinition<PhysicalQuantity> DataEntityPhysicalQuantity { get; }

        public SimpleCsvFieldDefinition<Unit> DataEntityUnit { get; }

        /// <summary>
        /// Both qualifiers hold a RectifierFamily; only the phase qualifier's column definition is
        /// built with an extra true argument.
        /// </summary>
        public SimpleCsvFieldDefinition<RectifierFamily> DataEntityQualifier { get; }

        public SimpleCsvFieldDefinition<RectifierFamily> DataEntityPhaseQualifier { get; }
        
        /// <summary>
        /// Lower and upper bounds of the full display range, each built from its own combined,
        /// value and unit keys.
        /// </summary>
        public PhysicalValueCsvFieldDefinition DataEntityMinFullDisplay { get; }

        public PhysicalValueCsvFieldDefinition DataEntityMaxFullDisplay { get; }

        #region Alarm

        #region Fixed Limits

        /// <summary>
        /// Gets whether the alarm system is disabled
        /// </summary>
        public SimpleCsvFieldDefinition<bool> FixedLimitsAlarmIsDisabled { get; }

        /// <summary>
        /// Gets whether the alarm event generation is disabled
        /// </summary>
        public SimpleCsvFieldDefinition<bool> FixedLimitsAlarmIsEventGenerationDisabled { get; }

        /// <summary>
        /// Gets the unit of the alarms
        /// </summary>
        public SimpleCsvFieldDefinition<Unit> FixedLimitsAlarmUnit { get; }

        /// <summary>
        /// Gets the list of limits
        /// </summary>
        public SimpleCsvFieldDefinition<float[]> FixedLimitsAlarmLimits { get; }

        /// <summary>
        /// Gets the list of severities
        /// </summary>
        public SimpleCsvFieldDefinition<SeverityLevel[]> FixedLimitsAlarmSeverities { get; }
        #endregion

        #region Acceptance Region

        /// <summary>
        /// Gets whether the alarm system is disabled
        /// </summary>
        public SimpleCsvFieldDefinition<bool> AcceptanceRegionAlarmIsDisabled { get; }

        /// <summary>
        /// Gets whether the alarm event generation is disabled
        /// </summary>
        public SimpleCsvFieldDefinition<bool> AcceptanceRegionAlarmIsEventGenerationDisabled { get; }

        /// <summary>
        /// Gets or sets the min amplitude region
        /// </summary>
        public PhysicalValueCsvFieldDefinition AcceptanceRegionAlarmMinAmplitude { get; set; }

        /// <summary>
        /// Gets or sets the max amplitude region
        /// </summary>
        public PhysicalValueCsvFieldDefinition AcceptanceRegionAlarmMaxAmplitude { get; set; }

        /// <summary>
        /// Gets or sets the min phase region
        /// </summary>
        public PhysicalValueCsvFieldDefinition AcceptanceRegionAlarmMinPhase { get; set; }

        /// <summary>
        /// Gets or sets the max phase region
        /// </summary>
        public PhysicalValueCsvFieldDefinition AcceptanceRegionAlarmMaxPhase { get; set; }

        /// <summary>
        /// Gets or sets the severity level of the AcceptanceRegionAlarm when the signal is inside this region
        /// </summary>
        public SimpleCsvFieldDefinition<SeverityLevel> AcceptanceRegionAlarmInsideSeverity { get; set; }

        /// <summary>
        /// Gets or sets the severity level of the AcceptanceRegionAlarm when the signal is outside this region
        /// </summary>
        public SimpleCsvFieldDefinition<SeverityLevel> AcceptanceRegionAlarmOutsideSeverity { get; set; }

        #endregion

        #endregion

        /// <summary>
        /// Header texts are fetched from LocalizationService on each construction, unlike the
        /// static name patterns. Each property is set from what Register returns, so adding a field
        /// means adding a key constant, a property and one Register line here.
        /// </summary>
        public CsvGatewayConfigurationCsvDefinition()
        {
            // Processing block and data entity names share one localized header, so only their
            // keys, PB name and DE name, tell them apart.
            ProcessingBlockName = Register(new StringCsvFieldDefinition(PROCESSINGBLOCK_NAME,  LocalizationService.Instance.GetString("loc.gatewayconfiguration.exportfieldname_name"), false, false, _processingblockDefaultNamePattern, MAX_NAME_LENGTH));

            // Shares its localized header with the data entity state field; the keys PB state and
            // DE state differ.
            ProcessingBlockIsDisable = Register(new SimpleCsvFieldDefinition<bool>(PROCESSINGBLOCK_STATE, new IsDisabledCsvColumnDefinition(LocalizationService.Instance.GetString("loc.gatewayconfiguration.exportfieldname_state"))));

            // Registered between the processing block fields and the other data entity fields,
            // following the order of the declarations.
            DataEntityType = Register(new SimpleCsvFieldDefinition<CsvGatewayDataEntityType>(DATAENTITY_TYPE, new CsvGatewayDataEntityTypeCsvColumnDefinition(LocalizationService.Instance.GetString("loc.gatewayconfiguration.exportfieldname_type"))));
            
            DataEntityName = Register(new StringCsvFieldDefinition(DATAENTITY_NAME,  LocalizationService.Instance.GetString("loc.gatewayconfiguration.exportfieldname_name"), false, false, DataEntityDefaultNamePattern, MAX_NAME_LENGTH));
            
            DataEntityIsDisable = Register(new SimpleCsvFieldDefinition<bool>(DATAENTITY_STATE, new IsDisabledCsvColumnDefinition(LocalizationService.Instance.GetString("loc.gatewayconfiguration.exportfieldname_state"))));
            
            // The four column name fields pass true as third argument, whereas the two name fields
            // pass false there and add a pattern and a length limit.
            DataEntityAmplitudeColumnName = Register(new StringCsvFieldDefinition(DATAENTITY_AMPLITUDE_COLUMN, LocalizationService.Instance.GetString("loc.gatewayconfiguration.exportfieldname_amplitudecolumn"), true));
            DataEntityPhaseColumnName = Register(new StringCsvFieldDefinition(DATAENTITY_PHASE_COLUMN, LocalizationService.Instance.GetString("loc.gatewayconfiguration.exportfieldname_phasecolumn"), true));
            DataEntityQualityColumnName = Register(new StringCsvFieldDefinition(DATAENTITY_QUALITY_COLUMN, LocalizationService.Instance.GetString("loc.gatewayconfiguration.exportfieldname_qualitycolumn"), true));
            DataEntitySpeedColumnName = Register(new StringCsvFieldDefinition(DATAENTITY_SPEED_COLUMN, LocalizationService.Instance.GetString("loc.gatewayconfiguration.exportfieldname_speedcolumn"), true));
            DataEntitySpeedUnit = Register(new SimpleCsvFieldDefinition<Unit>(DATAENTITY_SPEED_UNIT, new UnitCsvColumnDefinition(LocalizationService.Instance.GetString("loc.gatewayconfiguration.exportfieldname_speedunit"), true)));
            // Only field here whose column definition gets a default-like argument, the Generic
            // physical quantity, next to false.
            DataEntityPhysicalQuantity = Register(new SimpleCsvFieldDefinition<PhysicalQuantity>(DATAENTITY_PHYSICAL_QUANTITY, new PhysicalQuantityCsvColumnDefinition(LocalizationService.Instance.GetString("loc.gatewayconfiguration.exportfieldname_physicalquantity"), false, SystemUnitsProvider.PhysicalQuantities.Generic)));
            DataEntityUnit = Register(new SimpleCsvFieldDefinition<Unit>(DATAENTITY_PHYSICAL_QUANTITY_UNIT, new UnitCsvColumnDefinition(LocalizationService.Instance.GetString("loc.gatewayconfiguration.exportfieldname_dataunit"))));
            DataEntityQualifier = Register(new SimpleCsvFieldDefinition<RectifierFamily>(DATAENTITY_QUALIFIER, new QualifierCsvColumnDefinition(LocalizationService.Instance.GetString("loc.gatewayconfiguration.exportfieldname_qualifier"))));
            DataEntityPhaseQualifier = Register(new SimpleCsvFieldDefinition<RectifierFamily>(DATAENTITY_PHASE_QUALIFIER, new QualifierCsvColumnDefinition(LocalizationService.Instance.GetString("loc.gatewayconfiguration.exportfieldname_phasequalifier"), true)));
            // Both display range bounds pass false as their final argument, like the four
            // acceptance region bounds.
            DataEntityMinFullDisplay = Register(new PhysicalValueCsvFieldDefinition(DATAENTITY_FDR_MIN, DATAENTITY_FDR_MIN_VALUE, DATAENTITY_FDR_MIN_UNIT, false));
            DataEntityMaxFullDisplay = Register(new PhysicalValueCsvFieldDefinition(DATAENTITY_FDR_MAX, DATAENTITY_FDR_MAX_VALUE, DATAENTITY_FDR_MAX_UNIT, false));

            #region Alarm
            // Alarm state and event generation state use the same disabled-flag column type as the
            // block and entity states, each with its own header.
            FixedLimitsAlarmIsDisabled = Register(new SimpleCsvFieldDefinition<bool>(DATAENTITY_FIXED_LIMITS_ALARM_STATE, new IsDisabledCsvColumnDefinition(LocalizationService.Instance.GetString("loc.gatewayconfiguration.exportfieldname_alarmstate"))));
            FixedLimitsAlarmIsEventGenerationDisabled = Register(new SimpleCsvFieldDefinition<bool>(DATAENTITY_FIXED_LIMITS_ALARM_GENERATION_STATE, new IsDisabledCsvColumnDefinition(LocalizationService.Instance.GetString("loc.gatewayconfiguration.exportfieldname_alarmgenerationstate"))));
            FixedLimitsAlarmUnit = Register(new SimpleCsvFieldDefinition<Unit>(DATAENTITY_FIXED_LIMITS_ALARM_UNIT, new UnitCsvColumnDefinition(LocalizationService.Instance.GetString("loc.gatewayconfiguration.exportfieldname_alarmunit"))));
            // Severities form a list split on "#", with each item passing through
            // SeverityLevelTypeConverter; registered before the limits, unlike the property
            // declarations.
            FixedLimitsAlarmSeverities = Register(new SimpleCsvFieldDefinition<SeverityLevel[]>(DATAENTITY_FIXED_LIMITS_ALARM_SEVERITIES, new ListCsvColumnDefinition<SeverityLevel>(LocalizationService.Instance.GetString("loc.gatewayconfiguration.exportfieldname_alarmseverities"), false, ALARM_FIELD_SEPARATOR, new SeverityLevelTypeConverter())));
            // Limits use an ordered list column given ListSortDirection.Ascending, tying the list
            // to increasing order such as 10#20#30 rather than 30#20#10; items are floats, so no
            // converter is passed.
            FixedLimitsAlarmLimits = Register(new SimpleCsvFieldDefinition<float[]>(DATAENTITY_FIXED_LIMITS_ALARM_LIMITS, new OrderedListCsvColumnDefinition<float>(LocalizationService.Instance.GetString("loc.gatewayconfiguration.exportfieldname_alarmlimits"), false, ALARM_FIELD_SEPARATOR, ListSortDirection.Ascending)));

            // The acceptance region alarm has its own pair of disabled flags, independent of the
            // fixed limits alarm.
            AcceptanceRegionAlarmIsDisabled = Register(new SimpleCsvFieldDefinition<bool>(DATAENTITY_ACCEPTANCE_REGION_ALARM_STATE, new IsDisabledCsvColumnDefinition(LocalizationService.Instance.GetString("loc.gatewayconfiguration.exportfieldname_acceptanceregionalarmstate"))));
            AcceptanceRegionAlarmIsEventGenerationDisabled = Register(new SimpleCsvFieldDefinition<bool>(DATAENTITY_ACCEPTANCE_REGION_ALARM_GENERATION_STATE, new IsDisabledCsvColumnDefinition(LocalizationService.Instance.GetString("loc.gatewayconfiguration.exportfieldname_acceptanceregionalarmgenerationstate"))));
            // Amplitude and phase bounds of the region, each built from its combined, value and
            // unit keys like the display range.
            AcceptanceRegionAlarmMinAmplitude = Register(new PhysicalValueCsvFieldDefinition(DATAENTITY_ACCEPTANCE_REGION_ALARM_MIN_AMPLITUDE, DATAENTITY_ACCEPTANCE_REGION_ALARM_MIN_AMPLITUDE_VALUE, DATAENTITY_ACCEPTANCE_REGION_ALARM_MIN_AMPLITUDE_UNIT, false));
            AcceptanceRegionAlarmMaxAmplitude = Register(new PhysicalValueCsvFieldDefinition(DATAENTITY_ACCEPTANCE_REGION_ALARM_MAX_AMPLITUDE, DATAENTITY_ACCEPTANCE_REGION_ALARM_MAX_AMPLITUDE_VALUE, DATAENTITY_ACCEPTANCE_REGION_ALARM_MAX_AMPLITUDE_UNIT, false));
            AcceptanceRegionAlarmMinPhase = Register(new PhysicalValueCsvFieldDefinition(DATAENTITY_ACCEPTANCE_REGION_ALARM_MIN_PHASE, DATAENTITY_ACCEPTANCE_REGION_ALARM_MIN_PHASE_VALUE, DATAENTITY_ACCEPTANCE_REGION_ALARM_MIN_PHASE_UNIT, false));
            AcceptanceRegionAlarmMaxPhase = Register(new PhysicalValueCsvFieldDefinition(DATAENTITY_ACCEPTANCE_REGION_ALARM_MAX_PHASE, DATAENTITY_ACCEPTANCE_REGION_ALARM_MAX_PHASE_VALUE, DATAENTITY_ACCEPTANCE_REGION_ALARM_MAX_PHASE_UNIT, false));
            // Inside and outside severities are single values read through
            // SeverityLevelCsvColumnDefinition, not lists split on the alarm separator.
            AcceptanceRegionAlarmInsideSeverity = Register(new SimpleCsvFieldDefinition<SeverityLevel>(DATAENTITY_ACCEPTANCE_REGION_ALARM_INSIDE_SEVERITY, new SeverityLevelCsvColumnDefinition(LocalizationService.Instance.GetString("loc.gatewayconfiguration.exportfieldname_acceptanceregionalarmseverityinside"), false)));
            AcceptanceRegionAlarmOutsideSeverity = Register(new SimpleCsvFieldDefinition<SeverityLevel>(DATAENTITY_ACCEPTANCE_REGION_ALARM_OUTSIDE_SEVERITY, new SeverityLevelCsvColumnDefinition(LocalizationService.Instance.GetString("loc.gatewayconfiguration.exportfieldname_acceptanceregionalarmseverityoutside"), false)));
            #endregion
        }
    }
}

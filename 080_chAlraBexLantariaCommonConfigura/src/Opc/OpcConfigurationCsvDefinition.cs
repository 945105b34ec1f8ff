/*
 * Describes the columns of the OPC configuration CSV: each row holds processing block columns,
 * data entity columns and alarm columns that may be empty. The constructor registers a field
 * definition for each column or column pair with the CsvDefinition base and keeps each one as a
 * typed property, so OpcConfigurationCsvReader can look values up by the field's SystemName. Some
 * definitions are not fixed: the reader writes the row's physical quantity into the unit,
 * qualifier and full display range definitions, and a default into the range ones, before it reads
 * them. An instance therefore carries state of the row being read.
 */
using System;
using System.ComponentModel;

using ch.AlraBex.Lantaria.Csv;

namespace ch.AlraBex.Lantaria.Common.Configuration.Opc
{
   public class OpcConfigurationCsvDefinition : CsvDefinition
   {
      /// <summary>
      /// Upper limit passed to both name fields; the OPC tag uses the separate MAX_OPC_TAG_LENGTH,
      /// so the two limits can be changed independently.
      /// </summary>
      private const int MAX_NAME_LENGTH = 100;
      private const int MAX_OPC_TAG_LENGTH = 100;
      /// <summary>
      /// Built from DEFAULT_NAMING_PATTERN by two replacements: "{0} {1}" becomes "{0} {0}" and
      /// then "{1} {1}", so both placeholders refer to format argument 1. DEFAULT_NAMING_PATTERN is
      /// a const, so this static initializer can use it even though it is declared further down.
      /// </summary>
      public static readonly string PROCESSINGBLOCK_DEFAULT_NAME_PATTERN = DEFAULT_NAMING_PATTERN.Replace("{1}", "{0}").Replace("{0}", "{1}");
      private const string PROCESSINGBLOCK_STATE = "PB state";
      private const string PROCESSINGBLOCK_UPDATE_RATE_VALUE = "PB update rate";
      private const string PROCESSINGBLOCK_READ_MODE = "PB read mode";
      private const string DATAENTITY_STATE = "DE state";
      private const string DATAENTITY_OPC_TAG = "DE OPC tag";
      private const string DATAENTITY_PHYSICAL_QUANTITY = "DE physical quantity";
      private const string DATAENTITY_PHYSICAL_QUANTITY_UNIT = "DE unit";
      private const string DATAENTITY_QUALIFIER = "DE qualifier";
      private const string DATAENTITY_SCALE_FACTOR = "DE scale factor";
      private const string DATAENTITY_OFFSET = "DE offset";
      private const string DATAENTITY_FDR_MIN = "DE FDR min";
      private const string DATAENTITY_FDR_MIN_VALUE = "DE FDR min value";
      private const string DATAENTITY_FDR_MIN_UNIT = "DE FDR min unit";
      private const string DATAENTITY_FDR_MAX = "DE FDR max";
      private const string DATAENTITY_FDR_MAX_VALUE = "DE FDR max value";
      private const string DATAENTITY_FDR_MAX_UNIT = "DE FDR max unit";
      private const string DATAENTITY_ALARM_STATE = "DE alarm state";
      private const string DATAENTITY_ALARM_GENERATION_STATE = "DE alarm event generation state";
      private const string DATAENTITY_ALARM_UNIT = "DE alarm unit";
      private const string DATAENTITY_ALARM_SEVERITIES = "DE alarm severities";
      private const string DATAENTITY_ALARM_LIMITS = "DE alarm limits";
      private const string ALARM_FIELD_SEPARATOR = "#";
      public const string PROJECT_INFORMATION_VERSION = "CymeDor version";
      public const string PROJECT_INFORMATION_DATE = "Date & time";
      public const string PROJECT_INFORMATION_REVISION = "Configuration revision";
      public const string PROJECT_INFORMATION_COMPUTER = "Computer name";
      public const string PROCESSINGBLOCK_NAME = "PB name";
      public const string PROCESSINGBLOCK_BASE_NAME = "Processing Block";
      public const string DATAENTITY_BASE_NAME = "Data Entity";
      public const string DEFAULT_NAMING_PATTERN = "{0} {1}";
      /// <summary>
      /// Traced the same way as the processing block pattern: "{0} {1}" becomes "{0} {0}" and then
      /// "{2} {2}", so a default data entity name uses format argument 2 twice.
      /// </summary>
      public static readonly string DATAENTITY_DEFAULT_NAME_PATTERN = DEFAULT_NAMING_PATTERN.Replace("{1}", "{0}").Replace("{0}", "{2}");
      public const string DATAENTITY_NAME = "DE name";

      /// <summary>
      /// Each property is assigned once in the constructor from the value Register returns, and the
      /// reader passes its SystemName to TryGetValue to fetch the column's typed value.
      /// </summary>
      public StringCsvFieldDefinition ProcessingBlockName { get; }
      public SimpleCsvFieldDefinition<bool> ProcessingBlockIsDisable { get; }
      public SimpleCsvFieldDefinition<TimeSpan> ProcessingBlockSynchronousUpdateRate { get; }
      public SimpleCsvFieldDefinition<OpcReadMode> ProcessingBlockReadMode { get; }
      public StringCsvFieldDefinition DataEntityName { get; }
      public SimpleCsvFieldDefinition<bool> DataEntityIsDisable { get; }
      public SimpleCsvFieldDefinition<string> DataEntityOpcTag { get; }
      public SimpleCsvFieldDefinition<PhysicalQuantity> DataEntityPhysicalQuantity { get; }
      public SimpleCsvFieldDefinition<Unit> DataEntityUnit { get; }
      public SimpleCsvFieldDefinition<RectifierFamily> DataEntityQualifier { get; }
      public SimpleCsvFieldDefinition<float> DataEntityScaleFactor { get; }
      public SimpleCsvFieldDefinition<float> DataEntityOffset { get; }
      public PhysicalValueCsvFieldDefinition DataEntityMinFullDisplay { get; }
      public PhysicalValueCsvFieldDefinition DataEntityMaxFullDisplay { get; }
      public SimpleCsvFieldDefinition<bool> AlarmIsDisabled { get; }
      public SimpleCsvFieldDefinition<bool> AlarmIsEventGenerationDisabled { get; }
      public SimpleCsvFieldDefinition<Unit> AlarmUnit { get; }
      public SimpleCsvFieldDefinition<float[]> AlarmLimits { get; }
      public SimpleCsvFieldDefinition<SeverityLevel[]> AlarmSeverities { get; }

      public OpcConfigurationCsvDefinition()
      {
         // Both name fields are limited to MAX_NAME_LENGTH and carry a default naming pattern,
         // while the OPC tag field below uses MAX_OPC_TAG_LENGTH, no pattern and true as its third
         // argument.
         this.ProcessingBlockName = this.Register(new StringCsvFieldDefinition("PB name", "PB name", false, false, PROCESSINGBLOCK_DEFAULT_NAME_PATTERN, MAX_NAME_LENGTH));
         this.ProcessingBlockIsDisable = this.Register(new SimpleCsvFieldDefinition<bool>("PB state", new IsDisabledCsvColumnDefinition("PB state")));
         // The update rate range starts at 100 ms and is open up to TimeSpan.MaxValue; 1 s is the
         // final argument, the same position where the scale factor gets 1.0 and the offset 0.0.
         this.ProcessingBlockSynchronousUpdateRate = this.Register(new SimpleCsvFieldDefinition<TimeSpan>("PB update rate", new RangeCsvColumnDefinition<TimeSpan>("PB update rate", false, TimeSpan.FromMilliseconds(100), TimeSpan.MaxValue, false, TimeSpan.FromSeconds(1))));
         this.ProcessingBlockReadMode = this.Register(new SimpleCsvFieldDefinition<OpcReadMode>("PB read mode", new CsvColumnDefinition<OpcReadMode>("PB read mode", false, false, true)));
         this.DataEntityName = this.Register(new StringCsvFieldDefinition("DE name", "DE name", false, false, DATAENTITY_DEFAULT_NAME_PATTERN, MAX_NAME_LENGTH));
         this.DataEntityIsDisable = this.Register(new SimpleCsvFieldDefinition<bool>("DE state", new IsDisabledCsvColumnDefinition("DE state")));
         this.DataEntityOpcTag = this.Register(new StringCsvFieldDefinition("DE OPC tag", "DE OPC tag", true, false, null, MAX_OPC_TAG_LENGTH));
         // Unit and qualifier columns get no physical quantity here;
         // OpcConfigurationCsvReader.Read sets it on these column definitions from the row's DE
         // physical quantity before reading them, and does the same for the alarm unit.
         this.DataEntityPhysicalQuantity = this.Register(new SimpleCsvFieldDefinition<PhysicalQuantity>("DE physical quantity", new PhysicalQuantityCsvColumnDefinition("DE physical quantity")));
         this.DataEntityUnit = this.Register(new SimpleCsvFieldDefinition<Unit>("DE unit", new UnitCsvColumnDefinition("DE unit")));
         this.DataEntityQualifier = this.Register(new SimpleCsvFieldDefinition<RectifierFamily>("DE qualifier", new QualifierCsvColumnDefinition("DE qualifier")));
         this.DataEntityScaleFactor = this.Register(new SimpleCsvFieldDefinition<float>("DE scale factor", new RangeCsvColumnDefinition<float>("DE scale factor", false, float.MinValue, float.MaxValue, false, 1.0f)));
         this.DataEntityOffset = this.Register(new SimpleCsvFieldDefinition<float>("DE offset", new RangeCsvColumnDefinition<float>("DE offset", false, float.MinValue, float.MaxValue, false, 0.0f)));
         // Each of these fields spans a value column and a unit column, such as "DE FDR min value"
         // and "DE FDR min unit". The reader sets their physical quantity and default per row,
         // using 0 for min and 1 for max in the quantity's default unit.
         this.DataEntityMinFullDisplay = this.Register(new PhysicalValueCsvFieldDefinition("DE FDR min", "DE FDR min value", "DE FDR min unit", false));
         this.DataEntityMaxFullDisplay = this.Register(new PhysicalValueCsvFieldDefinition("DE FDR max", "DE FDR max value", "DE FDR max unit", false));
         this.AlarmIsDisabled = this.Register(new SimpleCsvFieldDefinition<bool>("DE alarm state", new IsDisabledCsvColumnDefinition("DE alarm state")));
         this.AlarmIsEventGenerationDisabled = this.Register(new SimpleCsvFieldDefinition<bool>("DE alarm event generation state", new IsDisabledCsvColumnDefinition("DE alarm event generation state")));
         this.AlarmUnit = this.Register(new SimpleCsvFieldDefinition<Unit>("DE alarm unit", new UnitCsvColumnDefinition("DE alarm unit")));
         // Severities and limits are both lists separated by "#"; severities are converted with
         // SeverityLevelTypeConverter, while limits are an ordered float list declared with
         // ListSortDirection.Ascending.
         this.AlarmSeverities = this.Register(new SimpleCsvFieldDefinition<SeverityLevel[]>("DE alarm severities", new ListCsvColumnDefinition<SeverityLevel>("DE alarm severities", false, "#", new SeverityLevelTypeConverter())));
         this.AlarmLimits = this.Register(new SimpleCsvFieldDefinition<float[]>("DE alarm limits", new OrderedListCsvColumnDefinition<float>("DE alarm limits", false, "#", ListSortDirection.Ascending)));
      }
   }
}

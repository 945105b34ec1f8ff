/*
 * Describes the CSV columns for a Modbus processing block and its data entities. Each column has a
 * header text constant and a column definition that turns cell text into a typed value, and each
 * is registered with the CsvDefinition base in the constructor. Processing-block columns cover
 * name, disabled state, update rate and block requests. Data-entity columns cover naming, physical
 * quantity and unit, scaling, Modbus addressing, byte order, data type, full display range and
 * alarms. Enumerated columns convert through three static mapping tables, and callers read the
 * typed field definitions through get-only properties that the constructor sets once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Csv;
using ch.AlraBex.Lantaria.Csv.ColumnDefinitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Modbus
{
    /// <summary>
    /// The static tables and name patterns are shared by all instances; each instance holds only
    /// the field definitions its own constructor registers.
    /// </summary>
    public class ModbusProcessingBlockCsvDefinition : CsvDefinition
    {
        #region constants

        /// <summary>
        /// These project-information header texts are never passed to Register here, so they are
        /// not columns of this definition; they are public, so other code can reference them.
        /// </summary>
        public const string PROJECT_INFORMATION_VERSION = "CymeDor version";

        public const string PROJECT_INFORMATION_DATE = "Date & time";

        public const string PROJECT_INFORMATION_REVISION = "Configuration revision";

        public const string PROJECT_INFORMATION_COMPUTER = "Computer name";

        /// <summary>
        /// These base names are fed into DEFAULT_NAMING_PATTERN to build the default name patterns
        /// in the static members region.
        /// </summary>
        public const string DATA_ENTITY_BASE_NAME = "Data Entity";

        /// <summary>
        /// The header text tells the user that bit numbers count from 0, the same convention the
        /// address header states.
        /// </summary>
        public const string DATA_ENTITY_DESTINATION_BIT_NUMBER = "DE bit # (0-based)";

        public const string DATA_ENTITY_DATA_TYPE = "DE data type";

        public const string PROCESSING_BLOCK_BASE_NAME = "Processing Block";

        /// <summary>
        /// This is a composite format with a base name in slot {0} and a second item in {1}; the
        /// static members rewrite it into one-slot patterns.
        /// </summary>
        public const string DEFAULT_NAMING_PATTERN = "{0} {1}";

        /// <summary>
        /// PROCESSING_BLOCK_NAME and DATA_ENTITY_NAME are public while most other header texts are
        /// private, so outside code can locate the name columns by their header.
        /// </summary>
        public const string PROCESSING_BLOCK_NAME = "PB name";

        /// <summary>
        /// Although it is headed "PB state", the constructor binds this column to the bool property
        /// ProcessingBlockIsDisable through IsDisabledCsvColumnDefinition.
        /// </summary>
        private const string PROCESSING_BLOCK_STATE = "PB state";

        private const string PROCESSING_BLOCK_UPDATE_RATE_VALUE = "PB update rate";

        private const string PROCESSING_BLOCK_REQUEST_DATA_IN_BLOCK = "PB request data in block";

        public const string DATA_ENTITY_NAME = "DE name";

        private const string DATA_ENTITY_STATE = "DE state";

        private const string DATA_ENTITY_PHYSICAL_QUANTITY = "DE physical quantity";

        private const string DATA_ENTITY_PHYSICAL_QUANTITY_UNIT = "DE unit";

        private const string DATA_ENTITY_QUALIFIER = "DE qualifier";

        private const string DATA_ENTITY_VALUE_MULTIPLIER = "DE value multiplier";

        private const string DATA_ENTITY_VALUE_OFFSET = "DE value offset";

        private const string DATA_ENTITY_ADDRESS = "DE address (0-based)";

        private const string DATA_ENTITY_MEMORY_SPACE = "DE memory space";

        private const string DATA_ENTITY_BYTE_ORDERING = "DE byte ordering";

        /// <summary>
        /// FDR texts come in threes: the value and unit texts name the two cells, and the plain min
        /// or max text names the combined PhysicalValueCsvFieldDefinition.
        /// </summary>
        private const string DATA_ENTITY_FDR_MIN = "DE FDR min";

        private const string DATA_ENTITY_FDR_MIN_VALUE = "DE FDR min value";

        private const string DATA_ENTITY_FDR_MIN_UNIT = "DE FDR min unit";

        private const string DATA_ENTITY_FDR_MAX = "DE FDR max";

        private const string DATA_ENTITY_FDR_MAX_VALUE = "DE FDR max value";

        private const string DATA_ENTITY_FDR_MAX_UNIT = "DE FDR max unit";

        /// <summary>
        /// Enabled, min and max scaling are three separate cells, and nothing in this class ties
        /// min to max.
        /// </summary>
        private const string DATA_ENTITY_MEASUREMENT_RANGE_SCALING_ENABLED = "DE measurement range scaling enabled";

        private const string DATA_ENTITY_MEASUREMENT_RANGE_SCALING_MIN = "DE measurement range scaling min";

        private const string DATA_ENTITY_MEASUREMENT_RANGE_SCALING_MAX = "DE measurement range scaling max";

        private const string DATA_ENTITY_ALARM_STATE = "DE alarm state";

        private const string DATA_ENTITY_ALARM_GENERATION_STATE = "DE alarm event generation state";

        private const string DATA_ENTITY_ALARM_UNIT = "DE alarm unit";

        /// <summary>
        /// Severities and limits each pack a whole list into one cell, with items separated by
        /// ALARM_FIELD_SEPARATOR, e.g. "2.5#7.5#10" for three limits.
        /// </summary>
        private const string DATA_ENTITY_ALARM_SEVERITIES = "DE alarm severities";

        private const string DATA_ENTITY_ALARM_LIMITS = "DE alarm limits";

        /// <summary>
        /// The same separator is passed to both alarm list columns, so severity lists and limit
        /// lists are written the same way.
        /// </summary>
        private const string ALARM_FIELD_SEPARATOR = "#";

        /// <summary>
        /// These are the cell texts for ModbusMemorySpace values; changing one changes the wording
        /// this column maps to and from.
        /// </summary>
        private const string MODBUS_MEMORY_SPACE_READ_COILS = "coil discretes";
        private const string MODBUS_MEMORY_SPACE_READ_DISCRETE_INPUTS = "input discretes";
        private const string MODBUS_MEMORY_SPACE_READ_HOLDING_REGISTERS = "holding registers";
        private const string MODBUS_MEMORY_SPACE_READ_INPUT_REGISTERS = "input registers";
        
        /// <summary>
        /// Pairs each of the four ModbusMemorySpace values with one phrase; each enum value and
        /// each phrase appears once, so the mapping is one-to-one in both directions.
        /// </summary>
        private static readonly List<Tuple<ModbusMemorySpace, string>> _modbusMemorySpaceMapping = new List<Tuple<ModbusMemorySpace, string>>()
        {
            new Tuple<ModbusMemorySpace, string>(ModbusMemorySpace.CoilDiscretes, MODBUS_MEMORY_SPACE_READ_COILS),
            new Tuple<ModbusMemorySpace, string>(ModbusMemorySpace.InputDiscretes, MODBUS_MEMORY_SPACE_READ_DISCRETE_INPUTS),
            new Tuple<ModbusMemorySpace, string>(ModbusMemorySpace.HoldingRegisters, MODBUS_MEMORY_SPACE_READ_HOLDING_REGISTERS),
            new Tuple<ModbusMemorySpace, string>(ModbusMemorySpace.InputRegisters, MODBUS_MEMORY_SPACE_READ_INPUT_REGISTERS)
        };

        /// <summary>
        /// These byte ordering phrases are paired with ByteOrder values in _byteOrderMapping.
        /// </summary>
        private const string BYTE_ORDERING_BIG_ENDIAN = "big endian";
        private const string BYTE_ORDERING_SWAP_BYTES = "swap bytes";
        private const string BYTE_ORDERING_SWAP_WORDS = "swap words";
        private const string BYTE_ORDERING_LITTLE_ENDIAN = "little endian";
        /// <summary>
        /// Four ByteOrder values each get a distinct phrase; the column built from this table
        /// receives ByteOrder.SwapBytes as its last argument, not BigEndian.
        /// </summary>
        private static readonly List<Tuple<ByteOrder, string>> _byteOrderMapping = new List<Tuple<ByteOrder, string>>()
        {
            new Tuple<ByteOrder, string>(ByteOrder.BigEndian, BYTE_ORDERING_BIG_ENDIAN),
            new Tuple<ByteOrder, string>(ByteOrder.SwapBytes, BYTE_ORDERING_SWAP_BYTES),
            new Tuple<ByteOrder, string>(ByteOrder.SwapWords, BYTE_ORDERING_SWAP_WORDS),
            new Tuple<ByteOrder, string>(ByteOrder.LittleEndian, BYTE_ORDERING_LITTLE_ENDIAN),
        };

        /// <summary>
        /// In the data type table, ModbusType.SByte is paired with "byte" and ModbusType.Byte with
        /// "unsigned byte", so for these two the phrase does not echo the enum name.
        /// </summary>
        private const string DATA_TYPE_BIT = "bit";
        private const string DATA_TYPE_BYTE = "byte";
        private const string DATA_TYPE_UBYTE = "unsigned byte";
        private const string DATA_TYPE_INT16 = "short integer";
        private const string DATA_TYPE_UINT16 = "unsigned short integer";
        private const string DATA_TYPE_INT32 = "integer";
        private const string DATA_TYPE_UINT32 = "unsigned integer";
        private const string DATA_TYPE_INT64 = "long integer";
        private const string DATA_TYPE_UINT64 = "unsigned long integer";
        private const string DATA_TYPE_SINGLE = "single";
        private const string DATA_TYPE_DOUBLE = "double";
        /// <summary>
        /// The data type column receives ModbusType.Int16ForCpumMpc4, the value paired with this
        /// phrase, as its last argument.
        /// </summary>
        private const string DATA_TYPE_INT16_FOR_CPUM_MPC4 = "CPUM MPC4";

        /// <summary>
        /// Twelve pairs, each with a distinct enum value and a distinct phrase; entries are not
        /// listed in the same order as the phrase constants above.
        /// </summary>
        private static readonly List<Tuple<ModbusType, string>> _dataTypeMapping = new List<Tuple<ModbusType, string>>()
        {
            new Tuple<ModbusType, string>(ModbusType.Bit,               DATA_TYPE_BIT),
            new Tuple<ModbusType, string>(ModbusType.SByte,             DATA_TYPE_BYTE),
            new Tuple<ModbusType, string>(ModbusType.Int16,             DATA_TYPE_INT16),
            new Tuple<ModbusType, string>(ModbusType.Int16ForCpumMpc4,     DATA_TYPE_INT16_FOR_CPUM_MPC4),
            new Tuple<ModbusType, string>(ModbusType.Int32,             DATA_TYPE_INT32),
            new Tuple<ModbusType, string>(ModbusType.Int64,             DATA_TYPE_INT64),
            new Tuple<ModbusType, string>(ModbusType.UInt16,         DATA_TYPE_UINT16),
            new Tuple<ModbusType, string>(ModbusType.UInt32,         DATA_TYPE_UINT32),
            new Tuple<ModbusType, string>(ModbusType.UInt64,         DATA_TYPE_UINT64),
            new Tuple<ModbusType, string>(ModbusType.Byte,              DATA_TYPE_UBYTE),
            new Tuple<ModbusType, string>(ModbusType.Single,            DATA_TYPE_SINGLE),
            new Tuple<ModbusType, string>(ModbusType.Double,            DATA_TYPE_DOUBLE),
        };

        #endregion

        #region properties

        /// <summary>
        /// Every property is get-only, so it can be assigned only in the constructor, where it
        /// takes the value Register returns for the definition built there.
        /// </summary>
        public StringCsvFieldDefinition ProcessingBlockName { get; }

        public SimpleCsvFieldDefinition<bool> ProcessingBlockIsDisable { get; }

        public SimpleCsvFieldDefinition<TimeSpan> ProcessingBlockUpdateRate { get; }

        public SimpleCsvFieldDefinition<bool> ProcessingBlockRequestDataInBlock { get; }

        public StringCsvFieldDefinition DataEntityName { get; }

        public SimpleCsvFieldDefinition<bool> DataEntityIsDisable { get; }

        public SimpleCsvFieldDefinition<PhysicalQuantity> DataEntityPhysicalQuantity { get; }

        public SimpleCsvFieldDefinition<Unit> DataEntityUnit { get; }

        public SimpleCsvFieldDefinition<RectifierFamily> DataEntityQualifier { get; }

        /// <summary>
        /// The min and max full display fields each combine a value column and a unit column into
        /// one physical value.
        /// </summary>
        public PhysicalValueCsvFieldDefinition DataEntityMinFullDisplay { get; }

        public PhysicalValueCsvFieldDefinition DataEntityMaxFullDisplay { get; }

        public SimpleCsvFieldDefinition<float> DataEntityValueMultiplier { get; }

        public SimpleCsvFieldDefinition<float> DataEntityValueOffset { get; }

        public SimpleCsvFieldDefinition<ByteOrder> DataEntityByteOrdering { get; }

        public SimpleCsvFieldDefinition<ModbusType> DataEntityDataType { get; }

        /// <summary>
        /// The address is a long and the bit number a byte, both counted from 0 per their headers;
        /// address and memory space are the only columns built with true as the column
        /// constructor's second argument.
        /// </summary>
        public SimpleCsvFieldDefinition<long> DataEntityAddress { get; }

        public SimpleCsvFieldDefinition<byte> DataEntityDestinationBitNumber { get; }

        public SimpleCsvFieldDefinition<ModbusMemorySpace> DataEntityMemorySpace { get; }

        public SimpleCsvFieldDefinition<bool> DataEntityMeasurementRangeScalingEnabled { get; }

        public SimpleCsvFieldDefinition<float> DataEntityMeasurementRangeScalingMin { get; }

        public SimpleCsvFieldDefinition<float> DataEntityMeasurementRangeScalingMax { get; }

        public SimpleCsvFieldDefinition<bool> AlarmIsDisabled { get; }

        public SimpleCsvFieldDefinition<bool> AlarmIsEventGenerationDisabled { get; }

        public SimpleCsvFieldDefinition<Unit> AlarmUnit { get; }

        public SimpleCsvFieldDefinition<float[]> AlarmLimits { get; }

        public SimpleCsvFieldDefinition<SeverityLevel[]> AlarmSeverities { get; }

        #endregion

        #region static members

        /// <summary>
        /// Replace order matters: "{0} {1}" first becomes "Processing Block {1}", then "Processing
        /// Block {0}". Swapping the two calls would give "{0} {0}" and then "Processing Block
        /// Processing Block". The result has one slot, so string.Format with 3 would yield
        /// "Processing Block 3".
        /// </summary>
        private static readonly string _processingBlockDefaultNamePattern = DEFAULT_NAMING_PATTERN.Replace("{0}", PROCESSING_BLOCK_BASE_NAME).Replace("{1}", "{0}");
        /// <summary>
        /// The same derivation yields "Data Entity {0}"; unlike the processing-block pattern, this
        /// one is public.
        /// </summary>
        public static readonly string DataEntityDefaultNamePattern = DEFAULT_NAMING_PATTERN.Replace("{0}", DATA_ENTITY_BASE_NAME).Replace("{1}", "{0}");

        #endregion

        /// <summary>
        /// Registers processing-block fields first, then data-entity fields, then alarm fields;
        /// every property is assigned from its Register call.
        /// </summary>
        public ModbusProcessingBlockCsvDefinition()
        {
            // StringCsvFieldDefinition takes the header text twice and the one-slot name pattern
            // as its last argument.
            ProcessingBlockName = Register(new StringCsvFieldDefinition(PROCESSING_BLOCK_NAME, PROCESSING_BLOCK_NAME, false, false, _processingBlockDefaultNamePattern));
            ProcessingBlockIsDisable = Register(new SimpleCsvFieldDefinition<bool>(PROCESSING_BLOCK_STATE, new IsDisabledCsvColumnDefinition(PROCESSING_BLOCK_STATE, false, false, false)));
            // The range column receives 100 ms and TimeSpan.MaxValue as its two range values and 1
            // s as its last argument.
            ProcessingBlockUpdateRate = Register(new SimpleCsvFieldDefinition<TimeSpan>(PROCESSING_BLOCK_UPDATE_RATE_VALUE, new RangeCsvColumnDefinition<TimeSpan>(PROCESSING_BLOCK_UPDATE_RATE_VALUE, false, TimeSpan.FromMilliseconds(100.0), TimeSpan.MaxValue, false, TimeSpan.FromSeconds(1.0))));
            ProcessingBlockRequestDataInBlock = Register(new SimpleCsvFieldDefinition<bool>(PROCESSING_BLOCK_REQUEST_DATA_IN_BLOCK, new CsvColumnDefinition<bool>(PROCESSING_BLOCK_REQUEST_DATA_IN_BLOCK, false, true, true, false)));

            DataEntityName = Register(new StringCsvFieldDefinition(DATA_ENTITY_NAME, DATA_ENTITY_NAME, false, false, DataEntityDefaultNamePattern));
            DataEntityIsDisable = Register(new SimpleCsvFieldDefinition<bool>(DATA_ENTITY_STATE, new IsDisabledCsvColumnDefinition(DATA_ENTITY_STATE, false, false, false)));
            // The physical quantity column receives the Generic quantity from SystemUnitsProvider.
            DataEntityPhysicalQuantity = Register(new SimpleCsvFieldDefinition<PhysicalQuantity>(DATA_ENTITY_PHYSICAL_QUANTITY, new PhysicalQuantityCsvColumnDefinition(DATA_ENTITY_PHYSICAL_QUANTITY, false, SystemUnitsProvider.PhysicalQuantities.Generic)));
            DataEntityUnit = Register(new SimpleCsvFieldDefinition<Unit>(DATA_ENTITY_PHYSICAL_QUANTITY_UNIT, new UnitCsvColumnDefinition(DATA_ENTITY_PHYSICAL_QUANTITY_UNIT, false)));
            DataEntityQualifier = Register(new SimpleCsvFieldDefinition<RectifierFamily>(DATA_ENTITY_QUALIFIER, new QualifierCsvColumnDefinition(DATA_ENTITY_QUALIFIER, false)));
            // Multiplier and offset both span the whole float range and get 1.0f and 0.0f
            // respectively as their last arguments.
            DataEntityValueMultiplier = Register(new SimpleCsvFieldDefinition<float>(DATA_ENTITY_VALUE_MULTIPLIER, new RangeCsvColumnDefinition<float>(DATA_ENTITY_VALUE_MULTIPLIER, false, float.MinValue, float.MaxValue, false, 1.0f)));
            DataEntityValueOffset = Register(new SimpleCsvFieldDefinition<float>(DATA_ENTITY_VALUE_OFFSET, new RangeCsvColumnDefinition<float>(DATA_ENTITY_VALUE_OFFSET, false, float.MinValue, float.MaxValue, false, 0.0f)));
            DataEntityAddress = Register(new SimpleCsvFieldDefinition<long>(DATA_ENTITY_ADDRESS, new CsvColumnDefinition<long>(DATA_ENTITY_ADDRESS, true, false, true, 0L)));
            DataEntityDestinationBitNumber = Register(new SimpleCsvFieldDefinition<byte>(DATA_ENTITY_DESTINATION_BIT_NUMBER, new CsvColumnDefinition<byte>(DATA_ENTITY_DESTINATION_BIT_NUMBER, false, true, true, 0)));
            // The mapping columns take the static tables above; memory space uses
            // _modbusMemorySpaceMapping with ModbusMemorySpace.InputRegisters as its last
            // argument.
            DataEntityMemorySpace = Register(new SimpleCsvFieldDefinition<ModbusMemorySpace>(DATA_ENTITY_MEMORY_SPACE, new MappingCsvColumnDefinition<ModbusMemorySpace>(DATA_ENTITY_MEMORY_SPACE, true, _modbusMemorySpaceMapping, false, ModbusMemorySpace.InputRegisters)));
            DataEntityByteOrdering = Register(new SimpleCsvFieldDefinition<ByteOrder>(DATA_ENTITY_BYTE_ORDERING, new MappingCsvColumnDefinition<ByteOrder>(DATA_ENTITY_BYTE_ORDERING, false, _byteOrderMapping, false, ByteOrder.SwapBytes)));
            DataEntityDataType = Register(new SimpleCsvFieldDefinition<ModbusType>(DATA_ENTITY_DATA_TYPE, new MappingCsvColumnDefinition<ModbusType>(DATA_ENTITY_DATA_TYPE, false, _dataTypeMapping, false, ModbusType.Int16ForCpumMpc4)));
            // Both FDR fields pass the value header, the unit header and the combined name, in
            // that order.
            DataEntityMinFullDisplay = Register(new PhysicalValueCsvFieldDefinition(DATA_ENTITY_FDR_MIN_VALUE, DATA_ENTITY_FDR_MIN_UNIT, DATA_ENTITY_FDR_MIN, false));
            DataEntityMaxFullDisplay = Register(new PhysicalValueCsvFieldDefinition(DATA_ENTITY_FDR_MAX_VALUE, DATA_ENTITY_FDR_MAX_UNIT, DATA_ENTITY_FDR_MAX, false));
            // Scaling enabled, min and max use plain CsvColumnDefinition, with last arguments
            // false, 0.0f and 1.0f.
            DataEntityMeasurementRangeScalingEnabled = Register(new SimpleCsvFieldDefinition<bool>(DATA_ENTITY_MEASUREMENT_RANGE_SCALING_ENABLED, new CsvColumnDefinition<bool>(DATA_ENTITY_MEASUREMENT_RANGE_SCALING_ENABLED, false, false, true, false)));
            DataEntityMeasurementRangeScalingMin = Register(new SimpleCsvFieldDefinition<float>(DATA_ENTITY_MEASUREMENT_RANGE_SCALING_MIN, new CsvColumnDefinition<float>(DATA_ENTITY_MEASUREMENT_RANGE_SCALING_MIN, false, false, true, 0.0f)));
            DataEntityMeasurementRangeScalingMax = Register(new SimpleCsvFieldDefinition<float>(DATA_ENTITY_MEASUREMENT_RANGE_SCALING_MAX, new CsvColumnDefinition<float>(DATA_ENTITY_MEASUREMENT_RANGE_SCALING_MAX, false, false, true, 1.0f)));

            // Alarm state and alarm event generation state become bool flags through
            // IsDisabledCsvColumnDefinition, like the processing block and data entity state
            // columns.
            AlarmIsDisabled = Register(new SimpleCsvFieldDefinition<bool>(DATA_ENTITY_ALARM_STATE, new IsDisabledCsvColumnDefinition(DATA_ENTITY_ALARM_STATE, false, false, false)));
            AlarmIsEventGenerationDisabled = Register(new SimpleCsvFieldDefinition<bool>(DATA_ENTITY_ALARM_GENERATION_STATE, new IsDisabledCsvColumnDefinition(DATA_ENTITY_ALARM_GENERATION_STATE, false, false, false)));
            AlarmUnit = Register(new SimpleCsvFieldDefinition<Unit>(DATA_ENTITY_ALARM_UNIT, new UnitCsvColumnDefinition(DATA_ENTITY_ALARM_UNIT, false)));
            // Severity items are separated by "#" within the cell, and each item is converted by
            // SeverityLevelTypeConverter.
            AlarmSeverities = Register(new SimpleCsvFieldDefinition<SeverityLevel[]>(
                DATA_ENTITY_ALARM_SEVERITIES,
                new ListCsvColumnDefinition<SeverityLevel>(
                    DATA_ENTITY_ALARM_SEVERITIES,
                    false,
                    ALARM_FIELD_SEPARATOR,
                    new SeverityLevelTypeConverter())));
            // Limits use an ordered list column with ListSortDirection.Ascending from
            // System.ComponentModel; "2.5#7.5#10" lists its items in that direction, while
            // "10#7.5" does not.
            AlarmLimits = Register(new SimpleCsvFieldDefinition<float[]>(DATA_ENTITY_ALARM_LIMITS, new OrderedListCsvColumnDefinition<float>(DATA_ENTITY_ALARM_LIMITS, false, ALARM_FIELD_SEPARATOR, ListSortDirection.Ascending)));
        }
    }
}

/*
 * Describes the CSV layout for Modbus states groups and their state entities. Each column is
 * created once in the constructor and registered with the CsvDefinition base, and the public
 * properties keep the registered field definitions so other code can refer to them. A row carries
 * four group columns and five entity columns. Names are capped at 100 characters and default to
 * patterns built from shared resources. The memory-space column is translated through a fixed text
 * mapping, and the polling rate is range-checked.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Csv;
using ch.AlraBex.Lantaria.Csv.ColumnDefinitions;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Modbus.Client.Configuration.ImportExport.StatesGroup {
    public class ModbusStatesGroupCsvDefinition : CsvDefinition {
        private const int MAX_NAME_LENGTH = 100;
        /// <summary>
        /// The pattern is built in two steps. First the base-name keyword in the shared multi-name
        /// pattern is replaced by the states-group base name. Then the internal-index keyword is
        /// replaced by the base-name keyword, so the result keeps a base-name placeholder where the
        /// index stood. It serves as the default for the group name column.
        /// </summary>
        private static readonly string STATES_GROUP_DEFAULT_NAME_PATTERN = ch.AlraBex.Lantaria.Properties.Resources.Multi_Name_Pattern.Replace(ch.AlraBex.Lantaria.Properties.Resources.BaseName_Keyword, ch.AlraBex.Lantaria.Properties.Resources.MODBUS_STATES_GROUP_BaseName).Replace(ch.AlraBex.Lantaria.Properties.Resources.InternalIndex_Keyword, ch.AlraBex.Lantaria.Properties.Resources.BaseName_Keyword);
        public const string PROJECT_INFORMATION_VERSION = "CymeDor version";
        public const string PROJECT_INFORMATION_DATE = "Date & time";
        public const string PROJECT_INFORMATION_REVISION = "Configuration revision";
        public const string PROJECT_INFORMATION_COMPUTER = "Computer name";
        public const string STATES_GROUP_NAME = "States group name";
        /// <summary>
        /// These are private column titles. In the constructor each one is passed as both the field
        /// name and the column name, so the same text serves both roles.
        /// </summary>
        private const string STATES_GROUP_STATE = "States group state";
        private const string STATES_GROUP_POLLING_RATE = "State group polling rate";
        private const string STATES_GROUP_REQUEST_DATA_IN_BLOCK = "State group request data in block";
        public StringCsvFieldDefinition StatesGroupName { get; }
        public SimpleCsvFieldDefinition<bool> StatesGroupIsDisable { get; }
        public SimpleCsvFieldDefinition<System.TimeSpan> StatesGroupPollingRate { get; }
        public SimpleCsvFieldDefinition<bool> StatesGroupRequestDataInBlock { get; }

        public const string STATES_GROUP_BASE_NAME = "States Group";
        public const string STATE_ENTITY_BASE_NAME = "State Entity";
        public const string DEFAULT_NAMING_PATTERN = "{0} {1}";
        /// <summary>
        /// This is built the same way as the states-group pattern, but from the state-entity base
        /// name. Unlike the group pattern, it is public.
        /// </summary>
        public static readonly string STATE_ENTITY_DEFAULT_NAME_PATTERN = ch.AlraBex.Lantaria.Properties.Resources.Multi_Name_Pattern.Replace(ch.AlraBex.Lantaria.Properties.Resources.BaseName_Keyword, ch.AlraBex.Lantaria.Properties.Resources.MODBUS_STATE_ENTITY_BaseName).Replace(ch.AlraBex.Lantaria.Properties.Resources.InternalIndex_Keyword, ch.AlraBex.Lantaria.Properties.Resources.BaseName_Keyword);
        public const string STATE_ENTITY_NAME = "State entity name";
        public StringCsvFieldDefinition StateEntityName { get; }
        public SimpleCsvFieldDefinition<bool> StateEntityIsDisable { get; }
        private const string STATE_ENTITY_STATE = "State entity state";
        private const string STATE_ENTITY_MEMORY_SPACE = "State entity modbus memory space";
        private const string MODBUS_MEMORY_SPACE_READ_COILS = "coil discretes";
        private const string MODBUS_MEMORY_SPACE_READ_DISCRETE_INPUTS = "input discretes";
        private const string MODBUS_MEMORY_SPACE_READ_HOLDING_REGISTERS = "holding registers";
        private const string MODBUS_MEMORY_SPACE_READ_INPUT_REGISTERS = "input registers";

        /// <summary>
        /// Pairs each of the four ModbusMemorySpace values with the text used in the memory-space
        /// column. The list is handed to MappingCsvColumnDefinition, which converts between the
        /// enum value and its text.
        /// </summary>
        private static readonly List<System.Tuple<ModbusMemorySpace, string>> _modbusMemorySpaceMapping = new List<System.Tuple<ModbusMemorySpace, string>>
        {
            new (ModbusMemorySpace.CoilDiscretes, MODBUS_MEMORY_SPACE_READ_COILS),
            new (ModbusMemorySpace.InputDiscretes, MODBUS_MEMORY_SPACE_READ_DISCRETE_INPUTS),
            new (ModbusMemorySpace.HoldingRegisters, MODBUS_MEMORY_SPACE_READ_HOLDING_REGISTERS),
            new (ModbusMemorySpace.InputRegisters, MODBUS_MEMORY_SPACE_READ_INPUT_REGISTERS),
        };
        public SimpleCsvFieldDefinition<ModbusMemorySpace> StateEntityMemorySpace { get; }
        private const string STATE_ENTITY_ADDRESS = "State entity modbus address";
        public SimpleCsvFieldDefinition<ushort> StateEntityAddress { get; }
        private const string STATE_ENTITY_BIT_INDEX = "State entity modbus bit index";
        public SimpleCsvFieldDefinition<byte> StateEntityBitIndex { get; }

        /// <summary>
        /// Each field is passed to Register, and the returned definition is stored in its property.
        /// Both name fields are mandatory, reject null and fall back to their default pattern. Both
        /// state columns are mandatory and use IsDisabledCsvColumnDefinition.
        /// </summary>
        public ModbusStatesGroupCsvDefinition() {
            StatesGroupName = Register(new StringCsvFieldDefinition(STATES_GROUP_NAME, STATES_GROUP_NAME, isMandatory: true, isNullValid: false, defaultValue: STATES_GROUP_DEFAULT_NAME_PATTERN, maxLength: MAX_NAME_LENGTH));
            StatesGroupIsDisable = Register(new SimpleCsvFieldDefinition<bool>(STATES_GROUP_STATE, new IsDisabledCsvColumnDefinition(STATES_GROUP_STATE, isColumnMandatory: true)));
            // The polling rate column is mandatory and rejects null. It accepts values from 100 ms
            // up to TimeSpan.MaxValue and defaults to one second, so a value of 50 ms falls below
            // the lower bound.
            StatesGroupPollingRate = Register(new SimpleCsvFieldDefinition<System.TimeSpan>(STATES_GROUP_POLLING_RATE, new RangeCsvColumnDefinition<System.TimeSpan>(STATES_GROUP_POLLING_RATE, isColumnMandatory: true, System.TimeSpan.FromMilliseconds(100), System.TimeSpan.MaxValue, isNullValid: false, defaultValue: System.TimeSpan.FromSeconds(1))));
            // This column is optional and accepts null, with defaultValueUsed set to false.
            StatesGroupRequestDataInBlock = Register(new SimpleCsvFieldDefinition<bool>(STATES_GROUP_REQUEST_DATA_IN_BLOCK, new CsvColumnDefinition<bool>(STATES_GROUP_REQUEST_DATA_IN_BLOCK, isColumnMandatory: false, isNullValid: true, defaultValueUsed: false)));
            StateEntityName = Register(new StringCsvFieldDefinition(STATE_ENTITY_NAME, STATE_ENTITY_NAME, isMandatory: true, isNullValid: false, defaultValue: STATE_ENTITY_DEFAULT_NAME_PATTERN, maxLength: MAX_NAME_LENGTH));
            StateEntityIsDisable = Register(new SimpleCsvFieldDefinition<bool>(STATE_ENTITY_STATE, new IsDisabledCsvColumnDefinition(STATE_ENTITY_STATE, isColumnMandatory: true)));
            // This column is optional, accepts null, and is read through the memory-space mapping.
            // Its default is InputRegisters.
            StateEntityMemorySpace = Register(new SimpleCsvFieldDefinition<ModbusMemorySpace>(STATE_ENTITY_MEMORY_SPACE, new MappingCsvColumnDefinition<ModbusMemorySpace>(STATE_ENTITY_MEMORY_SPACE, isColumnMandatory: false, _modbusMemorySpaceMapping, isNullValid: true, defaultValue: ModbusMemorySpace.InputRegisters)));
            // The address and bit index are limited only by their types: 0 to 65535 for the ushort
            // address and 0 to 255 for the byte bit index. No narrower range is set here.
            StateEntityAddress = Register(new SimpleCsvFieldDefinition<ushort>(STATE_ENTITY_ADDRESS, new CsvColumnDefinition<ushort>(STATE_ENTITY_ADDRESS, isColumnMandatory: false, isNullValid: true, defaultValueUsed: false)));
            StateEntityBitIndex = Register(new SimpleCsvFieldDefinition<byte>(STATE_ENTITY_BIT_INDEX, new CsvColumnDefinition<byte>(STATE_ENTITY_BIT_INDEX, isColumnMandatory: false, isNullValid: true, defaultValueUsed: false)));
        }
    }
}

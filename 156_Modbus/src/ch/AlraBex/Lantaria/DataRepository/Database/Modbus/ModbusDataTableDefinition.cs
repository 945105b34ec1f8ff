using System;
using ch.AlraBex.Lantaria.Configuration.Modbus;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Modbus
{
    public sealed class ModbusDataTableDefinition : ColumnsDataTableDefinition
    {
        public static ModbusDataTableDefinition Instance { get; } = new ModbusDataTableDefinition();

        public override string TableName => "DataValuesModbus";

        public override Type EntityType => typeof(ModbusDataEntity);

        public string ColumnTimestamp => Columns[0].Name;

        public string ColumnDictionaryId => Columns[1].Name;

        public string ColumnDictionaryRevision => Columns[2].Name;

        public string ColumnValue => Columns[3].Name;

        public string ColumnSeverityLevel => Columns[4].Name;

        private ModbusDataTableDefinition()
            : base(
                new DataTableColumn("TIMESTAMP", typeof(DateTime)),
                new DataTableColumn("DIC_ID", typeof(int)),
                new DataTableColumn("DIC_REVISION", typeof(int)),
                new DataTableColumn("VALUE", typeof(float)),
                new DataTableColumn("SEVERITYLEVEL", typeof(byte)))
        {
        }
    }
}

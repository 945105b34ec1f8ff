using System;
using ch.AlraBex.Lantaria.Configuration.Hydro;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Hydro
{
    internal sealed class HydroWaveformDataTableDefinition : ColumnsDataTableDefinition
    {
        public static HydroWaveformDataTableDefinition Instance { get; } = new HydroWaveformDataTableDefinition();

        public override string TableName => "DataValuesHydroWaveform";

        public override Type EntityType => typeof(HydroWaveformDataEntity);

        private HydroWaveformDataTableDefinition()
            : base(
                new DataTableColumn("TIMESTAMP", typeof(DateTime)),
                new DataTableColumn("DIC_ID", typeof(int)),
                new DataTableColumn("DIC_REVISION", typeof(int)),
                new DataTableColumn("SEVERITYLEVEL", typeof(byte)),
                new DataTableColumn("FLAGS", typeof(int)),
                new DataTableColumn("SPEED", typeof(float)),
                new DataTableColumn("DATA", typeof(byte[])))
        {
        }
    }
}

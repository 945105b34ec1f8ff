using System;
using ch.AlraBex.Lantaria.Configuration.Hydro;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Hydro
{
    public sealed class HydroStatorShapeWaveformDataTableDefinition : ColumnsDataTableDefinition
    {
        public static HydroStatorShapeWaveformDataTableDefinition Instance { get; } = new HydroStatorShapeWaveformDataTableDefinition();

        public override string TableName => "DataValuesHydroStatorShapeWaveform";

        public override Type EntityType => typeof(HydroWaveformDataEntity);

        private HydroStatorShapeWaveformDataTableDefinition()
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

using System;
using ch.AlraBex.Lantaria.Configuration.Hydro;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Hydro
{
    public sealed class HydroLayerRotorDataTableDefinition : ColumnsDataTableDefinition
    {
        public static HydroLayerRotorDataTableDefinition Instance { get; } = new HydroLayerRotorDataTableDefinition();

        public override string TableName => "DataValuesHydroLayerRotor";

        public override Type EntityType => typeof(HydroRotorDataEntity);

        private HydroLayerRotorDataTableDefinition()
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

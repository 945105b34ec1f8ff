using System;
using ch.AlraBex.Lantaria.Configuration.Hydro;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Hydro
{
    public sealed class HydroRotorDataTableDefinition : ColumnsDataTableDefinition
    {
        public static HydroRotorDataTableDefinition Instance { get; } = new HydroRotorDataTableDefinition();

        public override string TableName => "DataValuesHydroRotor";

        public override Type EntityType => typeof(HydroRotorDataEntity);

        private HydroRotorDataTableDefinition()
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

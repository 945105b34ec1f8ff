using System;
using ch.AlraBex.Lantaria.Configuration.Hydro;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Hydro
{
    public sealed class HydroVectorDataTableDefinition : ColumnsDataTableDefinition
    {
        public static HydroVectorDataTableDefinition Instance { get; } = new HydroVectorDataTableDefinition();

        public override string TableName => "DataValuesHydroVector";

        public override Type EntityType => typeof(HydroVectorDataEntity);

        private HydroVectorDataTableDefinition()
            : base(
                new DataTableColumn("TIMESTAMP", typeof(DateTime)),
                new DataTableColumn("DIC_ID", typeof(int)),
                new DataTableColumn("DIC_REVISION", typeof(int)),
                new DataTableColumn("AMPLITUDE", typeof(float)),
                new DataTableColumn("PHASE", typeof(float)),
                new DataTableColumn("SEVERITYLEVEL", typeof(byte)),
                new DataTableColumn("FLAGS", typeof(int)),
                new DataTableColumn("SPEED", typeof(float)))
        {
        }
    }
}

using System;
using ch.AlraBex.Lantaria.Configuration.Hydro;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Hydro
{
    public sealed class HydroScalarDataTableDefinition : ColumnsDataTableDefinition
    {
        public static HydroScalarDataTableDefinition Instance { get; } = new HydroScalarDataTableDefinition();

        public override string TableName => "DataValuesHydroScalar";

        public override Type EntityType => typeof(HydroScalarDataEntity);

        private HydroScalarDataTableDefinition()
            : base(
                new DataTableColumn("TIMESTAMP", typeof(DateTime)),
                new DataTableColumn("DIC_ID", typeof(int)),
                new DataTableColumn("DIC_REVISION", typeof(int)),
                new DataTableColumn("VALUE", typeof(float)),
                new DataTableColumn("SEVERITYLEVEL", typeof(byte)),
                new DataTableColumn("FLAGS", typeof(int)),
                new DataTableColumn("SPEED", typeof(float)))
        {
        }
    }
}

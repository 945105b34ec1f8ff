using System;
using ch.AlraBex.Lantaria.Configuration.Hydro;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Hydro
{
    public sealed class HydroPoleDataTableDefinition : ColumnsDataTableDefinition
    {
        public static HydroPoleDataTableDefinition Instance { get; } = new HydroPoleDataTableDefinition();

        public override string TableName => "DataValuesHydroPole";

        public override Type EntityType => typeof(HydroPoleDataEntity);

        private HydroPoleDataTableDefinition()
            : base(
                new DataTableColumn("TIMESTAMP", typeof(DateTime)),
                new DataTableColumn("DIC_ID", typeof(int)),
                new DataTableColumn("DIC_REVISION", typeof(int)),
                new DataTableColumn("VALUE", typeof(float)),
                new DataTableColumn("ANGLE", typeof(float)),
                new DataTableColumn("POLE_NUMBER", typeof(int)),
                new DataTableColumn("SEVERITYLEVEL", typeof(byte)),
                new DataTableColumn("FLAGS", typeof(int)),
                new DataTableColumn("SPEED", typeof(float)))
        {
        }
    }
}

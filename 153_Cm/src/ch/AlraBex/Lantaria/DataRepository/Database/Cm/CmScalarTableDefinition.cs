using ch.AlraBex.Lantaria.Configuration.Cm;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Cm;
public sealed class CmScalarTableDefinition : ColumnsDataTableDefinition
{
    public static CmScalarTableDefinition Instance { get; } = new CmScalarTableDefinition();

    public override string TableName => "DataValuesCmScalar";

    public override Type EntityType => typeof(CmScalarDataEntity);

    private CmScalarTableDefinition()
        : base(
            new DataTableColumn("TIMESTAMP", typeof(DateTime)),
            new DataTableColumn("DIC_ID", typeof(int)),
            new DataTableColumn("DIC_REVISION", typeof(int)),
            new DataTableColumn("VALUE", typeof(float)),
            new DataTableColumn("SEVERITYLEVEL", typeof(byte)),
            new DataTableColumn("ALERT", typeof(float)),
            new DataTableColumn("FLAGS", typeof(uint)))
    {
    }
}

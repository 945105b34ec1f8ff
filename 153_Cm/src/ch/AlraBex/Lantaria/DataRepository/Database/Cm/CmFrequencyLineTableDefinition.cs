using ch.AlraBex.Lantaria.Configuration.Cm;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Cm;
public sealed class CmFrequencyLineTableDefinition : ColumnsDataTableDefinition
{
    public static CmFrequencyLineTableDefinition Instance { get; } = new CmFrequencyLineTableDefinition();

    public override string TableName => "DataValuesCmFrequencyLine";

    public override Type EntityType => typeof(CmFrequencyLineDataEntity);

    private CmFrequencyLineTableDefinition()
        : base(
            new DataTableColumn("TIMESTAMP", typeof(DateTime)),
            new DataTableColumn("DIC_ID", typeof(int)),
            new DataTableColumn("DIC_REVISION", typeof(int)),
            new DataTableColumn("FREQUENCY", typeof(float)),
            new DataTableColumn("AMPLITUDE", typeof(float)),
            new DataTableColumn("SEVERITYLEVEL", typeof(byte)),
            new DataTableColumn("ALERT", typeof(float)),
            new DataTableColumn("FLAGS", typeof(uint)))
    {
    }
}

using ch.AlraBex.Lantaria.Configuration.Cm;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Cm;
public sealed class CmSpectrumTableDefinition : ColumnsDataTableDefinition
{
    public static CmSpectrumTableDefinition Instance { get; } = new CmSpectrumTableDefinition();

    public override string TableName => "DataValuesCmSpectrum";

    public override Type EntityType => typeof(CmSpectrumDataEntity);

    private CmSpectrumTableDefinition()
        : base(
            new DataTableColumn("TIMESTAMP", typeof(DateTime)),
            new DataTableColumn("DIC_ID", typeof(int)),
            new DataTableColumn("DIC_REVISION", typeof(int)),
            new DataTableColumn("SPECTRUM", typeof(byte[])),
            new DataTableColumn("SAMPLES_COUNT", typeof(int)),
            new DataTableColumn("SAMPLING_MODE", typeof(byte)),
            new DataTableColumn("SPAN", typeof(float)),
            new DataTableColumn("END_FREQUENCY", typeof(float)),
            new DataTableColumn("ALERT_DEFINED", typeof(bool)),
            new DataTableColumn("ALERT", typeof(float)),
            new DataTableColumn("FLAGS", typeof(uint)))
    {
    }
}

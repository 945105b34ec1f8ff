using System.Data;
using ch.AlraBex.Lantaria.Data.Cm;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Cm;
internal class CmFrequencyLineDataWriter : CmDataWriter<CmFrequencyLineDataItem>
{
    public CmFrequencyLineDataWriter(IDbConnection connection) : base(connection, CmFrequencyLineTableDefinition.Instance)
    {
    }

    protected override object[] GetValues(CmFrequencyLineDataItem item)
    {
        return new object[]
        {
            item.TimeStamp,
            item.EntityIdentifier.Id,
            item.EntityIdentifier.ConfigurationRevision,
            item.HasMeasurement ? item.Value.Frequency : null,
            item.HasMeasurement ? item.Value.Amplitude : null,
            (byte)item.SeverityLevel,
            item.IsSpeedAvailable ? item.Speed : null,
            (uint)item.Flags
        };
    }
}

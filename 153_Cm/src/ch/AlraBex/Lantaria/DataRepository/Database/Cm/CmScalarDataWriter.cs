using System.Data;
using ch.AlraBex.Lantaria.Data;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Cm;
internal class CmScalarDataWriter : CmDataWriter<CmScalarDataItem>
{
    public CmScalarDataWriter(IDbConnection connection) : base(connection, CmScalarTableDefinition.Instance)
    {
    }

    protected override object[] GetValues(CmScalarDataItem item)
    {
        return new object[]
        {
            item.TimeStamp,
            item.EntityIdentifier.Id,
            item.EntityIdentifier.ConfigurationRevision,
            item.HasMeasurement ? item.Value : null,
            (byte)item.SeverityLevel,
            item.IsSpeedAvailable ? item.Speed : null,
            (uint)item.Flags
        };
    }
}

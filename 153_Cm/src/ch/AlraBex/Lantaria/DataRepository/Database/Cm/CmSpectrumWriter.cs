using System;
using System.Data;
using ch.AlraBex.Lantaria.Data.Cm;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Cm;
internal class CmSpectrumWriter : CmDataWriter<CmSpectrumDataItem>
{
    public CmSpectrumWriter(IDbConnection connection) : base(connection, CmSpectrumTableDefinition.Instance)
    {
    }

    protected override object[] GetValues(CmSpectrumDataItem item)
    {
        float[] spectrum = item.HasMeasurement ? item.Value : null;
        byte[] blob = null;
        if (spectrum != null)
        {
            blob = new byte[spectrum.Length * sizeof(float)];
            Buffer.BlockCopy(spectrum, 0, blob, 0, blob.Length);
        }
        return new object[]
        {
            item.TimeStamp,
            item.EntityIdentifier.Id,
            item.EntityIdentifier.ConfigurationRevision,
            blob,
            spectrum?.Length ?? 0,
            (byte)item.SamplingSettings.Mode,
            item.SamplingSettings.Bandwidth,
            item.SamplingSettings.Rate,
            item.IsSpeedAvailable,
            item.IsSpeedAvailable ? item.Speed : null,
            (uint)item.Flags
        };
    }
}

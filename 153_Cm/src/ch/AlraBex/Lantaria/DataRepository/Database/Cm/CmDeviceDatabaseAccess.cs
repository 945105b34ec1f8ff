using System;
using System.Collections.Generic;
using System.Data;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Cm;
public class CmDeviceDatabaseAccess : IDeviceDatabaseAccess
{
    private readonly IDbConnection m_connection;

    public PackageIdentifier Package => CmGlobalProvider.PackageId;

    public IEnumerable<DataType> SupportedDataTypes { get; } = new[] { DataType.Scalar, DataType.Spectrum, DataType.FrequencyLine };

    public IEnumerable<DeviceType> SupportedDeviceTypes { get; } = new[] { DeviceType.Server };

    public IDictionary<DataType, List<DataDatabaseTable>> DataDatabaseTables { get; }

    public CmDeviceDatabaseAccess(IDbConnection connection, DataEntityCache dataEntityCache)
    {
        if (connection == null) throw new ArgumentNullException(nameof(connection));
        if (dataEntityCache == null) throw new ArgumentNullException(nameof(dataEntityCache));

        m_connection = connection;
        DataDatabaseTables = new Dictionary<DataType, List<DataDatabaseTable>>
        {
            { DataType.Scalar, new List<DataDatabaseTable> { new DataDatabaseTable(new DatabaseScalarQueryBuilder(new IScalarDataParser(dataEntityCache)), CmScalarTableDefinition.Instance) } },
            { DataType.Spectrum, new List<DataDatabaseTable> { new DataDatabaseTable(new DatabaseSpectrumQueryBuilder(new ISpectrumDataParser(dataEntityCache)), CmSpectrumTableDefinition.Instance) } },
            { DataType.FrequencyLine, new List<DataDatabaseTable> { new DataDatabaseTable(new DatabaseFrequencyLineDataQueryBuilder(new IFrequencyLineDataParser(dataEntityCache)), CmFrequencyLineTableDefinition.Instance) } }
        };
    }

    public IDatabaseSubDataWriter GetWriter()
    {
        return new CmDatabaseSubDataWriter(m_connection);
    }
}

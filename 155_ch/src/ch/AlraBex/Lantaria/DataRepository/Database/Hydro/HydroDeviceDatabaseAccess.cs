using System;
using System.Collections.Generic;
using System.Data;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Configuration.DataRepository;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Data.Hydro;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Hydro;
public class HydroDeviceDatabaseAccess : IDeviceDatabaseAccess
{
    private readonly IDbConnection m_connection;

    public PackageIdentifier Package => HydroGlobalProvider.PackageId;

    public IEnumerable<DataType> SupportedDataTypes { get; } = new[] { DataType.Scalar, DataType.Vector, DataType.Rotor, DataType.Waveform };

    public IEnumerable<DeviceType> SupportedDeviceTypes { get; } = new[] { HydroGlobalProvider.DeviceType };

    public IDictionary<DataType, List<DataDatabaseTable>> DataDatabaseTables { get; }

    public HydroDeviceDatabaseAccess(IDbConnection connection, DataEntityCache dataEntityCache)
    {
        if (connection == null) throw new ArgumentNullException(nameof(connection));
        if (dataEntityCache == null) throw new ArgumentNullException(nameof(dataEntityCache));

        m_connection = connection;
        DataDatabaseTables = new Dictionary<DataType, List<DataDatabaseTable>>
        {
            { DataType.Scalar, new List<DataDatabaseTable>
                {
                    new DataDatabaseTable(new HydroPoleDataQueryBuilder(new HydroPoleDataParser(dataEntityCache)), HydroPoleDataTableDefinition.Instance),
                    new DataDatabaseTable(new HydroScalarDataQueryBuilder(new HydroScalarDataParser(dataEntityCache)), HydroScalarDataTableDefinition.Instance)
                } },
            { DataType.Vector, new List<DataDatabaseTable>
                {
                    new DataDatabaseTable(new HydroVectorDataQueryBuilder(new HydroVectorDataParser(dataEntityCache)), HydroVectorDataTableDefinition.Instance)
                } },
            { DataType.Rotor, new List<DataDatabaseTable>
                {
                    new DataDatabaseTable(new HydroProbeRotorDataQueryBuilder(new HydroBlobDataParser<HydroRotorDataItem, HydroRotorDataEntity>(dataEntityCache)), HydroRotorDataTableDefinition.Instance),
                    new DataDatabaseTable(new HydroLayerRotorDataQueryBuilder(new HydroBlobDataParser<HydroLayerRotorDataItem, HydroRotorDataEntity>(dataEntityCache)), HydroLayerRotorDataTableDefinition.Instance)
                } },
            { DataType.Waveform, new List<DataDatabaseTable>
                {
                    new DataDatabaseTable(new HydroWaveformDataQueryBuilder(new HydroBlobDataParser<HydroWaveformDataItem, HydroWaveformDataEntity>(dataEntityCache)), HydroWaveformDataTableDefinition.Instance),
                    new DataDatabaseTable(new HydroStatorShapeWaveformDataQueryBuilder(new HydroBlobDataParser<HydroStatorShapeWaveformDataItem, HydroWaveformDataEntity>(dataEntityCache)), HydroStatorShapeWaveformDataTableDefinition.Instance)
                } }
        };
    }

    public IDatabaseSubDataWriter GetWriter()
    {
        return new HydroDatabaseSubDataWriter(m_connection);
    }
}

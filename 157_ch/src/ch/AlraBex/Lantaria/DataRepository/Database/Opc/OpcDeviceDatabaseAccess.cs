using System;
using System.Collections.Generic;
using System.Data;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Opc;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Opc
{
  public class OpcDeviceDatabaseAccess : IDeviceDatabaseAccess
  {
    private readonly IDbConnection m_connection;

    public PackageIdentifier Package => OpcGlobalProvider.PackageId;

    public IEnumerable<DataType> SupportedDataTypes { get; } = new[] { DataType.Scalar };

    public IEnumerable<DeviceType> SupportedDeviceTypes { get; } = new[] { OpcGlobalProvider.DeviceType };

    public IDictionary<DataType, List<DataDatabaseTable>> DataDatabaseTables { get; }

    public OpcDeviceDatabaseAccess(IDbConnection connection, DataEntityCache dataEntityCache)
    {
      if (connection == null)
      {
        throw new ArgumentNullException(nameof(connection));
      }
      if (dataEntityCache == null)
      {
        throw new ArgumentNullException(nameof(dataEntityCache));
      }
      m_connection = connection;
      DataDatabaseTables = new Dictionary<DataType, List<DataDatabaseTable>>
      {
        { DataType.Scalar, new List<DataDatabaseTable> { new DataDatabaseTable(new OpcDataQueryBuilder(new OpcRowParser(dataEntityCache)), OpcDataTableDefinition.Instance) } }
      };
    }

    public IDatabaseSubDataWriter GetWriter()
    {
      return new OpcDatabaseWriter(m_connection);
    }
  }
}

using System;
using System.Collections.Generic;
using System.Data;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Modbus
{
    public class ModbusDeviceDatabaseAccess : IDeviceDatabaseAccess
    {
        private readonly IDbConnection m_connection;

        public PackageIdentifier Package => ModbusGlobalProvider.PackageId;

        public IEnumerable<DataType> SupportedDataTypes { get; } = new[] { DataType.Scalar };

        public IEnumerable<DeviceType> SupportedDeviceTypes { get; } = new[] { ModbusGlobalProvider.DeviceType };

        public IDictionary<DataType, List<DataDatabaseTable>> DataDatabaseTables { get; }

        public ModbusDeviceDatabaseAccess(IDbConnection connection, DataEntityCache dataEntityCache)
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
                { DataType.Scalar, new List<DataDatabaseTable> { new DataDatabaseTable(new ModbusDataQueryBuilder(new ModbusDataRowParser(dataEntityCache)), ModbusDataTableDefinition.Instance) } }
            };
        }

        public IDatabaseSubDataWriter GetWriter()
        {
            return new ModbusDataWriter(m_connection);
        }
    }
}

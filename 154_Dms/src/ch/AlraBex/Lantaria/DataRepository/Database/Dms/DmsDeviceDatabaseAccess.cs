using System;
using System.Collections.Generic;
using System.Data;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Data.Dms;
using ch.AlraBex.Lantaria.Dms;

namespace ch.AlraBex.Lantaria.DataRepository.Database.Dms
{
	public class DmsDeviceDatabaseAccess : IDeviceDatabaseAccess
	{
		private readonly IDbConnection m_connection;

		private readonly DataEntityCache m_dataEntityCache;

		public PackageIdentifier Package => DmsGlobalProvider.PackageId;

		public IEnumerable<DataType> SupportedDataTypes { get; } = new DataType[7]
		{
			DataType.Scalar,
			DataType.Vector,
			DataType.FrequencyLine,
			DataType.Phasor,
			DataType.Waveform,
			DataType.Spectrum,
			DataType.Orbit
		};

		public IEnumerable<DeviceType> SupportedDeviceTypes { get; } = new DeviceType[4]
		{
			DmsGlobalProvider.DeviceType,
			DmsGlobalProvider.DmsXtranModule,
			DmsGlobalProvider.DmsXstatModule,
			DmsGlobalProvider.DmsXmsiModule
		};

		public IDictionary<DataType, List<DataDatabaseTable>> DataDatabaseTables { get; }

		public DmsDeviceDatabaseAccess(IDbConnection connection, DataEntityCache dataEntityCache)
		{
			if (connection == null)
			{
				throw new ArgumentNullException("connection");
			}
			if (dataEntityCache == null)
			{
				throw new ArgumentNullException("dataEntityCache");
			}
			m_connection = connection;
			m_dataEntityCache = dataEntityCache;
			DataDatabaseTables = new Dictionary<DataType, List<DataDatabaseTable>>
			{
				{
					DataType.Scalar,
					new List<DataDatabaseTable> { new DataDatabaseTable(new DmsScalarDataQueryBuilder(new DmsScalarDataParser(dataEntityCache)), DmsScalarDataTableDefinition.Instance) }
				},
				{
					DataType.Vector,
					new List<DataDatabaseTable> { new DataDatabaseTable(new DmsVectorDataQueryBuilder(new DmsVectorDataParser(dataEntityCache)), DmsVectorDataTableDefinition.Instance) }
				},
				{
					DataType.FrequencyLine,
					new List<DataDatabaseTable> { new DataDatabaseTable(new DmsFrequencyLineDataQueryBuilder(new DmsFrequencyLineDataParser(dataEntityCache)), DmsFrequencyLineDataTableDefinition.Instance) }
				},
				{
					DataType.Phasor,
					new List<DataDatabaseTable> { new DataDatabaseTable(new DmsPhasorDataQueryBuilder(new DmsPhasorDataParser(dataEntityCache)), DmsPhasorDataTableDefinition.Instance) }
				},
				{
					DataType.Waveform,
					new List<DataDatabaseTable> { new DataDatabaseTable(new DmsWaveformDataQueryBuilder(new DmsBlobDataParser<DmsWaveformDataItem, IDmsWaveformDataEntity>(dataEntityCache)), DmsWaveformTableDefinition.Instance) }
				},
				{
					DataType.Spectrum,
					new List<DataDatabaseTable> { new DataDatabaseTable(new DmsSpectrumDataQueryBuilder(new DmsBlobDataParser<DmsSpectrumDataItem, IDmsSpectrumDataEntity>(dataEntityCache)), DmsSpectrumTableDefinition.Instance) }
				},
				{
					DataType.Orbit,
					new List<DataDatabaseTable> { new DataDatabaseTable(new DmsOrbitDataQueryBuilder(new DmsOrbitDataParser(dataEntityCache)), DmsOrbitViewDefinition.Instance) }
				}
			};
		}

		public IDatabaseSubDataWriter GetWriter()
		{
			return new DmsDatabaseWriter(m_connection, m_dataEntityCache.GetActiveConfiguration());
		}
	}
}

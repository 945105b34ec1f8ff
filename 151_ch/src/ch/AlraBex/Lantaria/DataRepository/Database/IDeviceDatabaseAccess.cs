using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public interface IDeviceDatabaseAccess
	{
		PackageIdentifier Package { get; }

		IEnumerable<DataType> SupportedDataTypes { get; }

		IEnumerable<DeviceType> SupportedDeviceTypes { get; }

		IDictionary<DataType, List<DataDatabaseTable>> DataDatabaseTables { get; }

		IDatabaseSubDataWriter GetWriter();
	}
}

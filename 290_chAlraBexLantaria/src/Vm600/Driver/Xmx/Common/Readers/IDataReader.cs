using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Vm600.Xmx.Data;
using ch.AlraBex.Lantaria.Xmc.Xnp.V2;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using DataAvailability = ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common.DataAvailability;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common.Readers
{
	public interface IDataReader : IXnpReader<IDataEntityController>, IDisposable
	{
		Xmc16DataClassId DataClassId { get; }

		IEnumerable<XmxDataItem> GetUsedData();

		IEnumerable<byte> GetChannels(bool allData);

		IEnumerable<Tuple<DateTime, XmxDataItem>> GetData(bool allData, TimeSpan deviceToServerConversionOffset, bool logDriverMissedDataInWarning, params DataAvailability[] dataAvailability);

		IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailability(DateTime from, DateTime to, IEnumerable<byte> channels);

		IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> GetDataAvailability(bool allData, DateTime from, DateTime to);
	}

	public static class DataReaderExtensions
	{
		public static bool ProcessInitialization(this IDataReader reader, IXnpSocket socket, XnpDataTimestampSetter dataTimestampSetter)
		{
			return reader.TryInitialize(socket, DateTime.UtcNow, dataTimestampSetter);
		}
	}
}

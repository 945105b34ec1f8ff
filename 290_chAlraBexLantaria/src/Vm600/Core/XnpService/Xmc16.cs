using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common.Readers;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Xmc.Xnp.V2;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Vm600.Core.XnpService
{
	public abstract class Xmc16
	{
		private readonly ConcurrentDictionary<XmxDevice, Tuple<IXnpSocket, DataReader[]>> _connections = new ConcurrentDictionary<XmxDevice, Tuple<IXnpSocket, DataReader[]>>();

		public void Register(XmxDevice device, IXnpSocket socket, IEnumerable<DataReader> readers)
		{
			_connections[device] = Tuple.Create(socket, readers.ToArray());
		}

		public void Unregister(XmxDevice device)
		{
			_connections.TryRemove(device, out _);
		}

		public DataReader GetReader(XmxDevice device, Xmc16DataClassId dataClassId)
		{
			return GetConnection(device).Item2.FirstOrDefault(r => r.DataClassId == dataClassId);
		}

		public IEnumerable<DataReader> GetReaders(IDataEntity dataEntity)
		{
			return _connections.Where(c => c.Key.GetDataEntities().Contains(dataEntity)).SelectMany(c => c.Value.Item2).ToArray();
		}

		public GetDataResponse GetData(XmxDevice device, GetDataRequest request)
		{
			if (!request.DataClassId.HasValue)
			{
				throw new ArgumentException("A data class is needed to get the data availability.", nameof(request));
			}
			IXnpSocket socket = GetConnection(device).Item1;
			List<Xmc16DataAvailabilityEvent> events = new List<Xmc16DataAvailabilityEvent>();
			if (request.ChannelIds.Any())
			{
				foreach (GetDataAvailabilityResponseXmc16Message response in DataReader.GetDataAvailability(socket, request.DataClassId.Value, request.ChannelIds, request.From, request.To, device.Name))
				{
					if (response.StatusId == (ushort)XnpStatusId.Ok && response.DataAvailability.Any())
					{
						events.Add(new Xmc16DataAvailabilityEvent(response.ChannelId, response.DataAvailability.Take(request.MaximumCount).ToArray()));
					}
				}
			}
			return new Xmc24GetDataResponse(device.Module.GetModuleNumber(), events, null, request.From, TimeSpan.Zero);
		}

		private Tuple<IXnpSocket, DataReader[]> GetConnection(XmxDevice device)
		{
			if (!_connections.TryGetValue(device, out Tuple<IXnpSocket, DataReader[]> connection) || connection.Item1 == null || !connection.Item1.Connected)
			{
				throw new InvalidOperationException($"No connection to the device {device.Name}.");
			}
			return connection;
		}
	}
}

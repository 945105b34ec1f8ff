using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Nodes;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ModbusGetConfiguration = ch.AlraBex.Lantaria.Telvodex.Modbus.GetConfiguration.GetConfiguration;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Actions.GetModbusConfiguration
{
	internal class GetModbusConfigTask
	{
		private readonly TelvodexDeviceNode _device;

		public string FileName { get; set; }

		public GetModbusConfigTask(TelvodexDeviceNode device)
		{
			_device = device;
		}

		public void Execute()
		{
			IPEndPoint firstRespondingEndPoint = _device.NetworkNode.NetworkNodeServices.SelectMany((INetworkNodeService e) => e.EndPoints).GetFirstRespondingEndPoint();
			if (firstRespondingEndPoint == null)
			{
				throw new SocketException(10065);
			}
			string contents = ModbusGetConfiguration.Execute(firstRespondingEndPoint.Address);
			File.WriteAllText(FileName, contents);
		}
	}
}

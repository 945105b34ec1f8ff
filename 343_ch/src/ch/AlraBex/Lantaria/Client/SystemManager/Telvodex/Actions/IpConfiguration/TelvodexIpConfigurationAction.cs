using System;
using ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.IpConfiguration;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Telvodex.Xnp.V1;
using ch.AlraBex.Lantaria.Telvodex.Xnp.V1.IpConfiguration;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Actions.IpConfiguration
{
	internal class TelvodexIpConfigurationAction : IpConfigurationAction
	{
		public TelvodexIpConfigurationAction(TelvodexDeviceNode device)
			: base(device)
		{
		}

		protected override XnpDeviceIpConfiguration GetIpConfiguration(ISystemManagerNode device)
		{
			TelvodexDeviceNode telvodexDeviceNode = (TelvodexDeviceNode)device;
			using XnpUdpSocket xnpUdpSocket = new XnpUdpSocket(TelvodexMessageFactory.TelvoDexResponseFactory);
			xnpUdpSocket.IgnoreUnexpectedAnswer = true;
			GetIpConfigurationResponseTelvodexMessage getIpConfigurationResponseTelvodexMessage = xnpUdpSocket.ExecuteRequest<GetIpConfigurationResponseTelvodexMessage>(new GetIpConfigurationRequestTelvodexMessage(telvodexDeviceNode.NetworkNode.SerialNumber), telvodexDeviceNode.NetworkNode.SysConfigUdpService.GetBroadcastEndPoint());
			if (getIpConfigurationResponseTelvodexMessage.StatusId != XnpStatus.Successful)
			{
				throw new XnpException(XnpErrorCode.UnexpectedAnswer, string.Format("StatusId ({0}) not supported.", getIpConfigurationResponseTelvodexMessage.StatusId));
			}
			return getIpConfigurationResponseTelvodexMessage.Configuration;
		}

		protected override void SetIpConfiguration(ISystemManagerNode device, XnpDeviceIpConfiguration configuration)
		{
			TelvodexDeviceNode telvodexDeviceNode = (TelvodexDeviceNode)device;
			using XnpUdpSocket xnpUdpSocket = new XnpUdpSocket(TelvodexMessageFactory.TelvoDexResponseFactory);
			xnpUdpSocket.IgnoreUnexpectedAnswer = true;
			SetIpConfigurationResponseTelvodexMessage setIpConfigurationResponseTelvodexMessage = xnpUdpSocket.ExecuteRequest<SetIpConfigurationResponseTelvodexMessage>(new SetIpConfigurationRequestTelvodexMessage(telvodexDeviceNode.NetworkNode.SerialNumber, configuration), telvodexDeviceNode.NetworkNode.SysConfigUdpService.GetBroadcastEndPoint());
			if (setIpConfigurationResponseTelvodexMessage.StatusId != XnpStatus.Successful)
			{
				throw new XnpException(XnpErrorCode.UnexpectedAnswer, string.Format("StatusId ({0}) not supported.", setIpConfigurationResponseTelvodexMessage.StatusId));
			}
		}
	}
}

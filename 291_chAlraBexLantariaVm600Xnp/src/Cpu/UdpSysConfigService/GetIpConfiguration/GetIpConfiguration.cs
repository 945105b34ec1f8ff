using System.Net;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Cpu.UdpSysConfigService.GetIpConfiguration
{
	public static class GetIpConfiguration
	{
		public static XnpDeviceIpConfiguration Execute(XnpUdpSocket udpSocket, string deviceSerialNumber, int port)
		{
			Response response = udpSocket.ExecuteRequest<Response>(new Request(deviceSerialNumber), new IPEndPoint(IPAddress.Broadcast, port));
			if ((XnpStatusIdEnum)response.StatusId != XnpStatusIdEnum.Success || response.Configuration == null)
			{
				throw new XnpException(XnpErrorCode.UnexpectedAnswer, "UdpSysConfig GetConfiguration didn't return a successful status");
			}
			return response.Configuration;
		}
	}

	class Request : UdpSysConfigServiceMessage
	{
		public string Destination { get; }

		public Request(string destination)
		{
			Destination = destination;
			CommandResponseId = (byte)XnpOpCode.GetConfiguration_Response;
			StatusId = (byte)XnpStatusIdEnum.Request;
			Sections.Add(new XnpSection((XnpWordSize)XnpSectionIdEnum.XmlTextContent, GetBytesFromString("-DeviceSN" + destination)));
		}
	}

	class Response : UdpSysConfigServiceMessage
	{
		public XnpDeviceIpConfiguration Configuration { get; }

		protected Response(byte statusId, XnpSectionCollection sectionCollection)
		{
			Sections = sectionCollection;
			CommandResponseId = (byte)XnpOpCode.GetConfiguration_Response;
			StatusId = statusId;
			if ((XnpStatusIdEnum)StatusId == XnpStatusIdEnum.Success && Sections.Contains((XnpWordSize)XnpSectionIdEnum.XmlTextContent) && XnpDeviceIpConfiguration.TryParse(GetStringFromBytes(Sections[(XnpWordSize)XnpSectionIdEnum.XmlTextContent].Data), out XnpDeviceIpConfiguration configuration))
			{
				Configuration = configuration;
			}
		}

		public static ch.AlraBex.Lantaria.Xnp.V1.XnpMessage CreateMessage(byte statusId, XnpSectionCollection sectionCollection)
		{
			return new Response(statusId, sectionCollection);
		}
	}
}

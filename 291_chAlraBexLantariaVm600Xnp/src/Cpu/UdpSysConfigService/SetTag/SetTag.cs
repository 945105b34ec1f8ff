using System.Net;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Cpu.UdpSysConfigService.SetTag
{
	public static class SetTag
	{
		public static void Execute(XnpUdpSocket udpSocket, string deviceSerialNumber, string tag, int port)
		{
			Response response = udpSocket.ExecuteRequest<Response>(new Request(deviceSerialNumber, tag), new IPEndPoint(IPAddress.Broadcast, port));
			if ((XnpStatusIdEnum)response.StatusId != XnpStatusIdEnum.Success)
			{
				throw new XnpException(XnpErrorCode.UnexpectedAnswer, "UdpSysConfig SetTag didn't return a successful status");
			}
		}
	}

	class Request : UdpSysConfigServiceMessage
	{
		public string Destination { get; }

		public Request(string destination, string tag)
		{
			Destination = destination;
			CommandResponseId = (byte)XnpOpCode.SetTag_Response;
			StatusId = (byte)XnpStatusIdEnum.Request;
			Sections.Add(new XnpSection((XnpWordSize)XnpSectionIdEnum.XmlTextContent, GetBytesFromString("-DeviceSN" + destination + " -Tag" + tag)));
		}
	}

	class Response : UdpSysConfigServiceMessage
	{
		private Response(byte statusId, XnpSectionCollection sectionCollection)
		{
			Sections = sectionCollection;
			CommandResponseId = (byte)XnpOpCode.SetTag_Response;
			StatusId = statusId;
		}

		public static ch.AlraBex.Lantaria.Xnp.V1.XnpMessage CreateMessage(byte statusId, XnpSectionCollection sectionCollection)
		{
			return new Response(statusId, sectionCollection);
		}
	}
}

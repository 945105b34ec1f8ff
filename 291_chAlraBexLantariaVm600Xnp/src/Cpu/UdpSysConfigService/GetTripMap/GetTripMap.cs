using System.Net;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Cpu.UdpSysConfigService.GetTripMap
{
	public static class GetTripMap
	{
		public static string Execute(XnpUdpSocket udpSocket, string deviceSerialNumber, int port)
		{
			Response response = udpSocket.ExecuteRequest<Response>(new Request(deviceSerialNumber), new IPEndPoint(IPAddress.Broadcast, port));
			if ((XnpStatusIdEnum)response.StatusId != XnpStatusIdEnum.Success || response.TripMap == null)
			{
				throw new XnpException(XnpErrorCode.UnexpectedAnswer, "UdpSysConfig GetTripMap didn't return a successful status");
			}
			return response.TripMap;
		}
	}

	class Request : UdpSysConfigServiceMessage
	{
		public string Destination { get; }

		public Request(string destination)
		{
			Destination = destination;
			CommandResponseId = (byte)XnpOpCode.GetTripMap_Response;
			StatusId = (byte)XnpStatusIdEnum.Request;
			Sections.Add(new XnpSection((XnpWordSize)XnpSectionIdEnum.XmlTextContent, GetBytesFromString("-DeviceSN" + destination)));
		}
	}

	class Response : UdpSysConfigServiceMessage
	{
		public string TripMap { get; }

		private Response(byte statusId, XnpSectionCollection sectionCollection)
		{
			Sections = sectionCollection;
			CommandResponseId = (byte)XnpOpCode.GetTripMap_Response;
			StatusId = statusId;
			if ((XnpStatusIdEnum)StatusId == XnpStatusIdEnum.Success && Sections.Contains((XnpWordSize)XnpSectionIdEnum.XmlTextContent))
			{
				TripMap = GetStringFromBytes(Sections[(XnpWordSize)XnpSectionIdEnum.XmlTextContent].Data);
			}
		}

		public static ch.AlraBex.Lantaria.Xnp.V1.XnpMessage CreateMessage(byte statusId, XnpSectionCollection sectionCollection)
		{
			return new Response(statusId, sectionCollection);
		}
	}
}

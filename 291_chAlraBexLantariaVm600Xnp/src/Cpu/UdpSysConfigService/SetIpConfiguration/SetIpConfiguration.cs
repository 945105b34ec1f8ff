/*
 * Sends a new IP configuration to a CPU card by UDP broadcast and checks the reply. Execute wraps
 * the serial number and the configuration in a Request, whose XML text section is built from the
 * configuration, the local machine name and that serial number. It broadcasts the request on the
 * given port and waits for a Response. Response reuses the GetIpConfiguration reply parsing and
 * only relabels the command id. A status other than Success raises XnpException.
 */
using System;
using System.Net;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Vm600.Xnp.Cpu.UdpSysConfigService.SetIpConfiguration;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Cpu.UdpSysConfigService.SetIpConfiguration
{
    static public class SetIpConfiguration
    {
        public static void Execute(XnpUdpSocket udpSocket, string deviceSerialNumber,
            XnpDeviceIpConfiguration configuration, int port)
        {
            // The request goes to the broadcast address, and the serial number inside the XML
            // payload names the target card.
            var response = udpSocket.ExecuteRequest<Response>
                (new Request(deviceSerialNumber, configuration), new IPEndPoint(IPAddress.Broadcast, port));

            if ((XnpStatusIdEnum)response.StatusId != XnpStatusIdEnum.Success)
            {
                throw new XnpException(XnpErrorCode.UnexpectedAnswer, "UdpSysConfig LongTask didn't return a successful status");
            }
        }
    }

    class Request : UdpSysConfigServiceMessage
    {
        public XnpDeviceIpConfiguration Configuration { get; }

        public string Destination { get; }

        /// <summary>
        /// Rebuilds a request from received sections. Status 0 with readable XML sets Configuration
        /// and takes Destination from its To field. Unreadable XML throws UnexpectedAnswer, and any
        /// non-zero status throws Unknown.
        /// </summary>
        private Request(byte statusId, XnpSectionCollection sectionCollection)
        {
            Sections = sectionCollection;
            CommandResponseId = (byte)XnpOpCode.SetConfiguration_Response;
            StatusId = statusId;

            if (StatusId == 0)
            {
                if (XnpDeviceIpConfiguration.TryParse(GetStringFromBytes(Sections[(XnpWordSize)XnpSectionIdEnum.XmlTextContent].Data),
                    out XnpDeviceIpConfiguration configuration))
                {
                    Configuration = configuration;
                    Destination = configuration.To;
                    return;
                }

                throw new XnpException(XnpErrorCode.UnexpectedAnswer, "The IP configuration of the request could not be read.", this);
            }

            throw new XnpException(XnpErrorCode.Unknown, "The request has an unexpected status.", this);
        }

        public Request(string destination, XnpDeviceIpConfiguration configuration)
        {
            Configuration = configuration;
            Destination = destination;

            CommandResponseId = (byte)XnpOpCode.SetConfiguration_Response;
            StatusId = 0;
            // The configuration travels as XML text in the XmlTextContent section.
            Sections.Add(new XnpSection((XnpWordSize)XnpSectionIdEnum.XmlTextContent, GetBytesFromString(Configuration.ToXmlString(Environment.MachineName, Destination))));
        }

        public static XnpMessage CreateMessage(byte statusId, XnpSectionCollection sectionCollection)
        {
            return new Request(statusId, sectionCollection);
        }
    }


    class Response : GetIpConfiguration.Response
    {
        private Response(byte statusId, XnpSectionCollection sectionCollection)
            : base(statusId, sectionCollection)
        {
            CommandResponseId = (byte)XnpOpCode.SetConfiguration_Response;
        }

        /// <summary>
        /// Hides the base factory method, so the builder registered for this opcode creates this
        /// subclass.
        /// </summary>
        public new static ch.AlraBex.Lantaria.Xnp.V1.XnpMessage CreateMessage (byte statusId, XnpSectionCollection sectionCollection)
        {
            return new Response(statusId, sectionCollection);
        }
    }
}

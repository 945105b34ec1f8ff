using System;
using System.Xml.Serialization;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.SerializationForDevice
{
	[Serializable]
	[XmlRoot(XElementName)]
	public class XmlProtectionDeltaQuasiStaticTemperatureDto
	{
		public const string XElementName = nameof(XmlProtectionDeltaQuasiStaticTemperatureDto);

		public const string ProcessingChannelReference = nameof(ProcessingChannel);

		[XmlAttribute(ProcessingChannelReference)]
		public string ProcessingChannel { get; set; }
	}
}

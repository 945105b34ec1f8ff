using System;
using System.Xml.Serialization;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.SerializationForDevice
{
	[Serializable]
	[XmlRoot(XElementName)]
	public class XmlProtectionDeltaQuasiStaticPressureDto
	{
		public const string XElementName = nameof(XmlProtectionDeltaQuasiStaticPressureDto);

		public const string ProcessingChannelReference = nameof(ProcessingChannel);

		[XmlAttribute(ProcessingChannelReference)]
		public string ProcessingChannel { get; set; }
	}
}

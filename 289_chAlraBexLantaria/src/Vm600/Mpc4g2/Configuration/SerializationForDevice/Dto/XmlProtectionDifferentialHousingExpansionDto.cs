using System;
using System.Xml.Serialization;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.SerializationForDevice
{
	[Serializable]
	[XmlRoot(XElementName)]
	public class XmlProtectionDifferentialHousingExpansionDto
	{
		public const string XElementName = nameof(XmlProtectionDifferentialHousingExpansionDto);

		public const string ProcessingChannelReference = nameof(ProcessingChannel);

		[XmlAttribute(ProcessingChannelReference)]
		public string ProcessingChannel { get; set; }
	}
}

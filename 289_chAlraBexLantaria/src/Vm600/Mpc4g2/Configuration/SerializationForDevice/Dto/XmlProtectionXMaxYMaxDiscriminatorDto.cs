using System;
using System.Xml.Serialization;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.SerializationForDevice
{
	[Serializable]
	[XmlRoot(XElementName)]
	public class XmlProtectionXMaxYMaxDiscriminatorDto : XmlNumberedStaticDtoBase
	{
		public const string XElementName = nameof(XmlProtectionXMaxYMaxDiscriminatorDto);

		public const string DecayTimeAttributeName = nameof(DecayTime);

		[XmlAttribute(DecayTimeAttributeName)]
		public float DecayTime { get; set; }
	}
}

using System;
using System.Xml.Serialization;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.SerializationForDevice
{
	[Serializable]
	[XmlRoot(XElementName)]
	public class XmlProtectionVMaxDto : XmlNumberedStaticDtoBase
	{
		public const string XElementName = nameof(XmlProtectionVMaxDto);

		public const string DecayTimeAttributeName = nameof(DecayTime);

		public const string MeasuredDataRectifierAttributeName = nameof(MeasuredDataRectifier);

		[XmlAttribute(DecayTimeAttributeName)]
		public float DecayTime { get; set; }

		[XmlAttribute(MeasuredDataRectifierAttributeName)]
		public string MeasuredDataRectifier { get; set; }
	}
}

using System;
using System.Xml.Serialization;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.SerializationForDevice
{
	[Serializable]
	[XmlRoot(XElementName)]
	public class XmlProtectionDeltaMeasurementDto : XmlNumberedStaticDtoBase
	{
		public const string XElementName = nameof(XmlProtectionDeltaMeasurementDto);

		public const string Input1AttributeName = nameof(Input1);

		public const string Input2AttributeName = nameof(Input2);

		[XmlAttribute(Input1AttributeName)]
		public string Input1 { get; set; }

		[XmlAttribute(Input2AttributeName)]
		public string Input2 { get; set; }
	}
}

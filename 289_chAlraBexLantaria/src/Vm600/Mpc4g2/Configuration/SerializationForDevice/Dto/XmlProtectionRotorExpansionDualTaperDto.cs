using System;
using System.Xml.Serialization;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.SerializationForDevice
{
	[Serializable]
	[XmlRoot(XElementName)]
	public class XmlProtectionRotorExpansionDualTaperDto : XmlNumberedDynamicDtoBase
	{
		public const string XElementName = nameof(XmlProtectionRotorExpansionDualTaperDto);

		public const string ProcessingChannelReference = nameof(ProcessingChannel);

		public const string XDataReference = nameof(XData);

		public const string YDataReference = nameof(YData);

		public const string GaugeCalibrationGap1AttributeName = nameof(GaugeCalibrationGap1);

		public const string GaugeCalibrationGap2AttributeName = nameof(GaugeCalibrationGap2);

		public const string XRampAngle1AttributeName = nameof(XRampAngle1);

		public const string XRampAngle2AttributeName = nameof(XRampAngle2);

		public const string RangeInvertedAttributeName = nameof(RangeInverted);

		[XmlAttribute(ProcessingChannelReference)]
		public string ProcessingChannel { get; set; }

		[XmlAttribute(XDataReference)]
		public string XData { get; set; }

		[XmlAttribute(YDataReference)]
		public string YData { get; set; }

		[XmlAttribute(GaugeCalibrationGap1AttributeName)]
		public float GaugeCalibrationGap1 { get; set; }

		[XmlAttribute(GaugeCalibrationGap2AttributeName)]
		public float GaugeCalibrationGap2 { get; set; }

		[XmlAttribute(XRampAngle1AttributeName)]
		public float XRampAngle1 { get; set; }

		[XmlAttribute(XRampAngle2AttributeName)]
		public float XRampAngle2 { get; set; }

		[XmlAttribute(RangeInvertedAttributeName)]
		public bool RangeInverted { get; set; }
	}
}

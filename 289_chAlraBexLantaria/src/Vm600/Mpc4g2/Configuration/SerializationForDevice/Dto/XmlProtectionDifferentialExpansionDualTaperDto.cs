using System;
using System.Xml.Serialization;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.SerializationForDevice
{
	[Serializable]
	[XmlRoot(XElementName)]
	public class XmlProtectionDifferentialExpansionDualTaperDto : XmlNumberedDynamicDtoBase
	{
		public const string XElementName = nameof(XmlProtectionDifferentialExpansionDualTaperDto);

		public const string ProcessingChannelReference = nameof(ProcessingChannel);

		public const string XDataReference = nameof(XData);

		public const string YDataReference = nameof(YData);

		public const string GaugeCalibrationGap1AttributeName = nameof(GaugeCalibrationGap1);

		public const string GaugeCalibrationGap2AttributeName = nameof(GaugeCalibrationGap2);

		public const string TaperAngle1AttributeName = nameof(TaperAngle1);

		public const string TaperAngle2AttributeName = nameof(TaperAngle2);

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

		[XmlAttribute(TaperAngle1AttributeName)]
		public float TaperAngle1 { get; set; }

		[XmlAttribute(TaperAngle2AttributeName)]
		public float TaperAngle2 { get; set; }

		[XmlAttribute(RangeInvertedAttributeName)]
		public bool RangeInverted { get; set; }
	}
}

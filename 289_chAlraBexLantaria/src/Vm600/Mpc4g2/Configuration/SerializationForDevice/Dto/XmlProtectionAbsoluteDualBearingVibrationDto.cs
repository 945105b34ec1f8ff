using System;
using System.Xml.Serialization;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.SerializationForDevice
{
	[Serializable]
	[XmlRoot(XElementName)]
	public class XmlProtectionAbsoluteDualBearingVibrationDto
	{
		public const string XElementName = nameof(XmlProtectionAbsoluteDualBearingVibrationDto);

		public const string SensorOrientationDeltaInRadiansAttributeName = nameof(SensorOrientationDeltaInRadians);

		public const string InputXDataReference = nameof(InputXData);

		public const string InputYDataReference = nameof(InputYData);

		public const string ProcessingChannelReference = nameof(ProcessingChannel);

		[XmlAttribute(SensorOrientationDeltaInRadiansAttributeName)]
		public double SensorOrientationDeltaInRadians { get; set; }

		[XmlAttribute(InputXDataReference)]
		public string InputXData { get; set; }

		[XmlAttribute(InputYDataReference)]
		public string InputYData { get; set; }

		[XmlAttribute(ProcessingChannelReference)]
		public string ProcessingChannel { get; set; }
	}
}

using System;
using System.Xml.Serialization;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.SerializationForDevice
{
	[Serializable]
	[XmlRoot(XElementName)]
	public class XmlProtectionAbsoluteDualShaftVibrationDto
	{
		public const string XElementName = nameof(XmlProtectionAbsoluteDualShaftVibrationDto);

		public const string ShaftDirectionTowardsKeyPhasorReference = nameof(ShaftDirectionTowardsKeyPhasor);

		public const string InputXDataReference = nameof(InputXData);

		public const string InputYDataReference = nameof(InputYData);

		public const string ProcessingChannelReference = nameof(ProcessingChannel);

		[XmlAttribute(ShaftDirectionTowardsKeyPhasorReference)]
		public double ShaftDirectionTowardsKeyPhasor { get; set; }

		[XmlAttribute(InputXDataReference)]
		public string InputXData { get; set; }

		[XmlAttribute(InputYDataReference)]
		public string InputYData { get; set; }

		[XmlAttribute(ProcessingChannelReference)]
		public string ProcessingChannel { get; set; }
	}
}

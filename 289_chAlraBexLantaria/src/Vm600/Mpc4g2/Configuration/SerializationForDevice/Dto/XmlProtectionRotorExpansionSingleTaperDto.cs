using System;
using System.Xml.Serialization;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.SerializationForDevice
{
	[Serializable]
	[XmlRoot(XElementName)]
	public class XmlProtectionRotorExpansionSingleTaperDto
	{
		public const string XElementName = nameof(XmlProtectionRotorExpansionSingleTaperDto);
	}
}

using System;
using System.Xml.Serialization;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.SerializationForDevice
{
	[Serializable]
	public abstract class XmlNumberedDynamicDtoBase
	{
		public const string NameAttributeName = nameof(Name);

		public const string MeasurementOutputNumberAttributeName = nameof(MeasurementOutputNumber);

		[XmlAttribute(NameAttributeName)]
		public string Name { get; set; }

		[XmlAttribute(MeasurementOutputNumberAttributeName)]
		public int MeasurementOutputNumber { get; set; }
	}
}

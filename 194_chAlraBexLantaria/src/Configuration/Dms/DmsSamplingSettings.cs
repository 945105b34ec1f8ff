using System;
using System.Xml.Serialization;
using ProtoBuf;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Dms
{
	[ProtoContract]
	public class DmsSamplingSettings : SamplingSettingsBase, IDefinedObject
	{
		private const float RateToBandwidthRatio = 2.56f;

		public static readonly PersistedElementDefinition<DmsSamplingSettings> PersistanceDefinition = new PersistedElementDefinition<DmsSamplingSettings>("DmsSamplingSettings", new IPropertyDefinition<DmsSamplingSettings>[]
		{
			new ObjectDefinition<DmsSamplingSettings, SamplingMode>("Mode", s => s.Mode, (s, v) => s.Mode = v, true),
			new ObjectDefinition<DmsSamplingSettings, float>("Bandwidth", s => s.Bandwidth, (s, v) => s.Bandwidth = v, true)
		}, () => new DmsSamplingSettings());

		public IElementDefinition ElementDefinition => PersistanceDefinition;

		[XmlAttribute]
		public override float Rate
		{
			get => Bandwidth * RateToBandwidthRatio;
			set => Bandwidth = value / RateToBandwidthRatio;
		}

		private DmsSamplingSettings()
		{
		}

		public DmsSamplingSettings(SamplingMode mode, float bandwidth)
			: base(mode, bandwidth)
		{
		}

		public static DmsSamplingSettings GetSamplingSettings(int pointCountPerRotation, float samplingFrequency)
		{
			if (pointCountPerRotation > 0)
			{
				return new DmsSamplingSettings(SamplingMode.OrderTracked, pointCountPerRotation / RateToBandwidthRatio);
			}
			return new DmsSamplingSettings(SamplingMode.FixedFrequency, samplingFrequency / RateToBandwidthRatio);
		}

		public override bool Equals(ISamplingSettings other)
		{
			return other != null && Mode == other.Mode && Bandwidth.Equals(other.Bandwidth);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as ISamplingSettings);
		}

		public override int GetHashCode()
		{
			return ((int)Mode * 397) ^ Bandwidth.GetHashCode();
		}
	}
}

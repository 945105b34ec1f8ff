using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration
{
	[ProtoContract]
	public sealed class LantariaConfigurationVersionInfo : IEquatable<LantariaConfigurationVersionInfo>
	{
		public static readonly LantariaConfigurationVersionInfo None = new LantariaConfigurationVersionInfo(0, DateTime.MinValue);

		[ProtoMember(1)]
		public int Revision { get; private set; }

		[ProtoMember(2)]
		public DateTime LastModification { get; private set; }

		private LantariaConfigurationVersionInfo()
		{
		}

		public LantariaConfigurationVersionInfo(int revision, DateTime lastModification)
		{
			Revision = revision;
			LastModification = lastModification;
		}

		public bool Equals(LantariaConfigurationVersionInfo other)
		{
			return other != null && Revision == other.Revision && LastModification.Equals(other.LastModification);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as LantariaConfigurationVersionInfo);
		}

		public override int GetHashCode()
		{
			return (Revision * 397) ^ LastModification.GetHashCode();
		}

		public override string ToString()
		{
			return Revision + " - " + LastModification;
		}
	}
}

using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration
{
	[ProtoContract]
	public class LantariaConfigurationVersionInfo : IEquatable<LantariaConfigurationVersionInfo>
	{
		public static readonly LantariaConfigurationVersionInfo None = new LantariaConfigurationVersionInfo(-1, DateTime.MinValue);

		[ProtoMember(1)]
		public int Revision { get; private set; }

		[ProtoMember(2)]
		public DateTime LastModification { get; private set; }

		public LantariaConfigurationVersionInfo(int revision, DateTime lastModification)
		{
			Revision = revision;
			LastModification = lastModification;
		}

		private LantariaConfigurationVersionInfo()
		{
		}

		public bool Equals(LantariaConfigurationVersionInfo other)
		{
			if ((object)other == null)
			{
				return false;
			}
			if ((object)this == other)
			{
				return true;
			}
			return Revision == other.Revision && LastModification.Equals(other.LastModification);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as LantariaConfigurationVersionInfo);
		}

		public override int GetHashCode()
		{
			return (Revision * 397) ^ LastModification.GetHashCode();
		}
	}
}

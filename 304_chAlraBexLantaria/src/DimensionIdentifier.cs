using System;
using ch.AlraBex.Lantaria.Resources;
using ProtoBuf;

namespace ch.AlraBex.Lantaria
{
	[Serializable]
	[ProtoContract]
	public class DimensionIdentifier : IEquatable<DimensionIdentifier>
	{
		public const string GLOBAL_RESOURCES_KEY = "dimension";

		public const string SHORT_NAME_RESOURCE_KEY = "ShortName";

		public static readonly DimensionIdentifier Time = new DimensionIdentifier(new Guid("5FFB5BDA-7CD6-4259-B7C7-03A0A2E9C1D8"), "Time");
		public static readonly DimensionIdentifier ElapsedTime = new DimensionIdentifier(new Guid("30324D70-88DF-4F29-95A9-3E5C8EF87653"), "ElapsedTime");
		public static readonly DimensionIdentifier Duration = new DimensionIdentifier(new Guid("0E2EB2F0-040A-4C3E-82DE-72D6059B0995"), "Duration");
		public static readonly DimensionIdentifier Amplitude = new DimensionIdentifier(new Guid("AF308394-C1C5-40B3-88DD-F4758D296850"), "Amplitude");
		public static readonly DimensionIdentifier Phase = new DimensionIdentifier(new Guid("55983956-8CE6-47D4-9F68-197ED780746B"), "Phase");
		public static readonly DimensionIdentifier Angle = new DimensionIdentifier(new Guid("C309BCF5-6260-425C-A3B4-C99638060E42"), "Angle");
		public static readonly DimensionIdentifier Frequency = new DimensionIdentifier(new Guid("EE8A5DCE-BC0D-48E2-99EF-964EC1E4979E"), "Frequency");
		public static readonly DimensionIdentifier X = new DimensionIdentifier(new Guid("5123571A-8368-4AC2-AD1F-F19BB868EC07"), "X");
		public static readonly DimensionIdentifier Y = new DimensionIdentifier(new Guid("B914835A-BEB8-4782-96BD-8D7AC2FD60B5"), "Y");
		public static readonly DimensionIdentifier Orders = new DimensionIdentifier(new Guid("0DD90CA2-7E9A-4698-B0C9-A19235D88873"), "Orders");
		public static readonly DimensionIdentifier Lines = new DimensionIdentifier(new Guid("CB7F757D-2D3E-4411-B6C0-C4B045249D44"), "Lines");
		public static readonly DimensionIdentifier Points = new DimensionIdentifier(new Guid("FD330B62-A5CA-4D58-8E59-EE3778822CFD"), "Points");
		public static readonly DimensionIdentifier Revolutions = new DimensionIdentifier(new Guid("D99DF005-D611-4BC2-A5E1-040BE4181977"), "Revolutions");
		public static readonly DimensionIdentifier HorizontalGap = new DimensionIdentifier(new Guid("EBEA47C6-B4E2-4183-8216-33B47821DBE5"), "HorizontalGap");
		public static readonly DimensionIdentifier VerticalGap = new DimensionIdentifier(new Guid("C7E68F66-383A-463F-9430-26EF767FA9B9"), "VerticalGap");
		public static readonly DimensionIdentifier WaveformX = new DimensionIdentifier(new Guid("CEA071B9-FD1E-4A85-8FED-AF159F9AF8AB"), "WaveformX");
		public static readonly DimensionIdentifier WaveformY = new DimensionIdentifier(new Guid("0DDED79C-1BE2-46BE-A83C-5A89A55F50B6"), "WaveformY");
		public static readonly DimensionIdentifier RotationSpeed = new DimensionIdentifier(new Guid("5CD069CF-15A1-486B-9412-180CC5795079"), "RotationSpeed");
		public static readonly DimensionIdentifier Pole = new DimensionIdentifier(new Guid("46211DAE-A2CE-4537-8FD9-C6E89C5F4F92"), "Pole");
		public static readonly DimensionIdentifier Machine = new DimensionIdentifier(new Guid("8E4943E9-82BB-486E-BE5F-8013F4976D77"), "Machine");

		[ProtoMember(1)]
		private Guid m_id;

		[ProtoMember(2)]
		private string m_systemName;

		private DimensionIdentifier()
		{
		}

		public DimensionIdentifier(Guid id, string systemName)
		{
			m_id = id;
			m_systemName = systemName;
		}

		public Guid Id => m_id;

		public string SystemName => m_systemName;

		public string Name => LantariaResourceHelper.GetString(new LantariaResourceIdentifier(GLOBAL_RESOURCES_KEY, m_id, GlobalResourcesKeys.NAME)) ?? m_systemName;

		public string ShortName => LantariaResourceHelper.GetString(new LantariaResourceIdentifier(GLOBAL_RESOURCES_KEY, m_id, SHORT_NAME_RESOURCE_KEY)) ?? m_systemName;

		internal static void Register()
		{
		}

		public bool Equals(DimensionIdentifier other)
		{
			if (other is null)
			{
				return false;
			}
			return m_id.Equals(other.m_id);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as DimensionIdentifier);
		}

		public override int GetHashCode()
		{
			return m_id.GetHashCode();
		}

		public static bool operator ==(DimensionIdentifier a, DimensionIdentifier b)
		{
			if (a is null)
			{
				return b is null;
			}
			return a.Equals(b);
		}

		public static bool operator !=(DimensionIdentifier a, DimensionIdentifier b)
		{
			return !(a == b);
		}

		public override string ToString()
		{
			return m_systemName;
		}
	}
}

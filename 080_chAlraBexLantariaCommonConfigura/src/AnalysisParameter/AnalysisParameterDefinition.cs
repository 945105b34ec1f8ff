using ch.AlraBex.Lantaria.Resources;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter
{
	[ProtoContract]
	public class AnalysisParameterDefinition : IEquatable<AnalysisParameterDefinition>
	{
		public const string RESOURCE_TYPE_KEY = "ch.alrabex.lantaria.common.resources.AnalysisParameterDefinitions";

		public const string RESOURCE_NAME_KEY = "DisplayName";

		[ProtoMember(1)]
		private readonly Guid m_id;

		public Guid Id => m_id;

		public string DisplayName => LantariaResourceHelper.GetString(new LantariaResourceIdentifier(RESOURCE_TYPE_KEY, m_id, RESOURCE_NAME_KEY));

		private AnalysisParameterDefinition()
		{
		}

		public AnalysisParameterDefinition(Guid id)
		{
			m_id = id;
		}

		public static explicit operator Guid(AnalysisParameterDefinition definition)
		{
			return definition.m_id;
		}

		public bool Equals(AnalysisParameterDefinition other)
		{
			if (other == null)
			{
				return false;
			}
			return m_id.Equals(other.m_id);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as AnalysisParameterDefinition);
		}

		public override int GetHashCode()
		{
			return m_id.GetHashCode();
		}

		public override string ToString()
		{
			return DisplayName;
		}
	}
}

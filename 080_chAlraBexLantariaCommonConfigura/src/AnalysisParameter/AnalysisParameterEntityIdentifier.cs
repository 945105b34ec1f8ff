using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter
{
	[ProtoContract]
	public class AnalysisParameterEntityIdentifier : IEquatable<AnalysisParameterEntityIdentifier>
	{
		[ProtoMember(1)]
		private readonly Guid m_configurationNodeId;

		[ProtoMember(2)]
		private readonly Guid m_definitionId;

		public Guid ConfigurationNodeId => m_configurationNodeId;

		public Guid DefinitionId => m_definitionId;

		private AnalysisParameterEntityIdentifier()
		{
		}

		public AnalysisParameterEntityIdentifier(Guid configurationNodeId, Guid definitionId)
		{
			m_configurationNodeId = configurationNodeId;
			m_definitionId = definitionId;
		}

		public bool Equals(AnalysisParameterEntityIdentifier other)
		{
			if (other == null)
			{
				return false;
			}
			return m_configurationNodeId.Equals(other.m_configurationNodeId) && m_definitionId.Equals(other.m_definitionId);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as AnalysisParameterEntityIdentifier);
		}

		public override int GetHashCode()
		{
			return m_configurationNodeId.GetHashCode() ^ m_definitionId.GetHashCode();
		}

		public override string ToString()
		{
			return $"{{ ConfigurationNodeId = {m_configurationNodeId}, DefinitionId = {m_definitionId} }}";
		}
	}
}

using System;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter
{
	[ProtoContract]
	public abstract class AnalysisParameterItem : IAnalysisParameterItem, IEquatable<IAnalysisParameterItem>
	{
		[ProtoMember(1)]
		private Guid m_configurationNodeId;

		[ProtoMember(2)]
		private Guid m_definitionId;

		[ProtoMember(3)]
		private DateTime m_timeStamp;

		public abstract AnalysisParameterType Type { get; }

		public Guid ConfigurationNodeId
		{
			get
			{
				return m_configurationNodeId;
			}
			set
			{
				m_configurationNodeId = value;
			}
		}

		public Guid DefinitionId => m_definitionId;

		public abstract string TextualValue { get; }

		public DateTime TimeStamp
		{
			get
			{
				return m_timeStamp;
			}
			set
			{
				m_timeStamp = value;
			}
		}

		protected AnalysisParameterItem()
		{
		}

		protected AnalysisParameterItem(Guid configurationNodeId, Guid definitionId, DateTime timeStamp)
		{
			m_configurationNodeId = configurationNodeId;
			m_definitionId = definitionId;
			m_timeStamp = timeStamp;
		}

		public abstract bool ValueEquals(IAnalysisParameterItem other);

		public abstract IAnalysisParameterItem Clone();

		public abstract void ConvertToSameUnitAndRectifier(IAnalysisParameterItem baseItem);

		public static string FormatValue(PhysicalValue value, Rectifier rectifier)
		{
			if (value == null)
			{
				return string.Empty;
			}
			if (rectifier == null)
			{
				return value.ToString();
			}
			return value + " " + rectifier.Abbreviation;
		}

		public bool Equals(IAnalysisParameterItem other)
		{
			if (other == null)
			{
				return false;
			}
			if (this == other)
			{
				return true;
			}
			return Type == other.Type && m_configurationNodeId.Equals(other.ConfigurationNodeId) && m_definitionId.Equals(other.DefinitionId) && m_timeStamp.Equals(other.TimeStamp);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as IAnalysisParameterItem);
		}

		public override int GetHashCode()
		{
			int hashCode = m_configurationNodeId.GetHashCode();
			hashCode = (hashCode * 397) ^ m_definitionId.GetHashCode();
			return (hashCode * 397) ^ m_timeStamp.GetHashCode();
		}
	}
}

using System;

namespace ch.AlraBex.Lantaria.Client
{
	public class ChannelIdentificationDisplayModeDefinition : IEquatable<ChannelIdentificationDisplayModeDefinition>
	{
		public Guid DefinitionId { get; }

		public String Name { get; }

		public ChannelIdentificationDisplayModeDefinition(Guid definitionId, String name)
		{
			DefinitionId = definitionId;
			Name = name;
		}

		public static ChannelIdentificationDisplayModeDefinition Auto { get; } = new ChannelIdentificationDisplayModeDefinition(
				new Guid("94581fd8-279c-44ea-b22e-2c581fefa8ed"),
				nameof(Auto));

		public static ChannelIdentificationDisplayModeDefinition FullPath { get; } = new ChannelIdentificationDisplayModeDefinition(
				new Guid("a890757b-d235-4a31-bc6b-e19a1e49eb67"),
				nameof(FullPath));

		public static ChannelIdentificationDisplayModeDefinition OnlyProcessingBlock { get; } = new ChannelIdentificationDisplayModeDefinition(
				new Guid("f1c4df4e-69f0-483f-9082-7a5c9ab815e0"),
				nameof(OnlyProcessingBlock));

		public override String ToString()
		{
			return Name;
		}

		public Boolean Equals(ChannelIdentificationDisplayModeDefinition other)
		{
			if (other == null)
			{
				return false;
			}
			if (!ReferenceEquals(this, other))
			{
				return DefinitionId.Equals(other.DefinitionId);
			}
			return true;
		}

		public override Boolean Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}
			if (ReferenceEquals(this, obj))
			{
				return true;
			}
			return obj.GetType() == GetType() && Equals((ChannelIdentificationDisplayModeDefinition)obj);
		}

		public override int GetHashCode()
		{
			return DefinitionId.GetHashCode();
		}

		public static ChannelIdentificationDisplayModeDefinition GetDefinition(Guid definitionId)
		{
			if (definitionId.Equals(Auto.DefinitionId))
			{
				return Auto;
			}
			if (definitionId.Equals(FullPath.DefinitionId))
			{
				return FullPath;
			}
			if (definitionId.Equals(OnlyProcessingBlock.DefinitionId))
			{
				return OnlyProcessingBlock;
			}
			throw new NotSupportedException();
		}
	}
}

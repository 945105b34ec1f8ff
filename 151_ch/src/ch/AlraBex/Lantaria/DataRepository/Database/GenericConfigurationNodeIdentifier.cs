namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public sealed class GenericConfigurationNodeIdentifier<TKind, TId> : IObjectIdentifier
	{
		public TKind Kind { get; }

		public TId Id { get; }

		public GenericConfigurationNodeIdentifier(TKind kind, TId id)
		{
			Kind = kind;
			Id = id;
		}

		public bool Equals(IObjectIdentifier other)
		{
			return other is GenericConfigurationNodeIdentifier<TKind, TId> identifier && EqualityComparer<TKind>.Default.Equals(identifier.Kind, Kind) && EqualityComparer<TId>.Default.Equals(identifier.Id, Id);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as IObjectIdentifier);
		}

		public override int GetHashCode()
		{
			return (EqualityComparer<TKind>.Default.GetHashCode(Kind) * 397) ^ EqualityComparer<TId>.Default.GetHashCode(Id);
		}

		public override string ToString()
		{
			return Kind + ":" + Id;
		}
	}
}

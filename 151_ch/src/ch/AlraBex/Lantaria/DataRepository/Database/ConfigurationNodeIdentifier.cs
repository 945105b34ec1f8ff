namespace ch.AlraBex.Lantaria.DataRepository.Database
{
	public sealed class ConfigurationNodeIdentifier : IObjectIdentifier
	{
		public int Id { get; }

		public ConfigurationNodeIdentifier(int id)
		{
			Id = id;
		}

		public bool Equals(IObjectIdentifier other)
		{
			return other is ConfigurationNodeIdentifier identifier && identifier.Id == Id;
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as IObjectIdentifier);
		}

		public override int GetHashCode()
		{
			return Id.GetHashCode();
		}

		public override string ToString()
		{
			return Id.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}

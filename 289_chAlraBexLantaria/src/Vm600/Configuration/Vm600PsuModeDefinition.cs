namespace ch.AlraBex.Lantaria.Vm600.Configuration
{
	public sealed class Vm600PsuModeDefinition
	{
		public Vm600PsuModeDefinition(string identifier, string name, string description)
		{
			Identifier = identifier;
			Name = name;
			Description = description;
		}

		public string Identifier { get; }

		public string Name { get; }

		public string Description { get; }

		public override string ToString()
		{
			return Name;
		}
	}
}

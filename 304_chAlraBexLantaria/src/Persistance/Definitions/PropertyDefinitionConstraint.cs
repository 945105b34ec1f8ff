namespace ch.AlraBex.Lantaria.Persistance.Definitions
{
	public class PropertyDefinitionConstraint
	{
		public bool IsMandatory { get; private set; }

		public PersistanceScope Scope { get; private set; }

		public bool IsPersisted
		{
			get { return Scope != PersistanceScope.Undefined; }
		}

		public PropertyDefinitionConstraint(bool isMandatory, PersistanceScope scope)
		{
			IsMandatory = isMandatory;
			Scope = scope;
		}
	}
}

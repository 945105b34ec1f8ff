using System;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;

namespace ch.AlraBex.Lantaria.Persistance.Definitions
{
	public partial class PersistedElementDefinition<T>
	{
		public PersistedElementDefinition(string type, Func<T> createDelegate, IPersistedElementDefinition parentDefinition, params IPropertyDefinition<T>[] propertyDefinitions)
			: this(type, propertyDefinitions, createDelegate, parentDefinition, null)
		{
		}

		public PersistedElementDefinition(string type, Func<T> createDelegate, params IPropertyDefinition<T>[] propertyDefinitions)
			: this(type, propertyDefinitions, createDelegate, null, null)
		{
		}
	}
}

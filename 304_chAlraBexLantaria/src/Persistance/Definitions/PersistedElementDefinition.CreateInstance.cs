using System;

namespace ch.AlraBex.Lantaria.Persistance.Definitions
{
	public partial class PersistedElementDefinition<T>
	{
		public Func<T> CreateInstance
		{
			get { return DefaultObjectCreator; }
			set { DefaultObjectCreator = value; }
		}
	}
}

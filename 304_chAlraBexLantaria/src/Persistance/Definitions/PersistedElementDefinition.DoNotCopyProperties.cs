using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Persistance.Definitions
{
	public partial class PersistedElementDefinition<T>
	{
		private readonly HashSet<string> _doNotCopyPropertyNames = new HashSet<string>();

		public PersistedElementDefinition<T> DoNotCopyProperties(params string[] propertyNames)
		{
			_doNotCopyPropertyNames.UnionWith(propertyNames);
			return this;
		}
	}
}

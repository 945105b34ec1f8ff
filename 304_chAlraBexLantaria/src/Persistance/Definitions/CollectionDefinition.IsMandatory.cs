using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Persistance.Definitions
{
	public partial class CollectionDefinition<T, TU>
	{
		public bool IsMandatory { get; protected set; }
	}
}

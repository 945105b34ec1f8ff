using System;

namespace ch.AlraBex.Lantaria.Common.Configuration
{
	public partial class LantariaConfigurationIdentifier
	{
		public LantariaConfigurationIdentifier(Guid configurationIdentifier)
			: this(configurationIdentifier, false)
		{
		}
	}
}

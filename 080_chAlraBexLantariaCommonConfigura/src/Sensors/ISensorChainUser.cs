using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Sensors
{
	/// <summary>
	/// Not ILantariaCloneable, unlike slot collection owners and facility unit parents.
	/// </summary>
	public interface ISensorChainUser : IConfigurationNode
	{
		IEnumerable<ISensorChain> UsedSensorChains { get; }
	}
}

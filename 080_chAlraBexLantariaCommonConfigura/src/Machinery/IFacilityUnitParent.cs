using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Machinery
{
	/// <summary>
	/// Interface describing all allowed parents for <see cref="FacilityUnit"/>.
	/// </summary>
	public interface IFacilityUnitParent : IConfigurationNode, ILantariaCloneable
	{
		/// <summary>
		/// Implementers expose their child entries here; the interface adds nothing else.
		/// </summary>
		ItemCollection<FacilityUnitChild> FacilityUnitChildren { get; }
	}
}

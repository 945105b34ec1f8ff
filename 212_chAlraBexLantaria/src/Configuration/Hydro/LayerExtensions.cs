/*
 * Returns a layer's active probes ordered by sensor location, converted to the mathematical angle
 * convention and its reference, as an array.
 */
namespace ch.AlraBex.Lantaria.Configuration.Hydro
{
    using System.Collections.Generic;
    using System.Linq;

    public static class LayerExtensions
	{
		public static IEnumerable<IHydroProbe> GetProbesSortedBySensorLocation(this IHydroLayer layer)
		{
			return
				layer.Probes
					.Where(p => p.IsActive)
					.OrderBy(p => p.SensorLocation.ConvertTo(SystemUnitsProvider.AngleConventions.Mathematical).ConvertToReference())
					.ToArray();
		}
	}
}

using System.Collections.Generic;

namespace ch.AlraBex.Lantaria
{
	/// <summary>
	/// Compares unit preferences by their physical quantity only, independently of the order they have been added
	/// </summary>
	public class DefaultUnitPreferenceComparer : IEqualityComparer<UnitPreference>
	{
		public bool Equals(UnitPreference x, UnitPreference y)
		{
			// Only the quantity matters, so a set built with this comparer keeps at most one
			// preference per quantity. Null arguments are not handled.
			return (x.PhysicalQuantity == y.PhysicalQuantity);
		}

		public int GetHashCode(UnitPreference obj)
		{
			return (obj.PhysicalQuantity.GetHashCode());
		}
	}
}

using System;

namespace ch.AlraBex.Lantaria
{
	[Serializable]
	public class UnitPreference
	{
		public PhysicalQuantity PhysicalQuantity { get; set; }

		public Unit Unit { get; set; }
	}
}

using ch.AlraBex.Lantaria;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	/// <summary>
	/// Lower &amp; upper limits which define an OK region which is used for sensor checkup. This OK region applies for a single bitfield in a CCB.
	/// </summary>
	public class Mpc4g2SensorOkRegion
	{
		/// <summary>
		/// Index of the sensor ok region
		/// </summary>
		public uint Index { get; }

		/// <summary>
		/// Name of the sensor ok region
		/// </summary>
		public string Name { get; }

		/// <summary>
		/// Lower limit of sensor ok region
		/// <remarks>If <see cref="P:ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2SensorOkRegion.UpperLimit" /> is equal to <see cref="P:ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2SensorOkRegion.LowerLimit" />, the region is considered to have a lower limit only.</remarks>
		/// </summary>
		public float LowerLimit { get; }

		/// <summary>
		/// Upper Limit of sensor ok region
		/// <remarks>If <see cref="P:ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2SensorOkRegion.UpperLimit" /> is equal to <see cref="P:ch.AlraBex.Lantaria.Configuration.Mpc4g2.Mpc4g2SensorOkRegion.LowerLimit" />, the region is considered to have a lower limit only.</remarks>
		/// </summary>
		public float UpperLimit { get; }

		/// <summary>
		/// Unit of upper and lower limit
		/// </summary>
		public Unit LimitsUnit { get; }

		/// <summary>
		/// Status of sensor ok region
		/// </summary>
		public bool Status { get; }

		/// <summary>
		/// Constructor of Mpc4g2SensorOkRegion
		/// </summary>
		/// <param name="index">The index of the region</param>
		/// <param name="name">The name of the region</param>
		/// <param name="lowerLimit">The lower limit of the region</param>
		/// <param name="upperLimit">The upper limit of the region</param>
		/// <param name="limitsUnit">The unit of the limits</param>
		/// <param name="status">The status of the region</param>
		public Mpc4g2SensorOkRegion(uint index, string name, float lowerLimit, float upperLimit, Unit limitsUnit, bool status)
		{
			// No check is made that lowerLimit is at most upperLimit. Equal limits mean the region
			// has a lower limit only.
			Index = index;
			Name = name;
			LowerLimit = lowerLimit;
			UpperLimit = upperLimit;
			LimitsUnit = limitsUnit;
			Status = status;
		}
	}
}

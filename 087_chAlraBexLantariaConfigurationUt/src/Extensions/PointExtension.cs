/*
 * Looks up the closest MachineTrain or Machine above a point in the Machinery view, and rejects a
 * null point with ArgumentNullException.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;

namespace ch.AlraBex.Lantaria.Configuration.Utils.Extensions
{
	public static class PointExtension
	{
		public static MachineTrain GetMachineTrain(this IPoint point)
		{
			if (point == null)
			{
				throw new ArgumentNullException(nameof(point));
			}

			// GetMachineUnitName checks this result for null before it reads the train name.
			return point.FindClosestParentOfType<MachineTrain>(ConfigurationView.Machinery);
		}

		public static Machine GetMachine(this IPoint point)
		{
			if (point == null)
			{
				throw new ArgumentNullException(nameof(point));
			}

			return point.FindClosestParentOfType<Machine>(ConfigurationView.Machinery);
		}
	}
}

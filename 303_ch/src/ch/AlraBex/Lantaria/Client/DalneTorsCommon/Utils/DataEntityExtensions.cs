/*
 * Extension methods that read an entity's point links: the name of its machine train, or the angle
 * of its speed reference point. They give an empty string or null when a link is missing.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Configuration.Utils.Extensions;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Utils
{
	public static class DataEntityExtensions
	{
		public static string GetMachineTrainName(this IDataEntity entity)
		{
			if (entity.Point == null)
			{
				return string.Empty;
			}
			MachineTrain machineTrain = entity.Point.GetMachineTrain();
			if (machineTrain != null)
			{
				return machineTrain.Name;
			}
			return string.Empty;
		}

		public static AngleValue GetTachoPosition(this IDataEntity dataEntity)
		{
			if (dataEntity?.SpeedReference !=null)
			{
				ISinglePoint singlePoint = dataEntity.SpeedReference.Point as ISinglePoint;
				// Only a single point that has an angle yields a value.
				if (singlePoint == null || !singlePoint.HasAngle)
				{
					return null;
				}
				return singlePoint.Angle;
			}
			return null;
		}
	}
}

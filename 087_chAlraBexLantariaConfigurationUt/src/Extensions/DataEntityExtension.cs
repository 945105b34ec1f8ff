using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Configuration.Utils.Extensions
{
	/// <summary>
	/// Extension helpers that walk from a data entity to its point and the machinery nodes above
	/// it.
	/// </summary>
	public static class DataEntityExtension
	{
		/// <summary>
		/// Returns an empty string, not null, when the entity has no point or the point has no
		/// machine train above it.
		/// </summary>
		public static string GetMachineUnitName(this IDataEntity entity)
		{
			if (entity.Point != null)
			{
				var machineTrain = entity.Point.GetMachineTrain();
				if (machineTrain == null)
				{
					return string.Empty;
				}

				return machineTrain.Name;
			}

			return string.Empty;
		}

		/// <summary>
		/// Returns direct children first, then each child's whole subtree, so the order is breadth
		/// at the top level and depth below. An entity with no children yields an empty sequence.
		/// </summary>
		public static IEnumerable<IDataEntity> GetSubDataEntitiesRecursive(this IDataEntity entity)
		{
			if (entity.SubEntities.Any())
			{
				var subEntities = new List<IDataEntity>();

				subEntities.AddRange(entity.SubEntities);
				foreach (var subEntity in entity.SubEntities)
				{
					subEntities.AddRange(subEntity.GetSubDataEntitiesRecursive());
				}

				return subEntities;
			}

			return Enumerable.Empty<IDataEntity>();
		}

		/// <summary>
		/// Returns the rotation direction for the machinery nodes of the Dataentity.
		/// </summary>
		public static RotationDirection GetRotationDirection(this IDataEntity dataEntity)
		{
			// A null entity or an entity without a point gives Undefined instead of throwing.
			return dataEntity?.Point == null ? RotationDirection.Unknown : GetRotationDirection(dataEntity.Point);
		}

		/// <summary>
		/// Returns the rotation direction for the machinery nodes of the Point.
		/// </summary>
		/// <param name="point">Point.</param>
		/// <returns>Rotation Direction</returns>
		public static RotationDirection GetRotationDirection(IPoint point)
		{
			var component = point.AssociatedMachineryNode;
			// Undefined also covers a point that is not attached to any machinery node.
			return component?.GetMachineryRotationDirection() ?? RotationDirection.Unknown;
		}

		/// <summary>
		/// Gets the tacho position of the referenced tacho point
		/// </summary>
		public static AngleValue GetTachoPosition(this IDataEntity dataEntity)
		{
			// Returns null unless the speed reference point is a single point that actually
			// carries an angle.
			if (dataEntity != null && dataEntity.SpeedReference != null)
			{
                if (dataEntity.SpeedReference.Point is ISinglePoint speedSinglePoint && speedSinglePoint.HasAngle)
                {
                    return speedSinglePoint.Angle;
                }
			}

			return null;
		}

		/// <summary>
		/// Gets the orientation of the probe. Only works for point with angle
		/// </summary>
		public static AngleValue GetProbeOrientation(this IDataEntity dataEntity)
		{
			// Unlike the tacho lookup, HasAngle is not checked here, so the angle is returned as
			// the point holds it.
			if (dataEntity?.Point is ISinglePoint singlePoint)
			{
				return singlePoint.Angle;
			}

			return null;
		}

		/// <summary>
		/// Gets the reference direction of the machine. Should work for every datapoint
		/// </summary>
		public static string GetMachineReferenceDirection(this IDataEntity dataEntity)
		{
			string result = null;
			if (dataEntity?.Point == null)
			{
				return null;
			}

			// An inactive or missing machinery node gives null, the same as having no point.
			if (dataEntity.Point.AssociatedMachineryNode != null && dataEntity.Point.AssociatedMachineryNode.IsActive)
			{
				var parents = new List<IConfigurationNode>(new[] { dataEntity.Point.AssociatedMachineryNode }).AsReadOnly();
				do
				{
					// Walks upward through the first parent only, and stops at the first machine
					// component whatever it yields. A train direction that is non-empty wins over
					// the machine direction.
					if (parents[0] is MachineComponent machineComponent)
					{
						if (machineComponent.MachineTrain != null && !string.IsNullOrEmpty(machineComponent.MachineTrain.ReferenceDirection))
						{
							result = machineComponent.MachineTrain.ReferenceDirection;
							break;
						}
						else if (machineComponent.Machine != null)
						{
							result = machineComponent.Machine.ReferenceDirection;
							break;
						}

						break;
					}

					// The loop ends when a node has no parents, leaving the result null.
					parents = parents[0].GetParents();
				}
				while (parents.Count > 0L);
			}

			return result;
		}
	}
}

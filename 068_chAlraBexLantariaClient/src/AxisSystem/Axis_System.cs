/*
 * Groups axes by position. AxisGroup keeps lists of axes keyed by AxisPositionGroup and disposes
 * the axes it removes or clears. AxisPosition is a value-like pair of axis id and sub-area type,
 * with matching Equals and GetHashCode. AxisPositionGroup is an identified copy of a list of
 * positions, and AxisTypeExtension decides which axis types fit where.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
	public class AxisGroup : IEnumerable<Axis>, System.Collections.IEnumerable
	{
		/// <summary>
		/// AxisPositionGroup does not override Equals or GetHashCode, so keys match by reference:
		/// two groups with the same Id are different keys.
		/// </summary>
		private readonly Dictionary<AxisPositionGroup, List<Axis>> m_axes;

		public IEnumerable<Axis> this[AxisPositionGroup axisPositionGroup]
		{
			get
			{
				if (!m_axes.TryGetValue(axisPositionGroup, out var value))
				{
					// An unknown group yields an empty array rather than throwing.
					return new Axis[0];
				}
				return value;
			}
		}

		public AxisGroup()
		{
			m_axes = new Dictionary<AxisPositionGroup, List<Axis>>();
		}

		/// <summary>
		/// The same axis may sit under several groups. Only a second add to the same group's list
		/// throws.
		/// </summary>
		public void AddAxis(AxisPositionGroup axisPositionGroup, Axis axis)
		{
			if (!m_axes.TryGetValue(axisPositionGroup, out var value))
			{
				value = new List<Axis>();
				m_axes.Add(axisPositionGroup, value);
			}
			if (value.Contains(axis))
			{
				throw new InvalidOperationException("Axis already added to list");
			}
			value.Add(axis);
		}

		/// <summary>
		/// Disposes the axis whenever the group is known, even if the axis was not in its list. An
		/// unknown group does nothing, and an emptied list stays registered.
		/// </summary>
		public void RemoveAxis(AxisPositionGroup axisPositionGroup, Axis axis)
		{
			if (m_axes.TryGetValue(axisPositionGroup, out var value))
			{
				value.Remove(axis);
				axis.Dispose();
			}
		}

		public void Clear()
		{
			// ToList gathers every axis first, and only then disposes them and clears the
			// dictionary.
			foreach (Axis item in m_axes.SelectMany((KeyValuePair<AxisPositionGroup, List<Axis>> d) => d.Value).ToList())
			{
				item.Dispose();
			}
			m_axes.Clear();
		}

		public IEnumerator<Axis> GetEnumerator()
		{
			return m_axes.Values.SelectMany((List<Axis> l) => l).GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
	public class AxisPosition
	{
		public AxisId AxisId { get; }

		public SubAreaComponentType SubAreaComponentType { get; }

		public AxisPosition(AxisId axisId, SubAreaComponentType subAreaComponentType)
		{
			AxisId = axisId;
			SubAreaComponentType = subAreaComponentType;
		}

		public override bool Equals(object obj)
		{
			if (!(obj is AxisPosition axisPosition))
			{
				return false;
			}
			if (axisPosition.AxisId.Equals(AxisId))
			{
				return axisPosition.SubAreaComponentType.Equals(SubAreaComponentType);
			}
			return false;
		}

		public override int GetHashCode()
		{
			// Combines both hashes with XOR, so equal positions always hash alike, as Equals
			// requires.
			return AxisId.GetHashCode() ^ SubAreaComponentType.GetHashCode();
		}

		public override string ToString()
		{
			return $"Type: {SubAreaComponentType}, Id: {AxisId}";
		}
	}
	public class AxisPositionGroup
	{
		private readonly List<AxisPosition> _axisPositions;

		public Guid Id { get; }

		public bool IsSharedAcrossYModes { get; }

		public IEnumerable<AxisPosition> AxisPositions => _axisPositions;

		public bool AllowFdr { get; }

		public AxisPositionGroup(Guid id, IEnumerable<AxisPosition> axisPositions, bool allowFdr, bool isSharedAcrossYModes = false)
		{
			if (axisPositions == null)
			{
				throw new ArgumentNullException("axisPositions");
			}
			Id = id;
			AllowFdr = allowFdr;
			// Copies the sequence, so later changes to the caller's collection do not alter the
			// group.
			_axisPositions = new List<AxisPosition>(axisPositions);
			IsSharedAcrossYModes = isSharedAcrossYModes;
		}

		public override string ToString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.Append("Axes: {");
			foreach (AxisPosition axisPosition in _axisPositions)
			{
				stringBuilder.Append($"\n   ( {axisPosition} )");
			}
			return stringBuilder.ToString();
		}
	}
	public static class AxisTypeExtension
	{
		/// <summary>
		/// True when the types are equal, or when the first is DecibelValueAxis and the second is
		/// ValueAxis. The reverse pair (ValueAxis, DecibelValueAxis) gives false.
		/// </summary>
		public static bool IsAssignableFrom(this AxisType axisType1, AxisType axisType2)
		{
			if (object.Equals(axisType1, axisType2))
			{
				return true;
			}
			if (axisType1 == AxisType.DecibelValueAxis && object.Equals(axisType2, AxisType.ValueAxis))
			{
				return true;
			}
			return false;
		}
	}
}

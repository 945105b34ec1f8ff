using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
	/// <summary>
	/// Base class for <see cref="GlobalValueAxisAutoScaleManager"/> and <see cref="SimpleValueAxisAutoScaleManager"/>.
	/// </summary>
	public abstract class ValueAxisAutoScaleManagerBase
	{
		/// <summary>
		/// Lock object.
		/// </summary>
		protected ReaderWriterLockSlim Lock
		{
			get
			{
				return m_lock;
			}
		}

		/// <summary>
		/// Indicates whether there exists at least one associated <see cref="ValueAxis"/>.
		/// </summary>
		public bool AnyAxis
		{
			get
			{
				return m_valueAxes.Any();
			}
		}

		/// <summary>
		/// All associated <see cref="ValueAxis"/>.
		/// </summary>
		protected IEnumerable<ValueAxis> ValueAxes
		{
			get
			{
				try
				{
					Lock.EnterReadLock();
					// Returns a copy so callers can enumerate after the read lock is released,
					// even while axes are added or removed.
					return m_valueAxes.ToArray();
				}
				finally
				{
					Lock.ExitReadLock();
				}
			}
		}

		/// <summary>
		/// Associates an axis with the manager. Axes can be associated independently of being part of any axes system.
		/// If already associated, no additional association will be made. Can be called multiple times, even if removed
		/// in between.
		/// </summary>
		/// <param name="axis">Axis to associate.</param>
		public void AddAxis(ValueAxis axis)
		{
			// Upgradeable read lets the duplicate check and the add happen without another thread
			// adding the same axis in between.
			Lock.EnterUpgradeableReadLock();
			try
			{
				if (!m_valueAxes.Contains(axis))
				{
					Lock.EnterWriteLock();
					try
					{
						m_valueAxes.Add(axis);
						RegisterValueAxisEvents(axis);
					}
					finally
					{
						Lock.ExitWriteLock();
					}
				}
			}
			finally
			{
				Lock.ExitUpgradeableReadLock();
			}
		}

		/// <summary>
		/// Removes an axis association with the manager.
		/// </summary>
		/// <param name="axis">Axis to remove.</param>
		public void RemoveAxis(ValueAxis axis)
		{
			Lock.EnterWriteLock();
			try
			{
				m_valueAxes.Remove(axis);
				UnregisterValueAxisEvents(axis);
			}
			finally
			{
				Lock.ExitWriteLock();
			}
		}

		/// <summary>
		/// Calculates the ranges that associated auto-scale value axes should use. 
		/// </summary>
		/// <param name="valueMode">Value mode for which the range must be calculated.</param>
		/// <returns>Ranges.</returns>
		protected Dictionary<ValueAxis, FloatRange> BuildAxisRanges(ValueMode valueMode)
		{
			var result = new Dictionary<ValueAxis, FloatRange>();
			Lock.EnterReadLock();
			try
			{
				// Only axes that belong to at least one axis system and use the requested value
				// mode get a range; others are left out of the result.
				foreach (var valueAxis in m_valueAxes.Where(a => a.AxisSystems.Any() && a.ValueMode == valueMode))
				{
					float min;
					float max;
					valueAxis.GetDimensionsRange(out min, out max);
					var range = valueAxis.Range;
					// A bound not in Auto mode keeps the axis's current range value instead of the
					// data extent, e.g. data 2..40 with fixed max 100 yields 2..100.
					if (valueAxis.MinScaleMode != ScaleMode.Auto)
					{
						min = range.Min;
					}
					if (valueAxis.MaxScaleMode != ScaleMode.Auto)
					{
						max = range.Max;
					}
					// Add would throw on a duplicate key; AddAxis keeps the list free of
					// duplicates, so each axis appears once.
					result.Add(valueAxis, new FloatRange(min, max));
				}
				return result;
			}
			finally
			{
				Lock.ExitReadLock();
			}
		}

		/// <summary>
		/// Releases resources.
		/// </summary>
		public virtual void Dispose()
		{
			// Recursive lock policy lets RemoveAxis take the write lock while this upgradeable
			// read is held.
			Lock.EnterUpgradeableReadLock();
			try
			{
				// Iterates over a copy because RemoveAxis changes the list during the loop.
				foreach (var valueAxis in m_valueAxes.ToArray())
				{
					RemoveAxis(valueAxis);
				}
			}
			finally
			{
				Lock.ExitUpgradeableReadLock();
			}
		}

		/// <summary>
		/// Callback for when <see cref="RemoveAxis"/> is invoked. 
		/// </summary>
		/// <param name="axis">Axis that was removed.</param>
		protected virtual void UnregisterValueAxisEvents(ValueAxis axis)
		{
		}

		/// <summary>
		/// Callback for when <see cref="AddAxis"/> is invoked, if the axis was not previously associated.
		/// </summary>
		/// <param name="axis">Axis that was added.</param>
		protected virtual void RegisterValueAxisEvents(ValueAxis axis)
		{
		}

		/// <summary>
		/// Indicates a range change.
		/// </summary>
		public event EventHandler RangeChanged;

		/// <summary>
		/// Calls <see cref="RangeChanged"/>.
		/// </summary>
		protected void NotifyRangeChanged()
		{
			RangeChanged?.Invoke(this,EventArgs.Empty);
		}

		/// <summary>
		/// SupportsRecursion is needed because ValueAxes, BuildAxisRanges and RemoveAxis may be
		/// entered while this thread already holds the lock.
		/// </summary>
		private readonly ReaderWriterLockSlim m_lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
		private readonly List<ValueAxis> m_valueAxes = new List<ValueAxis>();
	}
}

/*
 * Abstract axis system that keeps a list of single-data items beside the base curves, guarded by
 * the recursion-capable SingleDataLock. Adding checks for duplicates and for the item's axis being
 * in Axes, then raises SingleDataAdded once the write lock is released. Removing raises
 * BeforeSingleDataRemoved while the item is still in the list, detaches its dimension from its
 * value axis, and raises SingleDataRemoved afterwards. Items are active only when this system and
 * the plot model are both active.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ch.AlraBex.Lantaria.Client.Plot;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
	public abstract class SingleDataAxisSystem : AxisSystem
	{
		public event EventHandler<SingleDataAddedEventArgs> SingleDataAdded;
		public event EventHandler<SingleDataRemovedEventArgs> SingleDataRemoved;
		public event EventHandler<SingleDataRemovedEventArgs> BeforeSingleDataRemoved;

		/// <summary>
		/// Read and written here only under SingleDataLock.
		/// </summary>
		protected readonly List<SingleData> m_singleDataList;
		
		public IEnumerable<SingleData> SingleDataList
		{
			get
			{
				SingleDataLock.EnterReadLock();
				try
				{
					// Returns a snapshot ordered by series rank, taken under the read lock.
					return m_singleDataList.OrderBy(d => d.DataSeries.Rank).ToArray();
				}
				finally
				{
					SingleDataLock.ExitReadLock();
				}
			}
		}

		public override IEnumerable<AxisSystemData> AxisSystemDataList
		{
			get
			{
				CurvesReaderWriterLock.EnterReadLock();
				try
				{
					SingleDataLock.EnterReadLock();
					try
					{
						return Curves.Cast<AxisSystemData>().Union(m_singleDataList).ToArray();
					}
					finally
					{
						SingleDataLock.ExitReadLock();
					}
				}
				finally
				{
					CurvesReaderWriterLock.ExitReadLock();
				}
			}
		}

		public override bool Active
		{
			get
			{
				return base.Active;
			}
			set
			{
				if (value.Equals(base.Active))
				{
					return;
				}

				// The base implementation ignores forceRebuild. Overrides receive false from this
				// setter.
				SetAxisSystemDataActiveState(value && PlotModel.Active, false);
				base.Active = value;
			}
		}

		protected readonly ReaderWriterLockSlim SingleDataLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

		protected SingleDataAxisSystem(PlotModel plotModel) : base(plotModel)
		{
			m_singleDataList = new List<SingleData>();
		}

		protected SingleDataAxisSystem(PlotModel plotModel, SubAreaComponentType subAreaComponentType)
			: base(plotModel, subAreaComponentType)
		{
			m_singleDataList = new List<SingleData>();
		}

		public override void RemoveAxisSystemData(AxisSystemData axisSystemData)
		{
			if (axisSystemData is SingleData)
			{
				RemoveSingleData((SingleData)axisSystemData);
				return;
			}
			base.RemoveAxisSystemData(axisSystemData);
		}

		/// <summary>
		/// Items are added one by one without per-item events, then a single SingleDataAdded is
		/// raised for all of them. If one add throws, the items before it stay added and no event
		/// fires. The sequence is enumerated twice.
		/// </summary>
		public void AddSingleDatas(IEnumerable<SingleData> singleDatas)
		{
			foreach (var singleData in singleDatas)
			{
				AddSingleData(singleData, false);
			}
			NotifySingleDataAdded(singleDatas.ToArray());
		}

		/// <summary>
		/// The write lock is taken before the axes read lock. Duplicates, and items whose dimension
		/// axis is not in Axes, are rejected before the list changes. The notification waits until
		/// the write lock is released.
		/// </summary>
		public virtual void AddSingleData(SingleData singleData, bool notifySingleDataAdded = true)
		{
			SingleDataLock.EnterUpgradeableReadLock();
			try
			{
				SingleDataLock.EnterWriteLock();
				AxesReaderWriterLock.EnterReadLock();

				try
				{
					if (m_singleDataList.Contains(singleData))
					{
						throw new InvalidOperationException(global::StringTable.Get(40460));
					}

					if (!Axes.Contains(singleData.Dimension.Axis))
					{
						throw new InvalidOperationException(global::StringTable.Get(40836));
					}

					m_singleDataList.Add(singleData);
					SetErrorState(singleData.Series);
					singleData.Active = Active;
					RemoveDimensionDescriptor(singleData);
				}
				finally
				{
					AxesReaderWriterLock.ExitReadLock();
					SingleDataLock.ExitWriteLock();
				}

				if (notifySingleDataAdded)
				{
					NotifySingleDataAdded(new List<SingleData> { singleData });
				}
			}
			finally
			{
				SingleDataLock.ExitUpgradeableReadLock();
			}
		}

		/// <summary>
		/// Throws if the item is not in the list. BeforeSingleDataRemoved runs under the write
		/// lock, so handlers still see the item in the list. SingleDataRemoved is raised only after
		/// that lock is released.
		/// </summary>
		public void RemoveSingleData(SingleData singleData)
		{
			SingleDataLock.EnterUpgradeableReadLock();
			try
			{
				SingleDataLock.EnterWriteLock();
				try
				{
					if (!m_singleDataList.Contains(singleData))
					{
						throw new InvalidOperationException(global::StringTable.Get(40896));
					}

					NotifyBeforeSingleDataRemoved(new List<SingleData> { singleData });
					m_singleDataList.Remove(singleData);
					HandleSingleDataRemoved(new List<SingleData> { singleData });
				}
				finally
				{
					SingleDataLock.ExitWriteLock();
				}

				NotifySingleDataRemoved(new List<SingleData> { singleData });
			}
			finally
			{
				SingleDataLock.ExitUpgradeableReadLock();
			}
		}

		/// <summary>
		/// An empty list returns early and raises no event. The copy is taken before Clear so that
		/// the event can carry the removed items. BeforeSingleDataRemoved is not raised here.
		/// </summary>
		public void RemoveAllSingleData()
		{
			SingleDataLock.EnterUpgradeableReadLock();
			try
			{
				SingleDataLock.EnterWriteLock();

				List<SingleData> singleDatas;
				try
				{
					if (m_singleDataList.Count == 0)
					{
						return;
					}

					singleDatas = new List<SingleData>(m_singleDataList);
					m_singleDataList.Clear();
					HandleSingleDataRemoved(singleDatas);
				}
				finally
				{
					SingleDataLock.ExitWriteLock();
				}

				NotifySingleDataRemoved(singleDatas);
			}
			finally
			{
				SingleDataLock.ExitUpgradeableReadLock();
			}
		}

		public IEnumerable<SingleData> TryGetSingleDataList()
		{
			IEnumerable<SingleData> singleDataList;
			// A zero timeout means no waiting: if the lock cannot be taken at once, for example
			// during a write, the method returns an empty sequence instead of blocking.
			if (SingleDataLock.TryEnterReadLock(0))
			{
				try
				{
					singleDataList = m_singleDataList.ToArray();
				}
				finally
				{
					SingleDataLock.ExitReadLock();
				}
			}
			else
			{
				return Enumerable.Empty<SingleData>();
			}

			return singleDataList;
		}

		/// <summary>
		/// The base is disposed first. Then every item is disposed and cleared under the write
		/// lock, so a repeated call finds nothing left.
		/// </summary>
		public override void Dispose()
		{
			base.Dispose();

			SingleDataLock.EnterWriteLock();
			try
			{
				if (m_singleDataList != null) // Dispose can be called more than 1 time.
				{
					foreach (SingleData singleData in m_singleDataList)
					{
						singleData.Dispose();
					}
					m_singleDataList.Clear();
				}
			}
			finally
			{
				SingleDataLock.ExitWriteLock();
			}
		}

		protected virtual void SetAxisSystemDataActiveState(bool active, bool forceRebuild)
		{
			SingleDataLock.EnterReadLock();
			try
			{
				foreach (SingleData singleData in m_singleDataList)
				{
					singleData.Active = active;
				}
			}
			finally
			{
				SingleDataLock.ExitReadLock();
			}
		}

		protected void NotifySingleDataAdded(IEnumerable<SingleData> singleDataList)
		{
			SingleDataAdded?.Invoke(this, new SingleDataAddedEventArgs(singleDataList));
		}

		/// <summary>
		/// Clearing ValueAxis detaches each removed item's dimension from its axis.
		/// </summary>
		private static void HandleSingleDataRemoved(IEnumerable<SingleData> singleDataList)
		{
			foreach (SingleDataDimension dimension in singleDataList.Select(bd => bd.Dimension))
			{
				dimension.ValueAxis = null;
			}
		}

		private void NotifySingleDataRemoved(IEnumerable<SingleData> singleDataList)
		{
			SingleDataRemoved?.Invoke(this, new SingleDataRemovedEventArgs(singleDataList));
		}

		private void NotifyBeforeSingleDataRemoved(IEnumerable<SingleData> singleDataList)
		{
			BeforeSingleDataRemoved?.Invoke(this, new SingleDataRemovedEventArgs(singleDataList));
		}
	}
}

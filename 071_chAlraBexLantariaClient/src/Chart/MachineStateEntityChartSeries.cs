/*
 * Keeps a locked list of state items for one state of one machine on a trend chart, and mirrors
 * every add, update, remove and clear to a chart series adapter. Each change is sent as draw infos
 * that carry the item's position in the list. Tooltips combine the machine name, the state
 * configuration name and the item's time span, and are rebuilt for all items whenever the machine
 * name changes. One reader-writer lock guards the list and is held across the adapter calls, so
 * the list and the adapter's items change in the same order. The color is taken once, from the
 * first added item's state configuration.
 */
namespace ch.AlraBex.Lantaria.Client.Chart
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Threading;
    using Common.Configuration.Items.States;
    using Common.Configuration.States;
    using Localization;
    using Series;

    public class MachineStateEntityChartSeries : ChartSeries
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(MachineStateEntityChartSeries));
        /// <summary>
        /// Recursive entry is required because UpdateToolTips holds the read lock while calling
        /// UpdateToolTip, which enters the same read lock again.
        /// </summary>
        private readonly ReaderWriterLockSlim _stateItemListLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
        /// <summary>
        /// Positions in this list are the item indexes the adapter receives, so every change here
        /// must be mirrored to the adapter in the same order.
        /// </summary>
        private readonly List<ILantariaStateItem> _stateItemList = new List<ILantariaStateItem>();
        private readonly TrendChart _machineryChart;
        private readonly IMachineStateEntityChartSeriesAdapter _adapter;
        private int _lineIndex;
        private string _machineName;
        public override IChartSeriesAdapter ChartSeriesAdapter => this._adapter;

        public ILantariaStateItem[] StateItemsChartSeriesList
        {
            get
            {
                this._stateItemListLock.EnterReadLock();

                try
                {
                    // Returns a copy taken under the read lock, so callers can enumerate it while
                    // other threads change the list.
                    return this._stateItemList.ToArray();
                }
                finally
                {
                    this._stateItemListLock.ExitReadLock();
                }
            }
        }

        public int LineIndex
        {
            set
            {
                // An unchanged value returns early, so the adapter is only told about real line
                // changes.
                if (this._lineIndex == value)
                    return;
                this._lineIndex = value;
                this._adapter.LineIndex = this._lineIndex;
            }
        }

        public string StateName { get; }

        public override Chart Chart => this._machineryChart;

        /// <summary>
        /// Always reports visible and ignores assignments, as does Selected below with false.
        /// </summary>
        public override bool Visible
        {
            get => true;
            set
            {
            }
        }

        public override bool Selected
        {
            get => false;
            set
            {
            }
        }

        public string MachineName
        {
            get => this._machineName;
            set
            {
                // Changing the name rebuilds every tooltip, because each tooltip text embeds the
                // machine name.
                this._machineName = value;
                this.UpdateToolTips();
            }
        }

        /// <summary>
        /// Stays null until the first AddStateItems call and is then kept. It becomes Color.Empty
        /// when the first item's configuration is not an IMachineState or yields no color.
        /// </summary>
        public Color? Color { private set; get; }

        public bool IsEmpty
        {
            get
            {
                this._stateItemListLock.EnterReadLock();

                try
                {
                    return !this._stateItemList.Any();
                }
                finally
                {
                    this._stateItemListLock.ExitReadLock();
                }
            }
        }

        public MachineStateEntityChartSeries(TrendChart machineryChart, AxisSystem.MachineData machineData,
            string stateName, string machineName)
            : base(machineData, ChartSeriesBaselineMode.Measure)
        {
            // Runs before _adapter is assigned; this works only because the list is still empty,
            // so UpdateToolTips makes no adapter calls.
            this.MachineName = machineName;
            this._machineryChart = machineryChart;
            this.StateName = stateName;
            this._adapter = ChartSeriesAdapterFactoryManager.Instance.CreateChartSeriesAdapter<
                IMachineStateEntityChartSeriesAdapter>(null, this);
        }

        public override void Dispose()
        {
            this._adapter.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// While no color is set, First() needs at least one item and throws on an empty sequence.
        /// The sequence is enumerated up to three times, so it must yield the same items each time.
        /// New items get positions after the existing ones: with 4 items already stored, adding 2
        /// sends indexes 4 and 5.
        /// </summary>
        public void AddStateItems(IEnumerable<ILantariaStateItem> stateItems)
        {
            this._stateItemListLock.EnterWriteLock();

            try
            {
                if (!this.Color.HasValue)
                    this.Color = (stateItems.First().Configuration as IMachineState)?.Color ?? System.Drawing.Color.Empty;

                var startIndex = this._stateItemList.Count;
                this._stateItemList.AddRange(stateItems);
                var itemDrawInfos = new List<StateItemDrawInfo>();
                foreach (var item in stateItems)
                {
                    itemDrawInfos.Add(new StateItemDrawInfo(item.TimeStampBegin, item.TimeStampEnd,
                        item.IsClosed, this.GetToolTipText(item), startIndex++));
                }

                this._adapter.AddStateItems(itemDrawInfos, this._lineIndex);
            }
            finally
            {
                this._stateItemListLock.ExitWriteLock();
            }
        }

        public void UpdateStateItems(IEnumerable<ILantariaStateItem> stateItems)
        {
            this._stateItemListLock.EnterWriteLock();

            try
            {
                var stateItemDrawList = new List<StateItemDrawInfo>();
                foreach (var item in stateItems)
                {
                    // Items are matched by begin time only. An item whose begin time is not in the
                    // list gives -1, and the indexer then throws.
                    var index = this._stateItemList.FindIndex(si=>si.TimeStampBegin==item.TimeStampBegin);
                    this._stateItemList[index] = item;
                    stateItemDrawList.Add(new StateItemDrawInfo(item.TimeStampBegin,item.TimeStampEnd,item.IsClosed,
                        this.GetToolTipText(item),index));
                }
                this._adapter.UpdateStateItems(stateItemDrawList);
            }
            finally
            {
                this._stateItemListLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Each index is recorded after the earlier removals. For [a, b, c], removing a and then c
        /// sends 0 and then 1, so the adapter must remove them in the order given. Unknown begin
        /// times are logged and skipped.
        /// </summary>
        public void RemoveStateItems(IEnumerable<ILantariaStateItem> stateItems)
        {
            this._stateItemListLock.EnterWriteLock();

            try
            {
                var index = new List<int>();
                foreach (var item in stateItems)
                {
                    var i = this._stateItemList.FindIndex(si=>si.TimeStampBegin==item.TimeStampBegin);
                    if (i > -1)
                    {
                        this._stateItemList.RemoveAt(i);
                        index.Add(i);
                    }
                    else 
                        _logger.Warning($"State item to remove does not exist, begin time: {item.TimeStampBegin}");
                }
                this._adapter.RemoveStateItems(index);
            }
            finally
            {
                this._stateItemListLock.ExitWriteLock();
            }
        }

        public void ClearStateItems()
        {
            this._stateItemListLock.EnterWriteLock();

            try
            {
                this._stateItemList.Clear();
                // Cleared under the same write lock, so no add or update can slip in between the
                // list and the adapter.
                this._adapter.ClearStateItems();
            }
            finally
            {
                this._stateItemListLock.ExitWriteLock();
            }
        }

        public void MoveLineIndex(int delta)
        {
            this.LineIndex = this._lineIndex + delta;
        }

        public void UpdateMachineName(string machineName)
        {
            this.MachineName = machineName;
        }

        /// <summary>
        /// This series does not support slow-roll compensation or baseline mode changes, and both
        /// handlers throw.
        /// </summary>
        public override void HandleApplySlowRollCompensationChanged()
        {
            throw new NotSupportedException();
        }

        protected override void HandleBaselineModeChanged()
        {
            throw new NotSupportedException();
        }

        private void UpdateToolTips()
        {
            this._stateItemListLock.EnterReadLock();

            try
            {
                var index = 0;
                foreach (var stateItem in this._stateItemList)
                {
                    // The running index matches the list position, which is the index the adapter
                    // was given for that item.
                    this.UpdateToolTip(index++, stateItem);
                }
            }
            finally
            {
                this._stateItemListLock.ExitReadLock();
            }
        }

        private void UpdateToolTip(int index, ILantariaStateItem stateItem)
        {
            this._stateItemListLock.EnterReadLock();

            try
            {
                var toolTipText = this.GetToolTipText(stateItem);
                this._adapter.UpdateToolTipText(index, toolTipText);
            }
            finally
            {
                this._stateItemListLock.ExitReadLock();
            }
        }

        private string GetToolTipText(ILantariaStateItem stateItem)
        {
            var info = new Plot.MachineStateInfo(stateItem);
            // The format arguments are, in order, the machine name, the state configuration name,
            // and the item's from time, to time and duration text.
            return string.Format(Plot.Properties.Resources.MachineryChart_StateToolTip, this.MachineName,
                stateItem.Configuration.Name, info.From, info.To, info.DurationDescription);
        }
    }
}

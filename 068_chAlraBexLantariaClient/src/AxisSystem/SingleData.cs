/*
 * Presents one plot measurement's data series as single-dimension axis-system data whose indices
 * map one-to-one onto series indices. Visible and Selected read and write the underlying series,
 * and the series' change events come back through the base notifications, but only while Active is
 * true. The display name comes from the plot model's hierarchical name manager and is recomputed
 * whenever the plot model adds or removes any series, raising NameChanged only when the text
 * differs. The series and plot-model subscriptions are made in the constructor whatever the active
 * state is, and they are released in Dispose.
 */
using System;
using System.Linq;

using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
	public class SingleData : AxisSystemData
	{
		/// <summary>
		/// Set to -1 in the constructor, so the first assignment of any other value raises
		/// DisplayIndexChanged, while assigning -1 first raises nothing.
		/// </summary>
		private int m_displayIndex;
		private string m_name;

        public event EventHandler<SingleData, DisplayIndexChangedEventArgs> DisplayIndexChanged;
        public event EventHandler<SingleData, EventArgs> NameChanged;

        public override bool HasData => PlotMeasurement.HasData;

        public override ISeries Series => DataSeries;

        public IDataSeries DataSeries => PlotMeasurement.Series;

        public override bool Visible
        {
            get { return PlotMeasurement.Series.Visible; }
            set { PlotMeasurement.Series.Visible = value; }
        }

        public override bool Selected
        {
            get { return PlotMeasurement.Series.Selected; }
            set { PlotMeasurement.Series.Selected = value; }
        }

        /// <summary>
        /// A new descriptor is built on every read. Select is lazy, so the dimension descriptors
        /// are read when the sequence is enumerated, not at this point.
        /// </summary>
        public override AxisSystemDataDescriptor Descriptor => new(AxisSystemDataDescriptorType.SingleDataDescriptor, PlotMeasurement.Series.Id, Dimensions.Select(d => d.Descriptor));

        public SingleDataDimension Dimension { get; }

        public SingleDataPlotMeasurements PlotMeasurement { get; }

        public SeverityLevel SeverityLevel => PlotMeasurement.SeverityLevel;


        public int DisplayIndex
		{
			get => m_displayIndex;
			set
			{
				// Equal values are ignored, so the event fires only on a real change; setting 3
				// twice raises one event, which carries 3.
				if (value == m_displayIndex)
				{
					return;
				}

				m_displayIndex = value;

                NotifyDisplayIndexChanged(value);
			}
		}

		public string Name
		{
			get => m_name;
			// Private, so the name changes only through UpdateName. The == comparison is an
			// ordinal string comparison, so recomputing an identical name raises no NameChanged.
			private set
			{
				if (value == m_name)
				{
					return;
				}

				m_name = value;
                NotifyNameChanged();
			}
		}

        public SingleData(SingleDataPlotMeasurements plotMeasurement, AxisSystem axisSystem, SingleDataDimension dimension, BaselineMode baselineMode, bool applySlowRollCompensation, bool isActive)
            : base(axisSystem, new[] { dimension }, baselineMode, applySlowRollCompensation, isActive)
		{
            // The base constructor has already run by the time a null plot measurement is rejected
            // here.
            PlotMeasurement = plotMeasurement ?? throw new ArgumentNullException(nameof(plotMeasurement));
            m_displayIndex = -1;
            Dimension = dimension;
            Dimension.SingleData = this;

            // Must follow the PlotMeasurement assignment, because UpdateName reads DataSeries,
            // which reads PlotMeasurement.Series.
            UpdateName();

            // Subscribes regardless of isActive. The series handlers check Active themselves, so
            // inactive data keeps listening but raises nothing.
            RegisterSeriesEvents();
            RegisterPlotModelEvents();
		}

        /// <summary>
        /// A zero offset and the identity mappings below make an axis-system data index equal to
        /// the series index: 12.5 maps to 12.5, and TryGetSeriesIndex always succeeds.
        /// </summary>
        public override double GetDataLimitationIndexOffset()
        {
            return 0;
        }

        public override double GetAxisSystemDataIndex(double seriesIndex)
        {
            return seriesIndex;
        }

        public override bool TryGetSeriesIndex(double axisSystemDataIndex, out double seriesIndex)
        {
            seriesIndex = axisSystemDataIndex;
            return true;
        }

		public override string ToString()
		{
			return Name;
		}

        public override void Dispose()
        {
            UnregisterSeriesEvents();
            UnregisterPlotModelEvents();
            base.Dispose();
        }

		protected override void HandleActiveStateChanged()
		{
			// Nothing to do
		}

		protected override void HandleRebuilt()
		{
			// Nothing to do
		}

        private void RegisterSeriesEvents()
        {
            var series = DataSeries;

            // When the measurement has no series, nothing is subscribed, and
            // UnregisterSeriesEvents makes the same check.
            if (series is null)
            {
                return;
            }

            series.VisibleStateChanged += OnSeriesVisibleStateChanged;
            series.SelectedStateChanged += OnSeriesSelectedStateChanged;
        }

        private void UnregisterSeriesEvents()
        {
            var series = DataSeries;

            if (series is null)
            {
                return;
            }

            series.VisibleStateChanged -= OnSeriesVisibleStateChanged;
            series.SelectedStateChanged -= OnSeriesSelectedStateChanged;
        }

        private void RegisterPlotModelEvents()
        {
            // PlotModel is read again when unregistering, so the handlers are removed from
            // whatever plot model AxisSystem returns at that time.
            var plotModel = AxisSystem.PlotModel;

            plotModel.SeriesAdded += OnPlotModelSeriesAdded;
            plotModel.SeriesRemoved += OnPlotModelSeriesRemoved;
        }

        private void UnregisterPlotModelEvents()
        {
            var plotModel = AxisSystem.PlotModel;

            plotModel.SeriesAdded -= OnPlotModelSeriesAdded;
            plotModel.SeriesRemoved -= OnPlotModelSeriesRemoved;
        }
        private void NotifyDisplayIndexChanged(int currentDisplayIndex)
        {
            // The null-conditional operator is used here to read DisplayIndexChanged once and have a stable reference
            DisplayIndexChanged?.Invoke(this, new DisplayIndexChangedEventArgs(currentDisplayIndex));
        }

        /// <summary>
        /// Public, unlike NotifyDisplayIndexChanged, so outside code can raise NameChanged even
        /// when Name itself has not changed.
        /// </summary>
        public void NotifyNameChanged()
        {
            // The null-conditional operator is used here to read NameChanged once and have a stable reference
            NameChanged?.Invoke(this, EventArgs.Empty);
        }

		private void UpdateName()
		{
			// The result goes through the private setter, which raises NameChanged only when the
			// text differs from the current name.
			Name = AxisSystem.PlotModel.HierarchicalNameManager.GetNameSpecificPart(DataSeries.HierarchicalNamedNode, NamingOptions.All);
		}

        private void OnSeriesVisibleStateChanged(IDataSeries sender, EventArgs args)
        {
            // Holds the base Lock for reading across the Active check and the notification, and
            // the finally block releases it even if a subscriber throws.
            Lock.EnterReadLock();
            try
            {
                if (Active)
                {
                    NotifyVisibleStateChanged();
                }
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

        private void OnSeriesSelectedStateChanged(IDataSeries sender, EventArgs args)
        {
            Lock.EnterReadLock();
            try
            {
                if (Active)
                {
                    NotifySelectedStateChanged();
                }
            }
            finally
            {
                Lock.ExitReadLock();
            }
        }

		/// <summary>
		/// Any series added to or removed from the plot model triggers a recompute of this name,
		/// not only changes to this object's own series.
		/// </summary>
		private void OnPlotModelSeriesAdded(SeriesDocumentModel sender, SeriesAddedEventArgs args)
		{
			UpdateName();
		}

		private void OnPlotModelSeriesRemoved(SeriesDocumentModel sender, SeriesRemovedEventArgs args)
		{
			UpdateName();
		}
    }
}

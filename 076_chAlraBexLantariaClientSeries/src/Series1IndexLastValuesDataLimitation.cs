namespace ch.AlraBex.Lantaria.Client.Series
{
    #region Using

    using System;
    using System.Linq;
    using System.Threading;

    #endregion

    /// <summary>
    /// <para>
    /// Dynamic indexes provider, which computes the minimum and maximum indexes,
    /// to return the last vibration cyle of a signal.
    /// </para>
    /// </summary>
    public class Series1IndexLastValuesDataLimitation : ISeries1IndexDataLimitation, IDisposable
    {
        #region Fields

        private readonly ISeries1Index m_series;
        #endregion

        #region Events

        /// <summary>
        /// Occurs when any property has changed.
        /// </summary>
        public event EventHandler<ISeries1IndexDataLimitation, EventArgs> DataLimitationChanged;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Series1IndexLastValuesDataLimitation" /> class.
        /// </summary>
        /// <param name="seriesDimension">The dimension.</param>
        /// <exception cref="System.ArgumentNullException"><c>seriesDimension</c> is null.</exception>
        /// <exception cref="System.ArgumentException">
        /// <c>seriesDimension</c> does not belong to a ISeries1Index series.
        /// </exception>
        public Series1IndexLastValuesDataLimitation(ISeriesDimension seriesDimension)
        {
            if (seriesDimension == null) {
                throw new ArgumentNullException("seriesDimension");
            }
            // The cast is done after the null check, so a null dimension gives
            // ArgumentNullException instead of NullReferenceException.
            this.m_series = seriesDimension.Series as ISeries1Index;

            if (this.m_series == null) {
                throw new ArgumentException(@"The serie does not belong to a ISeries1Index.");
            }

            this.SeriesDimension = seriesDimension;

            // Indexes are computed before subscribing, so the properties are valid right after
            // construction.
            this.ComputeIndexes();
            this.m_series.SeriesModified += OnSeriesModified;
        }
        #endregion

        #region Public properties

        /// <summary>
        /// Gets the series dimension.
        /// </summary>
        /// <value>
        /// The series dimension.
        /// </value>
        public ISeriesDimension SeriesDimension { get; }

        /// <summary>
        /// The index of the first point associated to the respected signal.
        /// </summary>
        public int MinIndex { get; private set; }

        /// <summary>
        /// The index of the last point associated to the respected signal.
        /// </summary>
        public int MaxIndex { get; private set; }

        /// <summary>
        /// The amount of points for the respected signal.
        /// </summary>
        public int PointCount { get; private set; }
        #endregion

        #region Lock

        private readonly ReaderWriterLockSlim m_lock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        #endregion

        #region Public methods

        public void Dispose()
        {
            this.m_series.SeriesModified -= this.OnSeriesModified;
        }

        /// <summary>
        /// Forces the indexes evaluation.
        /// </summary>
        public void Refresh()
        {
            var originalMinIndex = this.MinIndex;
            var originalMaxIndex = this.MaxIndex;

            this.ComputeIndexes();

            if (originalMinIndex != this.MinIndex || originalMaxIndex != this.MaxIndex) {
                this.NotifyDataLimitationChanged();
            }
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Computes the indexes for minimum limit based on the "half-period end" value.
        /// </summary>
        private void ComputeIndexes()
        {
            this.m_lock.EnterWriteLock();
            try {
                int mainMinIndex    = 0;
                // The values are read as floats, so the dimension is expected to hold float data.
                var values          = this.m_series.GetValues<float>(this.SeriesDimension);

                // At least five values are needed to read the five newest ones; shorter series
                // keep MinIndex 0 and span everything.
                if (values.Length > 4) {
                    float[] lastValues = {
                                             values[values.Length - 1],
                                             values[values.Length - 2],
                                             values[values.Length - 3],
                                             values[values.Length - 4],
                                             values[values.Length - 5]
                                         };

                    // Each test compares a value with the one before it, newest first;
                    // growthTests[0] is true when the newest value is above the previous one.
                    bool[] growthTests = {
                                             lastValues[0] > lastValues[1],
                                             lastValues[1] > lastValues[2],
                                             lastValues[2] > lastValues[3],
                                             lastValues[3] > lastValues[4]
                                         };

                    bool isGraphGrowing         = false;
                    // Three or four rising steps among the last four select the first branch;
                    // otherwise the second branch runs.
                    bool isGraphGrowingChecked  = growthTests.Count(v => v) >= 3;

                    //START Loop to next maximum or minimum peak
                    for (int i = values.Length - 1; i > 0; i--) {
                        float newestValue = values[i];
                        float oldestValue = values[i - 1];

                        if (isGraphGrowingChecked)
                        {
                            // Before the direction flips, points keep being skipped while the
                            // older value is not above the newer one.
                            if (!isGraphGrowing && oldestValue <= newestValue)
                            {
                                continue;
                            }

                            // After the flip, the first step where the newer value falls below the
                            // older one ends the window here.
                            if (isGraphGrowing && newestValue < oldestValue)
                            {
                                mainMinIndex = i;
                                break;
                            }

                            if (isGraphGrowing && lastValues[0] < oldestValue)
                            {
                                continue;
                            }

                            // The first backward step where the older value is higher marks the
                            // direction change; if the newest value already reaches that level,
                            // the cycle ends here.
                            if (!isGraphGrowing && oldestValue > newestValue)
                                //Check only when it is not already checked try to find out if graph is going up or down
                            {
                                isGraphGrowing = true;

                                if (lastValues[0] >= oldestValue)
                                {
                                    mainMinIndex = i;
                                    break;
                                }
                                continue;
                            }

                            mainMinIndex = i;
                            break;
                        }

                        // This branch runs when the recent trend is not mostly rising and mirrors
                        // the first with the comparisons reversed.
                        if (isGraphGrowing || !(oldestValue >= newestValue))
                        {
                            if (isGraphGrowing && newestValue > oldestValue)
                            {
                                mainMinIndex = i;
                                break;
                            }

                            if (isGraphGrowing && lastValues[0] > oldestValue)
                            {
                                continue;
                            }

                            if (!isGraphGrowing && oldestValue < newestValue)
                            {
                                isGraphGrowing = true;

                                if (lastValues[0] <= oldestValue)
                                {
                                    mainMinIndex = i;
                                    break;
                                }

                                continue;
                            }
                            mainMinIndex = i;
                            break;
                        }
                    }
                }
                // An empty series gives MinIndex -1 and MaxIndex -1, with PointCount forced to 0.
                this.MinIndex       = values.Length == 0 ? -1 : mainMinIndex;
                this.MaxIndex       = values.Length - 1;
                // Bounds are inclusive, so MinIndex 12 with 20 values gives 20 - 1 - 12 + 1 = 8
                // points.
                this.PointCount     = values.Length == 0 ? 0 : this.MaxIndex - this.MinIndex + 1;

            } finally {
                this.m_lock.ExitWriteLock();
            }
        }
        #endregion

        #region Notify
        private void NotifyDataLimitationChanged()
        {
            this.DataLimitationChanged?.Invoke(this, EventArgs.Empty);
        }
        #endregion

        #region Events managment

        /// <summary>
        /// Called when the series is modified.
        /// </summary>
        /// <param name="sender">The sender series.</param>
        /// <param name="args">The arguments.</param>
        private void OnSeriesModified(IDataSeries sender, EventArgs args)
        {
            this.Refresh();
        }
        #endregion
    }
}

/*
 * Base for a chart axis that ties an axis to its owning chart and an AxisId, and creates a style
 * bound to this instance. Derived classes supply Axis and Initialize. LoadAxisAdapter can succeed
 * once per instance: it asks the shared factory manager for an adapter, initializes it and only
 * then publishes it through AxisAdapter, which Dispose releases.
 */
using System;
using ch.AlraBex.Lantaria.Client.AxisSystem;

namespace ch.AlraBex.Lantaria.Client.Chart
{
    public abstract class ChartAxis : IDisposable
    {
        #region Constructors

        protected ChartAxis(Chart chart, AxisId axisId)
        {
            if(chart == null)
            {
                throw new ArgumentNullException(nameof(chart));
            }

            Chart = chart;
            AxisId = axisId;

            // The style is built after Chart and AxisId are assigned, so the instance it receives
            // already has its chart and id set.
            Style = new ChartAxisStyle(this);
        }
        #endregion

        #region Properties

        public Chart Chart { get; }

        public abstract Axis Axis { get; }

        public IAxisAdapter AxisAdapter { get; protected set; }

        public AxisId AxisId { get; private set; }

        public ChartAxisStyle Style { get; private set; }

        /// <summary>
        /// Reads through the adapter, so this throws NullReferenceException until LoadAxisAdapter
        /// has succeeded.
        /// </summary>
        public LantariaAxisOrientation AxisOrientation => AxisAdapter.Orientation;

        public int ChartPositionIndex { get; set; }

        public int AxisIndex { get; set; }
        #endregion

        #region Methods
        public abstract void Initialize();

        public virtual void Dispose()
        {
            AxisAdapter?.Dispose();
        }

        protected virtual void LoadAxisAdapter()
        {
            // A second load throws instead of replacing the adapter that is already held.
            if(AxisAdapter != null)
            {
                throw new NotSupportedException(
                    $"{nameof(ChartAxis)} instance was already loaded.");
            }

            var axisAdapter = AxisAdapterFactoryManager.Instance.CreateAxisAdapter<IAxisAdapter>(Chart, this);

            if (axisAdapter == null)
            {
                throw new NotSupportedException($"No axis adapter found for axis adapters of type " +
                    $"{GetType().FullName}.");
            }

            // The adapter is initialized before it is stored, so if Initialize throws, AxisAdapter
            // stays null and a later load can be attempted again.
            axisAdapter.Initialize();

            AxisAdapter = axisAdapter;
        }

        #endregion
    }
}

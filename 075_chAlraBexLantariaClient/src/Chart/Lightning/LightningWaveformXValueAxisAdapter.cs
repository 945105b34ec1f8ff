/*
 * Extends the X value axis adapter for waveform X axes. After the base initialization it
 * subscribes to the axis's synchronization index offset event and refreshes the scale configurator
 * origin. It then reports itself to the chart adapter as initialized. Dispose works in reverse: it
 * notifies the chart adapter first, then unsubscribes, and logs rather than rethrows any
 * exception.
 */
using System;
using System.Reflection;
using Arction.WinForms.Charting;
using ch.AlraBex.Lantaria.Client.AxisSystem;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
	public class LightningWaveformXValueAxisAdapter : LightningXValueAxisAdapter
	{
		#region Static fields and constants

		private static readonly Logger _logger = LoggerProvider.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		#endregion

		#region Properties and indexers

		/// <summary>
		/// The value axis must be a WaveformXAxis. Otherwise the as cast yields null and
		/// subscribing to its event throws.
		/// </summary>
		private WaveformXAxis WaveformXAxis
		{
			get
			{
				return ValueAxis as WaveformXAxis;
			}
		}

		#endregion

		#region Constructors and destructors

		public LightningWaveformXValueAxisAdapter(ChartValueAxis chartValueAxis, Chart chart)
			: base(chartValueAxis, chart)
		{
		}

		#endregion

		#region Explicit Interface Methods

		public override void Initialize()
		{
			base.Initialize();

			RegisterWaveformXAxisEvents();
			UpdateScaleConfiguratorOrigin();
			// The chart adapter is notified last, once the base state and the event subscription
			// are in place.
			ChartAdapter.HandleAxisAdapterInitialized(this);
		}

		public override void Dispose()
		{
			try
			{
				// The chart adapter is told before anything is torn down, while the adapter is
				// still fully wired.
				ChartAdapter.HandleBeforeAxisAdapterDisposed(this);
				UnregisterWaveformXAxisEvents();
				base.Dispose();
			}
			catch (Exception ex)
			{
				_logger.Error(ex);
			}
		}

		#endregion

		#region Methods

		private void RegisterWaveformXAxisEvents()
		{
			WaveformXAxis.WaveformSynchronizationIndexOffsetChanged += OnWaveformXAxisWaveformSynchronizationIndexOffsetChanged;
		}

		private void UnregisterWaveformXAxisEvents()
		{
			WaveformXAxis.WaveformSynchronizationIndexOffsetChanged -= OnWaveformXAxisWaveformSynchronizationIndexOffsetChanged;
		}

		#endregion

		#region Event Handling Methods

		private void OnWaveformXAxisWaveformSynchronizationIndexOffsetChanged(object sender, EventArgs eventArgs)
		{
			UpdateScaleConfiguratorOrigin();
		}

		private void UpdateScaleConfiguratorOrigin()
		{
		}

		#endregion
	}
}

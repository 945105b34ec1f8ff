/*
 * Creates one XmxAuxiliaryProcessing for each processing block selected from an XMX device's
 * configuration, provided the block has auxiliary processing with an enabled waveform or spectrum
 * part. It relays every result from those processings through its own DataProcessed event. Start
 * subscribes to and starts each processing, and Stop reverses that. Dispose disposes them all and
 * sets the list to null, so Start and Stop must not be called after Dispose.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.ProcessingBlocks;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Global.ProcessingBlocks.DynamicProcessing;
using ch.AlraBex.Lantaria.Vm600.Xmx.Data;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Auxiliary
{
	public class XmxAuxiliaryProcessingManager : IDisposable
	{
		public event DataProcessedHandler DataProcessed;

		private readonly Logger _logger = LoggerProvider.GetLogger(nameof(XmxAuxiliaryProcessingManager));

		private List<XmxAuxiliaryProcessing> _auxiliaryProcessingList;

		public XmxAuxiliaryProcessingManager(IXmxDevice cardConfiguration, IWaveformProvider waveformProvider, Func<ch.AlraBex.Lantaria.Common.Driver.DeviceClockConverter> clockConverter)
		{
			// Only waveformProvider is null-checked here.
			if (waveformProvider is null)
			{
				throw new ArgumentNullException(nameof(waveformProvider));
			}

			_auxiliaryProcessingList = new List<XmxAuxiliaryProcessing>();
			foreach (var processingBlock in ((ch.AlraBex.Lantaria.Common.Configuration.Hardware.IDevice)cardConfiguration).GetProcessingBlocks<XmxDynamicWithProcessingsProcessingBlock>(pb => {
						 return
							 ((pb.ActivationState & (global::ch.AlraBex.Lantaria.Common.Configuration.ActivationState.NotActive |
													 global::ch.AlraBex.Lantaria.Common.Configuration.ActivationState.Disabled)) ==
							 (global::ch.AlraBex.Lantaria.Common.Configuration.ActivationState.NotActive |
							  global::ch.AlraBex.Lantaria.Common.Configuration.ActivationState.Disabled));
					 }))
			{
				// Blocks without auxiliary processing are skipped.
				if (processingBlock.Monitoring.AuxiliaryProcessing != null)
				{
					var waveformProcessing = processingBlock.Monitoring.AuxiliaryProcessing.Waveform;
					// A block is kept if either part exists and is enabled. For example, a
					// disabled waveform with a null spectrum is skipped, while a null waveform
					// with an enabled spectrum is kept.
					if (waveformProcessing is null || waveformProcessing.IsDisabled)
					{
						var spectrumProcessing = processingBlock.Monitoring.AuxiliaryProcessing.Spectrum;
						if (spectrumProcessing is null || spectrumProcessing.IsDisabled)
						{
							continue;
						}
					}
					// Only an ArgumentException from construction is logged, and that block is
					// skipped. Other exceptions escape the constructor.
					try
					{
						_auxiliaryProcessingList.Add(new XmxAuxiliaryProcessing(processingBlock, waveformProvider,
							clockConverter));
					}
					catch (ArgumentException e)
					{
						_logger.Error(e, "Unknow calculated task selected {0}", processingBlock.Name);
					}
				}
			}
		}

		public void Start()
		{
			foreach (var auxiliaryProcessing in _auxiliaryProcessingList)
			{
				// The handler is attached before Start so results raised as soon as processing
				// begins are relayed. Calling Start twice without Stop attaches it twice, and each
				// result is then relayed twice.
				auxiliaryProcessing.DataProcessed += OnDataProcessed;
				auxiliaryProcessing.Start();
			}
		}

		public void Stop()
		{
			foreach (var auxiliaryProcessing in _auxiliaryProcessingList)
			{
				auxiliaryProcessing.DataProcessed -= OnDataProcessed;
				auxiliaryProcessing.Stop();
			}
		}

		public void Dispose()
		{
			// The null check lets Dispose run more than once.
			if (_auxiliaryProcessingList != null)
			{
				foreach (var auxiliaryProcessing in _auxiliaryProcessingList)
				{
					auxiliaryProcessing.Dispose();
				}
				_auxiliaryProcessingList.Clear();
				_auxiliaryProcessingList = null;
			}
		}

		private void OnDataProcessed(DateTime timeStamp, XmxDataItem[] items)
		{
			// Results are dropped when nothing is subscribed.
			DataProcessed?.Invoke(timeStamp, items);
		}
	}
}

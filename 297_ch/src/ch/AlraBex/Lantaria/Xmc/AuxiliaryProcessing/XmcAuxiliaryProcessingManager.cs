/*
 * Builds one auxiliary processor for each active dynamic processing block of the card
 * configuration whose waveform or spectrum output is enabled, then runs them as a group. Start
 * subscribes to each processor's DataProcessed event and starts it, and Stop reverses this. While
 * subscribed, every result is re-raised unchanged through this manager's own DataProcessed event.
 * Dispose releases all processors.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Data.Xmc;

namespace ch.AlraBex.Lantaria.Xmc.AuxiliaryProcessing;

public class XmcAuxiliaryProcessingManager : IDisposable
{
    #region fields

    private readonly Logger _logger = LoggerProvider.GetLogger("");
    private List<XmcAuxiliaryProcessing> _auxiliaryProcessingList;

    #endregion fields

    #region constructors

    public XmcAuxiliaryProcessingManager(
        IXmcCard cardConfiguration,
        IWaveformProvider waveformProvider,
        Func<DeviceClockConverter> clockConverter
    )
    {
        if (waveformProvider == null)
        {
            throw new ArgumentNullException("");
        }
        // The list ends up holding only blocks that passed both filters below and whose processor
        // was constructed without an ArgumentException.
        _auxiliaryProcessingList = new List<XmcAuxiliaryProcessing>();

        foreach (
            var processingBlock in cardConfiguration.GetProcessingBlocks<XmcDynamicProcessingBlock>(
                pb => pb.ActivationState.HasFlag(Common.Configuration.ActivationState.Active)
            )
        )
        {
            if (processingBlock.AuxiliaryProcessing != null)
            {
                // A block is kept when at least one of its two outputs exists and is not disabled;
                // for example, a disabled waveform with a null spectrum is skipped.
                if (
                    (
                        processingBlock.AuxiliaryProcessing.Waveform != null
                        && !processingBlock.AuxiliaryProcessing.Waveform.IsDisabled
                    )
                    || (
                        processingBlock.AuxiliaryProcessing.Spectrum != null
                        && !processingBlock.AuxiliaryProcessing.Spectrum.IsDisabled
                    )
                )
                {
                    try
                    {
                        _auxiliaryProcessingList.Add(
                            new XmcAuxiliaryProcessing(
                                processingBlock,
                                waveformProvider,
                                clockConverter
                            )
                        );
                    }
                    catch (ArgumentException ex)
                    {
                        // An ArgumentException drops only this block; it is logged and the loop
                        // goes on with the remaining blocks.
                        _logger.Error(
                            ex,
                            "Processing Block {Name} is configured with a FrequencyWindowingMode configuration not comptabile with power windowing (no Hann in pre- and post-gain window)",
                            processingBlock.Name
                        );
                    }
                }
            }
        }
    }

    #endregion constructors

    #region methods

    public void Start()
    {
        foreach (var aux in _auxiliaryProcessingList)
        {
            // Subscribing before starting means even the first result a processor produces reaches
            // the forwarding handler.
            aux.DataProcessed += OnDataProcessed;
            aux.Start();
        }
    }

    public void Stop()
    {
        foreach (var aux in _auxiliaryProcessingList)
        {
            // The handler is removed before stopping, so results raised while the processor stops
            // are not forwarded.
            aux.DataProcessed -= OnDataProcessed;
            aux.Stop();
        }
    }

    public void Dispose()
    {
        if (_auxiliaryProcessingList != null)
        {
            foreach (var auxiliaryProcessing in _auxiliaryProcessingList)
            {
                auxiliaryProcessing.Dispose();
            }
            _auxiliaryProcessingList.Clear();
            // Setting the list to null makes a second Dispose call a no-op.
            _auxiliaryProcessingList = null;
        }
    }

    #endregion methods

    #region event handlers

    private void OnDataProcessed(DateTime timeStamp, XmcDataItem[] items)
    {
        // With no subscribers nothing is raised, and the timestamp and items pass through
        // unchanged.
        DataProcessed?.Invoke(timeStamp, items);
    }

    public event DataProcessedHandler DataProcessed;

    #endregion event handlers
}

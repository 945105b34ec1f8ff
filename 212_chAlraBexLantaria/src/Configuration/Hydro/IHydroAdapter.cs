/*
 * Declares the questions hydro configuration code asks about waveforms and input channels. These
 * cover channel names and AC/DC kind, channel and tacho angles, speed references, and which
 * waveforms and channels in a configuration are compatible. The last member builds an aggregated
 * item from a rotor shape.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.PostProcessing;
using ch.AlraBex.Lantaria.Common.PostProcessing.WaveformAggregator;
namespace ch.AlraBex.Lantaria.Configuration.Hydro
{
    public interface IHydroAdapter
    {
        string GetInputChannelName(IWaveformDataEntity waveform);
        bool IsInputChannelAcDc(IWaveformDataEntity waveform);
        bool IsInputChannelAc(IWaveformDataEntity waveform);
        /// <summary>
        /// Compatibility is judged against one given input channel within the supplied
        /// configuration.
        /// </summary>
        IEnumerable<IWaveformDataEntity> GetCompatibleWaveforms(LantariaConfiguration configuration, IPoint inputChannel);
        IEnumerable<IPoint> GetCompatibleInputChannels(LantariaConfiguration configuration);
        bool AreAllSamplingModeEquals(IEnumerable<IWaveformDataEntity> waveformDataEntities);
        bool HaveSameReferenceSpeed(IEnumerable<IWaveformDataEntity> waveformDataEntities);
        IScalarDataEntity GetSpeedReference(IWaveformDataEntity waveform);
        AngleValue GetInputChannelAngleValue(IWaveformDataEntity waveform);
        AngleValue GetTachoInputChannelAngleValue(IWaveformDataEntity waveform);
        /// <summary>
        /// Try pattern: the returned bool says whether an aggregated item was built.
        /// </summary>
        bool TryCreateAggregatedItem(HydroShapeDataEntity rotorshape, ILantariaDataItem deviceItem, out AggregatedDataItem aggregatedItem);
    }
}

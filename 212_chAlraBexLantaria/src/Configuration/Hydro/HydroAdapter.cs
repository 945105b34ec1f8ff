/*
 * Acts as a static facade that passes each query on to every IHydroAdapter implementation loaded
 * when the class is first used. List queries merge all adapters' results and drop duplicates.
 * Lookup queries return the first non-null or non-empty answer in load order. Boolean queries are
 * true when any adapter answers true. The adapter list is filled once in the static constructor
 * and is never changed afterwards, so implementations that appear later are not seen.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.PostProcessing.WaveformAggregator;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ch.AlraBex.Lantaria.Configuration.Hydro;

public static class HydroAdapter
{
    /// <summary>
    /// Order follows what ComponentLoader returns, and that order decides which adapter wins in the
    /// first-match methods.
    /// </summary>
    private static readonly List<IHydroAdapter> _adapters;

    static HydroAdapter()
    {
        _adapters = new List<IHydroAdapter>();
        _adapters.AddRange(LoadAdapters());
    }

    public static IEnumerable<IWaveformDataEntity> GetCompatibleWaveforms(LantariaConfiguration configuration, IPoint inputChannel)
    {
        // Distinct uses the waveforms' own equality, so an entity returned by two adapters appears
        // only once.
        return _adapters.SelectMany(a => a.GetCompatibleWaveforms(configuration, inputChannel)).Distinct();
    }

    public static IEnumerable<IPoint> GetCompatibleInputChannels(LantariaConfiguration configuration)
    {
        return _adapters.SelectMany(a => a.GetCompatibleInputChannels(configuration)).Distinct();
    }

    public static string GetInputChannelName(IWaveformDataEntity waveform)
    {
        // Adapters that do not handle the waveform can return null or empty; if none gives a name,
        // the result is null.
        return _adapters.Select(a => a.GetInputChannelName(waveform)).FirstOrDefault(n => !string.IsNullOrEmpty(n));
    }

    public static bool IsAcDcCoupling(IWaveformDataEntity waveform)
    {
        // Any stops at the first true, so later adapters are not asked; with no adapters loaded
        // the result is false.
        return _adapters.Select(a => a.IsInputChannelAcDc(waveform)).Any(c => c);
    }

    public static bool IsAcCoupling(IWaveformDataEntity waveform)
    {
        return _adapters.Select(a => a.IsInputChannelAc(waveform)).Any(c => c);
    }

    /// <summary>
    /// Extension method; a true from any single adapter is enough, even if other adapters return
    /// false.
    /// </summary>
    public static bool AreAllSamplingModeEquals(this IEnumerable<IWaveformDataEntity> waveformDataEntities)
    {
        return _adapters.Select(a => a.AreAllSamplingModeEquals(waveformDataEntities)).Any(c => c);
    }

    public static bool HaveSameReferenceSpeed(this IEnumerable<IWaveformDataEntity> waveformDataEntities)
    {
        return _adapters.Select(a => a.HaveSameReferenceSpeed(waveformDataEntities)).Any(c => c);
    }

    public static IScalarDataEntity GetSpeedReference(IWaveformDataEntity waveform)
    {
        // Null if no adapter knows a speed reference for this waveform.
        return _adapters.Select(a => a.GetSpeedReference(waveform)).FirstOrDefault(n => n != null);
    }

    public static AngleValue GetInputChannelAngleValue(IWaveformDataEntity waveform)
    {
        return _adapters.Select(a => a.GetInputChannelAngleValue(waveform)).FirstOrDefault(n => n != null);
    }

    public static AngleValue GetTachoInputChannelAngleValue(IWaveformDataEntity waveform)
    {
        return _adapters.Select(a => a.GetTachoInputChannelAngleValue(waveform)).FirstOrDefault(n => n != null);
    }

    public static bool TryCreateAggregatedItem(HydroShapeDataEntity rotorshape, ILantariaDataItem deviceItem,
                                               out AggregatedDataItem aggregatedDataItem)
    {
        // Stops at the first adapter that succeeds; later adapters are not asked.
        foreach (IHydroAdapter hydroAdapter in _adapters)
        {
            if (hydroAdapter.TryCreateAggregatedItem(rotorshape, deviceItem, out aggregatedDataItem))
            {
                return true;
            }
        }

        // The out value must be set on the failure path too, which also covers the case of no
        // loaded adapters.
        aggregatedDataItem = null;
        return false;
    }

    private static IEnumerable<IHydroAdapter> LoadAdapters()
    {
        // Searches the bin folder and all its subdirectories for IHydroAdapter implementations.
        return ComponentLoader.LoadComponents<IHydroAdapter>(LantariaEnvironment.DLL_FILTER_TO_HYDRO_ADAPTER, SearchOption.AllDirectories);
    }
}

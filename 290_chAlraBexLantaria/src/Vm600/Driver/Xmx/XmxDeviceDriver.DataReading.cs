/*
 * Reads stored measurement data from the XMX device for a time range and collects it in the shared
 * _dataItems list. The requested entities are grouped by their principal-mode data class, and the
 * matching reader is looked up for each group. The reader reports which timestamps are available
 * for the group's channels. Each availability is adapted to the driver's data rate and conversion
 * offset, and the reader then fetches the items. Orbits and full spectra always request their X
 * and Y channels together with the same timestamps. Every write to the list happens under a lock
 * on the list, and the caller gets an array copy of it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Auxiliary;
using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common;
using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common.Readers;
using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.CommunicationLayer.DataConversion;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.SerializationForDevice;
using ch.AlraBex.Lantaria.Vm600.Xmx.Data;
using ch.AlraBex.Lantaria.Xmc.Xnp.V2;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx;

public sealed partial class XmxDeviceDriver : DeviceDriver, IWaveformProvider
{
    #region // Reader

    /// <summary>
    /// Builds the result from scratch on each call. Groups with no matching reader are logged and
    /// skipped, and ProcessData adds nothing. An unknown data class throws NotSupportedException,
    /// which is not caught here and ends the whole read; items gathered for earlier groups stay in
    /// _dataItems.
    /// </summary>
    protected ILantariaDataItem[] ReadData(DateTime from, DateTime to, IEnumerable<IDataEntity> availableEntities)
    {
        // Clears the previous call's results so they are not returned again; this uses the same
        // lock as every write to the list.
        lock (_dataItems) { _dataItems.Clear(); }
        // OfType drops any entity that is not an XmxDataEntity without reporting it.
        foreach (IGrouping<Xmc16DataClassId, XmxDataEntity> groupByDataClassId in availableEntities.OfType<XmxDataEntity>().GroupBy(e => e.GetPrincipalModeDataClassId()))
        {
            try
            {
                // If several readers share a data class, only the first one is used.
                DataReader? reader = _readers.OfType<DataReader>().FirstOrDefault(r => r.DataClassId == groupByDataClassId.Key);
                if (reader == null)
                {
                    _logger.Error("Could not find reader for {dataClassId} data class.", groupByDataClassId.Key);
                    continue;
                }

                switch (groupByDataClassId.Key)
                {
                    case Xmc16DataClassId.Spectrum:
                    {
                        // The cast throws InvalidCastException if the group holds another entity
                        // type, and that exception is not caught by the XnpException handler.
                        IEnumerable<byte> channelIds = groupByDataClassId.Select(e => XmxDeviceReference.ExtractChannelId(((XmxSpectrumDataEntity)e).GetReferenceOnDevice()));
                        foreach (Tuple<DataAvailability, IEnumerable<IDataEntity>> availability in reader.GetDataAvailability(from, to, channelIds))
                        {
                            // Availabilities that cannot be mapped onto the data rate are skipped,
                            // so they add no items.
                            if (!TryAdaptDataAvailabilityToDataRate(availability.Item1, _conversionOffset, _dataRate, out DataAvailability modifiedAvailability))
                            {
                                continue;
                            }

                            // GetData yields pairs of timestamp and item, and only the item is
                            // kept.
                            XmxDataItem[] dataItems = reader.GetData(true, _conversionOffset, false, [modifiedAvailability])
                                .Select(t => t.Item2)
                                .ToArray();
                            lock (_dataItems)
                            {
                                _dataItems.AddRange(dataItems);
                            }
                        }
                    }
                        break;
                    case Xmc16DataClassId.Waveform:
                    {
                        IEnumerable<byte> channelIds = groupByDataClassId.Select(e => XmxDeviceReference.ExtractChannelId(((XmxWaveformDataEntity)e).GetReferenceOnDevice()));
                        IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> availabilities = reader.GetDataAvailability(from, to, channelIds);
                        // Inside the switch, continue moves on to the next data-class group, not
                        // just past this case.
                        if (!availabilities.Any())
                        {
                            continue;
                        }

                        foreach (Tuple<DataAvailability, IEnumerable<IDataEntity>> availability in availabilities)
                        {
                            if (!TryAdaptDataAvailabilityToDataRate(availability.Item1, _conversionOffset, _dataRate, out DataAvailability modifiedAvailability))
                            {
                                continue;
                            }

                            XmxDataItem[] dataItems = reader.GetData(true, _conversionOffset, false, [modifiedAvailability])
                                .Select(t => t.Item2)
                                .ToArray();
                            lock (_dataItems)
                            {
                                _dataItems.AddRange(dataItems);
                            }
                        }
                    }
                        break;
                    case Xmc16DataClassId.OrbitWaveform:
                    {
                        // An orbit wave form is stored as x wave and y wave. Every x wave of an orbit must have its y wave as well, and vice versa.
                        IEnumerable<byte> waveFormsXOfOrbits = groupByDataClassId.Select(e => XmxDeviceReference.ExtractChannelId(((XmxOrbitDataEntity)e).XWaveform.GetReferenceOnDevice()));
                        IEnumerable<byte> waveFormsYOfOrbits = groupByDataClassId.Select(e => XmxDeviceReference.ExtractChannelId(((XmxOrbitDataEntity)e).YWaveform.GetReferenceOnDevice()));
                        // Union removes duplicate channel ids, so a channel shared by several
                        // orbits is queried only once.
                        IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> availabilities = reader.GetDataAvailability(from, to, waveFormsXOfOrbits.Union(waveFormsYOfOrbits));
                        if (!availabilities.Any())
                        {
                            continue;
                        }

                        foreach (Tuple<DataAvailability, IEnumerable<IDataEntity>> availability in availabilities)
                        {
                            if (!TryAdaptDataAvailabilityToDataRate(availability.Item1, _conversionOffset, _dataRate, out DataAvailability modifiedAvailability))
                            {
                                continue;
                            }

                            // Single requires exactly one orbit entity per availability; zero or
                            // several throws InvalidOperationException, which is not caught here.
                            XmxOrbitDataEntity dataEntity = (XmxOrbitDataEntity)availability.Item2.Single();
                            IEnumerable<DateTime> waveformTimestamps = modifiedAvailability.Timestamps;
                            // Exactly one WaveformDataReader must be registered. Both requests use
                            // the same adapted timestamps, so the X and Y samples of an orbit are
                            // fetched for the same instants.
                            WaveformDataReader xmcDataReader = _readers.OfType<WaveformDataReader>().Single();
                            XmxDataItem[] dataItems = reader.GetData(true, _conversionOffset, false, [
                                    new DataAvailability(waveformTimestamps, xmcDataReader.GetChannelId(dataEntity.XWaveform)),
                                    new DataAvailability(waveformTimestamps, xmcDataReader.GetChannelId(dataEntity.YWaveform))
                                ])
                                .Select(t => t.Item2)
                                .ToArray();
                            lock (_dataItems)
                            {
                                _dataItems.AddRange(dataItems);
                            }
                        }
                    }
                        break;
                    case Xmc16DataClassId.FullSpectrum:
                    {
                        // A two channel spectrum is stored as x spectrum and y spectrum. Every x spectrum of a two channel spectrum must have its y spectrum as well, and vice versa.
                        IEnumerable<byte> xSpectraOfFullSpectra = groupByDataClassId.Select(e => XmxDeviceReference.ExtractChannelId(((XmxFullSpectrumDataEntity)e).XSpectrum.GetReferenceOnDevice()));
                        IEnumerable<byte> ySpectraOfFullSpectra = groupByDataClassId.Select(e => XmxDeviceReference.ExtractChannelId(((XmxFullSpectrumDataEntity)e).YSpectrum.GetReferenceOnDevice()));
                        IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> availabilities = reader.GetDataAvailability(from, to, xSpectraOfFullSpectra.Union(ySpectraOfFullSpectra));
                        if (!availabilities.Any())
                        {
                            continue;
                        }

                        foreach (Tuple<DataAvailability, IEnumerable<IDataEntity>> availability in availabilities)
                        {
                            if (!TryAdaptDataAvailabilityToDataRate(availability.Item1, _conversionOffset, _dataRate, out DataAvailability afterTimeAdaption))
                            {
                                continue;
                            }

                            // As with orbits, each availability must name exactly one
                            // full-spectrum entity. The single XmxSpectrumDataReader then resolves
                            // the X and Y channel ids for the paired request.
                            XmxFullSpectrumDataEntity xmxSpectrum = (XmxFullSpectrumDataEntity)availability.Item2.Single();
                            IEnumerable<DateTime> measurementTimestamps = afterTimeAdaption.Timestamps;
                            XmxSpectrumDataReader spectrumDataReader = _readers.OfType<XmxSpectrumDataReader>().Single();
                            XmxDataItem[] dataItems = reader.GetData(true, _conversionOffset, false, [
                                    new DataAvailability(measurementTimestamps, spectrumDataReader.GetChannelId(xmxSpectrum.XSpectrum)),
                                    new DataAvailability(measurementTimestamps, spectrumDataReader.GetChannelId(xmxSpectrum.YSpectrum))
                                ])
                                .Select(t => t.Item2)
                                .ToArray();
                            lock (_dataItems)
                            {
                                _dataItems.AddRange(dataItems);
                            }
                        }
                    }
                        break;
                    case Xmc16DataClassId.Status:
                    case Xmc16DataClassId.Extract:
                    case Xmc16DataClassId.DynamicPeakToPeak:
                    {
                        // Status, extract and peak-to-peak data are requested without a channel.
                        // The reader must return at most one availability, because Single throws
                        // if there are more.
                        IEnumerable<Tuple<DataAvailability, IEnumerable<IDataEntity>>> availabilities = reader.GetDataAvailability(from, to, Xmc16ChannelIdFactory.NoChannel);
                        if (!availabilities.Any() || !TryAdaptDataAvailabilityToDataRate(availabilities.Single().Item1, _conversionOffset, _dataRate, out DataAvailability modifiedAvailability))
                        {
                            continue;
                        }

                        IEnumerable<Tuple<DateTime, XmxDataItem>> rawValues = reader.GetData(true, _conversionOffset, false, [modifiedAvailability]);
                        // The raw values are kept only if their entity identifier matches one of
                        // the requested entities. The check runs against all requested entities,
                        // not just this group, and every entity is scanned for each value.
                        XmxDataItem[] dataItems = rawValues.Where(p => availableEntities.Any(e => Equals(e.Identifier, p.Item2.EntityIdentifier)))
                            .Select(t => t.Item2)
                            .ToArray();
                        lock (_dataItems)
                        {
                            _dataItems.AddRange(dataItems);
                        }
                    }
                        break;
                    // Process data is read nowhere in this method, so this class contributes no
                    // items.
                    case Xmc16DataClassId.ProcessData:
                        break;
                    default:
                        throw new NotSupportedException($"Reading for data class {groupByDataClassId.Key} is not supported.");
                }
            }
            catch (XnpException e)
            {
                // The exception is logged and the next group is read. Items this group added
                // before the failure stay in the result.
                _logger.Error(e);
            }
        }

        // Returns a copy, so later clears of _dataItems do not change the caller's array.
        return _dataItems.ToArray();
    }

    #endregion
}

/*
 * Turns raw XNP section data sent by a device into spectrum data items. The constructor indexes
 * the given entities by their first on-device reference, each paired with an amplitude offset.
 * Initialize must then succeed once: it resolves the magnitude and phase arrays and the scalar
 * value elements from the packet description into _configurationMapping and keeps the timestamp
 * setter. CreateItem and GetItemTimestamp throw until that has happened. CreateItem reads a
 * reference value to pick the entity, copies the magnitude and phase float arrays into polar
 * values, reads the scalar settings through the mapping and builds the item with a server-side
 * timestamp.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Data.Mpc4g2;
using ch.AlraBex.Lantaria.Extension;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using System.Runtime.CompilerServices;

namespace ch.AlraBex.Lantaria.Vm600.Driver
{
    /// <summary>
    /// Parser, base.Initialize and CheckDataConfigId are inherited from the base class; subclasses
    /// can add mapping entries and override full-spectrum detection.
    /// </summary>
    internal class Mpc4g2SpectrumDataDriver : Mpc4g2.Mpc4g2ConfigIdValidator, IXnpDynamicDataParser
    {
        /// <summary>
        /// Keys into _configurationMapping used by CreateItem; a key missing from the mapping makes
        /// the lookup throw KeyNotFoundException.
        /// </summary>
        private const string MAGNITUDE = "Magnitude";
        private const string PHASE = "Phase";
        private const string REFERENCE = "Reference";
        private const string TIMESTAMP_S = "TimestampS";
        private const string TIMESTAMP_NS = "TimestampNs";
        private const string START_SAMPLING_FREQUENCY = "StartSamplingFrequency";
        private const string END_SAMPLING_FREQUENCY = "EndSamplingFrequency";
        private const string START_SPEED = "StartSpeed";
        private const string END_SPEED = "EndSpeed";
        private const string POINTS_PER_REV = "PointsPerRev";
        private const string START_DC = "StartDc";
        private const string END_DC = "EndDc";
        private const string START_CMV = "StartCmv";
        private const string END_CMV = "EndCmv";
        private const string START_DELTA_TIME = "StartDeltaTime";
        private const string END_DELTA_TIME = "EndDeltaTime";
        private const string FFT_SIZE = "FftSize";
        private const string FLAGS = "Flags";

        private static readonly Logger _logger = LoggerProvider.GetLogger(StringTable.Get(65240));

        /// <summary>
        /// Keyed by the entity's first device reference; the float is added to every amplitude of
        /// that entity's spectra.
        /// </summary>
        public Dictionary<uint, (IDynamicDataEntity, float factor)> EntityReferences { get; } = new Dictionary<uint, (IDynamicDataEntity, float factor)>();

        /// <summary>
        /// Set only as the last step of a successful Initialize, so a failed Initialize leaves the
        /// driver unusable.
        /// </summary>
        private bool _initialized;
        private readonly IDevice _device;
        private ArrayElement _magnitudeElement;
        private ArrayElement _phaseElement;
        /// <summary>
        /// Null until Initialize runs, so adding or reading entries before then fails.
        /// </summary>
        private Dictionary<string, ValueElement> _configurationMapping;
        private XnpDataTimestampSetter _dataTimestampSetter;

        public Mpc4g2SpectrumDataDriver(IDevice device, IEnumerable<IMpc4g2SpectrumDataEntity> entities, int configId) : base(configId)
        {
            _device = device;
            foreach (var entity in entities)
            {
                // Dictionary.Add throws ArgumentException if two entities share the same first
                // reference.
                EntityReferences.Add(Mpc4g2DeviceReference.GetReferenceOnDevice(entity)[0], (entity, GetAmplitudeConversionOffset(entity))); // The reference means the mapping to the entity and the amplitude conversion offset for this entity.
            }
        }

        public virtual void Initialize(string packetDescription, XnpDataTimestampSetter dataTimestampSetter)
        {
            // Runs first so that Parser is ready for the element lookups below.
            base.Initialize(packetDescription);
            try
            {
                // Each array element names its own offset and size value elements, which are then
                // stored in the mapping under those names.
                _magnitudeElement = Parser.GetDataBlockArrayElement(StringTable.Get(54801));
                _phaseElement = Parser.GetDataBlockArrayElement(StringTable.Get(54894));
                _dataTimestampSetter = dataTimestampSetter;
                // The collection initializer calls Add, so a repeated name throws and is turned
                // into the FormatException below.
                _configurationMapping = new Dictionary<string, ValueElement>
                {
                    {_magnitudeElement.OffsetRef, Parser.GetDataBlockValueElement(_magnitudeElement.OffsetRef)},
                    {_magnitudeElement.SizeRef, Parser.GetDataBlockValueElement(_magnitudeElement.SizeRef)},
                    {
                        _phaseElement.OffsetRef,
                        Parser.GetDataBlockValueElement(_phaseElement.OffsetRef)
                    },
                    {_phaseElement.SizeRef, Parser.GetDataBlockValueElement(_phaseElement.SizeRef)},
                    {
                        StringTable.Get(54900),
                        Parser.GetDataBlockValueElement(StringTable.Get(54900))
                    },
                    {
                        StringTable.Get(54910),
                        Parser.GetDataBlockValueElement(StringTable.Get(54910))
                    },
                    {
                        StringTable.Get(54849),
                        Parser.GetDataBlockValueElement(StringTable.Get(54849))
                    },
                    {
                        StringTable.Get(54869),
                        Parser.GetDataBlockValueElement(StringTable.Get(54869))
                    },
                    {
                        StringTable.Get(55022),
                        Parser.GetDataBlockValueElement(StringTable.Get(55022))
                    },
                    {
                        StringTable.Get(54996),
                        Parser.GetDataBlockValueElement(StringTable.Get(54996))
                    },
                    {
                        StringTable.Get(55272),
                        Parser.GetDataBlockValueElement(StringTable.Get(55272))
                    },
                    {
                        StringTable.Get(56671),
                        Parser.GetDataBlockValueElement(StringTable.Get(56671))
                    },
                    {
                        StringTable.Get(56869),
                        Parser.GetDataBlockValueElement(StringTable.Get(56869))
                    },
                    {
                        StringTable.Get(56885),
                        Parser.GetDataBlockValueElement(StringTable.Get(56885))
                    },
                    {
                        StringTable.Get(56832),
                        Parser.GetDataBlockValueElement(StringTable.Get(56832))
                    },
                    {
                        StringTable.Get(56908),
                        Parser.GetDataBlockValueElement(StringTable.Get(56908))
                    },
                    {
                        StringTable.Get(57002),
                        Parser.GetDataBlockValueElement(StringTable.Get(57002))
                    },
                    {
                        StringTable.Get(56135),
                        Parser.GetDataBlockValueElement(StringTable.Get(56135))
                    },
                    {
                        StringTable.Get(56150),
                        Parser.GetDataBlockValueElement(StringTable.Get(56150))
                    },
                    {
                        StringTable.Get(56249),
                        Parser.GetDataBlockValueElement(StringTable.Get(56249))
                    },
                };
            }
            catch (Exception ex)
            {
                // Exceptions the helper marks as unwrappable propagate unchanged; every other one
                // becomes a FormatException with the original as inner exception.
                if (ExceptionHelper.IsUnwrappable(ex))
                {
                    throw;
                }
                throw new FormatException(StringTable.Get(56217), ex);
            }
            _initialized = true;
        }

        /// <summary>
        /// Unlike CreateItem, this does not check the data config id.
        /// </summary>
        public XnpDateTime GetItemTimestamp(XnpSectionCollection sectionCollection)
        {
            CheckInitialization();
            return GetTimestamp(sectionCollection);
        }

        public ILantariaDynamicDataItem CreateItem(XnpSectionCollection sectionCollection, TimeSpan deviceToServerConversionOffset)
        {
            CheckInitialization();
            // The config id is checked before any section data is read.
            CheckDataConfigId(sectionCollection);
            var reference = _configurationMapping[REFERENCE]; // Gets the reference of the entity
            // The reference is read as a 32-bit unsigned integer at the element's offset in its
            // section.
            var referenceValue = BitConverter.ToUInt32(sectionCollection[reference.Section].Data, reference.DataSizeOffset);
            // A reference that no entity was registered with is rejected with ArgumentException.
            if (!EntityReferences.ContainsKey(referenceValue))
            {
                throw new System.ArgumentException($"No device reference found that matches the corresponding entity reference in the xnp value {REFERENCE}.", nameof(sectionCollection));
            }

            (var entity, var amplitudeConversionOffset) = EntityReferences[referenceValue];
            // The count comes from the phase array's size only; the magnitude array is read with
            // the same count.
            var nValuesElement = _configurationMapping[_phaseElement.SizeRef];
            var nValues = BitConverter.ToUInt32(sectionCollection[nValuesElement.Section].Data, nValuesElement.DataSizeOffset); // Number of values
            var phaseOffsetElement = _configurationMapping[_phaseElement.OffsetRef];
            var phaseOffsetValue = BitConverter.ToUInt32(sectionCollection[phaseOffsetElement.Section].Data, phaseOffsetElement.DataSizeOffset); // Offset of phase
            var magnitudeOffsetElement = _configurationMapping[_magnitudeElement.OffsetRef];
            var magnitudeOffsetValue = BitConverter.ToUInt32(sectionCollection[magnitudeOffsetElement.Section].Data, magnitudeOffsetElement.DataSizeOffset); // Offset of magnitude

            // The offsets count floats, so they are scaled to byte indexes; for example float
            // offset 10 becomes byte 40.
            phaseOffsetValue *= 4; // Change from 4 bytes to 1 byte, float = 4 bytes;
            magnitudeOffsetValue *= 4;

            var polarValues = new LantariaPolarValue[nValues];

            // With zero values the result is an empty array and no section data is touched.
            if (nValues > 0)
            {
                // Both arrays are read from the section of the magnitude offset element.
                var xx = sectionCollection[magnitudeOffsetElement.Section].Data;
                // The phase array must end exactly at the end of the data: with 100 bytes, phase
                // at byte 60 and 10 values, 100 - 60 equals 10 * 4 and the check passes. The long
                // cast keeps the product from overflowing uint.
                if (xx.Length - phaseOffsetValue != ((long)nValues * 4))
                {
                    throw new ArgumentException($"Not enough data stored in the spectrum items. Effective: {xx.Length - phaseOffsetValue}, Expected size: {(long)nValues * 4}.", nameof(sectionCollection));
                }
                // The magnitude array only has to fit: at byte 20 with 10 values it ends at byte
                // 60, within 100 bytes.
                if (magnitudeOffsetValue + ((long)nValues * 4) > xx.Length)
                {
                    throw new ArgumentException($"Not enough data stored in the spectrum items. Effective: {xx.Length - magnitudeOffsetValue}, Expected size: {(long)nValues * 4}.", nameof(sectionCollection));
                }

                // The array is pinned so the float pointers stay valid while the loop reads it in
                // machine byte order.
                unsafe
                {
                    fixed (byte* ptrAmplitude = &xx[magnitudeOffsetValue])
                    {
                        fixed (byte* ptrPhase = &xx[phaseOffsetValue])
                        {
                            var ampPtr = (float*)ptrAmplitude;
                            var phasePtr = (float*)ptrPhase;
                            // Each pass reads one magnitude and one phase float and advances both
                            // pointers by 4 bytes.
                            for (var i = 0; i < nValues; i++)
                            {
                                polarValues[i].Amplitude = *ampPtr + amplitudeConversionOffset; // The amplitude here is the amplitude without the conversion offset.
                                polarValues[i].Phase = *phasePtr;
                                ampPtr++;
                                phasePtr++;
                            }
                        }
                    }
                }
            }

            // Start and end speed are read as floats; the warnings below leave the value -1
            // unlogged.
            var start = _configurationMapping[nameof(Mpc4g2SpectrumDataItem.StartSpeed)].GetValue(sectionCollection, BitConverter.ToSingle);
            var end = _configurationMapping[nameof(Mpc4g2SpectrumDataItem.EndSpeed)].GetValue(sectionCollection, BitConverter.ToSingle);
            // True only when the entity has a speed reference and both speeds are zero or more.
            var unsupportedSamplingFrequencyConfiguration = (entity.SpeedReference != null && start >= 0 && end >= 0);

            var fftSize = _configurationMapping[FFT_SIZE].GetValue(sectionCollection, BitConverter.ToUInt32);
            var isFullSpectrum = GetIsFullSpectrum(sectionCollection);
            // The start sampling frequency is read as Int32 while the end is read as Single; both
            // feed GetSamplingSettings, and f0Hz is also passed to the item on its own.
            var f0Hz = _configurationMapping[START_SAMPLING_FREQUENCY].GetValue(sectionCollection, BitConverter.ToInt32);
            var endSamplingFrequency = _configurationMapping[nameof(Mpc4g2SpectrumDataItem.EndSamplingFrequency)].GetValue(sectionCollection, BitConverter.ToSingle);
            var startDc = _configurationMapping[START_DC].GetValue(sectionCollection, BitConverter.ToSingle);
            var endDc = _configurationMapping[END_DC].GetValue(sectionCollection, BitConverter.ToSingle);
            var startCmv = _configurationMapping[START_CMV].GetValue(sectionCollection, BitConverter.ToSingle);
            var endCmv = _configurationMapping[END_CMV].GetValue(sectionCollection, BitConverter.ToSingle);
            var pointsPerRev = _configurationMapping[POINTS_PER_REV].GetValue(sectionCollection, BitConverter.ToSingle);
            // Delta times go through ConvertDeltaTime, which limits them to the TimeSpan range.
            var startDeltaTime = _configurationMapping[START_DELTA_TIME].GetValue(sectionCollection, ConvertDeltaTime);
            var endDeltaTime = _configurationMapping[END_DELTA_TIME].GetValue(sectionCollection, ConvertDeltaTime);
            // The raw 32-bit value is cast straight to the flags enum, so unknown bits are kept.
            var dataFlags = _configurationMapping[nameof(Mpc4g2SpectrumDataItem.Flags)].GetValue(sectionCollection, (b, i) => (Mpc4g2DataFlags)BitConverter.ToUInt32(b, i));

            // A negative start speed other than exactly -1 only produces a warning; start is
            // passed on as read.
            if (!start.Equals(-1f) && start < 0) _logger.Warning($"{_device.Name} received invalid sampling frequency. Start offset corrected to 0 [StartSpeed: {start} Rpm, Data Flags: {dataFlags:X}].");
            if (!end.Equals(-1f) && end < 0) _logger.Warning($"{_device.Name} received invalid sampling frequency. End offset corrected to 0 [EndSpeed: {end} Rpm, Data Flags: {dataFlags:X}].");

            // The device time is converted to server time by the timestamp setter using the given
            // offset.
            var timeStamp = GetTimestamp(sectionCollection);
            var timestamp = _dataTimestampSetter.GetTimestamp(timeStamp.Time, deviceToServerConversionOffset);
            _logger.Trace($"{_device.Name} received data at {timeStamp.Time}, calculated server timestamp {timestamp}.");
            // The cast holds because the constructor only accepts IMpc4g2SpectrumDataEntity
            // instances; fftSize is cast from uint to int.
            return new Mpc4g2SpectrumDataItem((IMpc4g2SpectrumDataEntity)entity, timestamp, polarValues, (int)fftSize, Mpc4g2SamplingSettings.GetSamplingSettings(f0Hz, endSamplingFrequency), unsupportedSamplingFrequencyConfiguration, start, end, startDeltaTime, endDeltaTime, endSamplingFrequency, startDc, endDc, startCmv, endCmv, pointsPerRev, dataFlags, f0Hz, isFullSpectrum);
        }

        /// <summary>
        /// For subclasses; must run after Initialize has created the mapping, and a name already
        /// present throws ArgumentException.
        /// </summary>
        protected void AddConfigurationMappingElement(string key, ValueElement valueElement)
        {
            _configurationMapping.Add(key, valueElement);
        }

        /// <summary>
        /// Reads a float number of seconds and converts it to a TimeSpan.
        /// </summary>
        private TimeSpan ConvertDeltaTime(byte[] array, int index)
        {
            var delta = BitConverter.ToSingle(array, index);
            // Values beyond the TimeSpan range are clamped with an error log; for example 1e12
            // seconds exceeds the roughly 9.2e11 seconds of TimeSpan.MaxValue and yields
            // TimeSpan.MaxValue.
            if (delta > TimeSpan.MaxValue.TotalSeconds)
            {
                _logger.Error("{0} sent a DeltaTime far outside of the handled range, set to TimeSpan.MaxValue instead of {1} seconds.", _device.Name, delta);
                return TimeSpan.MaxValue;
            }
            else if (delta < TimeSpan.MinValue.TotalSeconds)
            {
                _logger.Error("{0} sent a DeltaTime far outside of the handled range, set to TimeSpan.MinValue instead of {1} seconds.", _device.Name, delta);
                return TimeSpan.MinValue;
            }
            return TimeSpanExtension.FromSecondsWithMaximumPrecision(delta);
        }

        /// <summary>
        /// Throws KeyNotFoundException for names that are not in the mapping.
        /// </summary>
        protected ValueElement GetConfigurationMappingElement(string key)
        {
            return _configurationMapping[key];
        }

        /// <summary>
        /// Throws ApplicationException until Initialize has completed without error.
        /// </summary>
        private void CheckInitialization()
        {
            if (!_initialized)
            {
                throw new ApplicationException(StringTable.Get(65100));
            }
        }

        /// <summary>
        /// The base driver always reports a partial spectrum; subclasses override this to read the
        /// answer from the section data.
        /// </summary>
        protected virtual bool GetIsFullSpectrum(XnpSectionCollection sectionCollection)
        {
            return false;
        }

        /// <summary>
        /// Seconds and nanoseconds are read as two 32-bit unsigned integers from their mapped
        /// elements and combined into one XnpDateTime.
        /// </summary>
        private XnpDateTime GetTimestamp(XnpSectionCollection sectionCollection)
        {
            var timestampSElement = _configurationMapping[StringTable.Get(65182)];
            var timestampSValue = BitConverter.ToUInt32(sectionCollection[timestampSElement.Section].Data, timestampSElement.DataSizeOffset);
            var timestampNsElement = _configurationMapping[StringTable.Get(65236)];
            var timestampNsValue = BitConverter.ToUInt32(sectionCollection[timestampNsElement.Section].Data, timestampNsElement.DataSizeOffset);
            return new XnpDateTime(timestampSValue, timestampNsValue);
        }
    }
}

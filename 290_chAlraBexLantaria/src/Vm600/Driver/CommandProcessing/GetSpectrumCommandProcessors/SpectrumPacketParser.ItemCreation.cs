using System;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Extension;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Data;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Vm600.Driver.CommandProcessing.GetSpectrumCommandProcessors
{
    internal partial class SpectrumPacketParser
    {
        public XmxSpectrumDataItem CreateItem(XnpSectionCollection sectionCollection, TimeSpan deviceToServerConversionOffset)
        {
            CheckDataConfigId(sectionCollection);

            uint reference = ReadUInt32(sectionCollection, REFERENCE);
            if (!EntityReferences.ContainsKey(reference))
            {
                throw new ArgumentException("The reference of the received spectrum is not one of the device's spectra.", nameof(sectionCollection));
            }
            var (entity, amplitudeConversionOffset) = EntityReferences[reference];

            LantariaPolarValue[] data = ReadPolarValues(sectionCollection, amplitudeConversionOffset);
            float startSamplingFrequency = ReadSingle(sectionCollection, START_SAMPLING_FREQUENCY);
            float endSamplingFrequency = ReadSingle(sectionCollection, END_SAMPLING_FREQUENCY);
            float startSpeed = ReadSingle(sectionCollection, START_SPEED);
            float endSpeed = ReadSingle(sectionCollection, END_SPEED);
            int pointsPerRev = (int)ReadUInt32(sectionCollection, POINTS_PER_REV);
            int fftSize = (int)ReadUInt32(sectionCollection, FFT_SIZE);
            XmxDataFlags flags = (XmxDataFlags)ReadUInt32(sectionCollection, FLAGS);
            bool isMeasurementRotationValid = startSpeed >= 0 && endSpeed >= 0;

            DateTime timestamp = GetTimestamp(sectionCollection);
            DateTime timestampToStore = _dataTimestampSetter.GetTimestamp(timestamp, deviceToServerConversionOffset);
            _logger.Trace($"{Name}: device {_device.Name} spectrum {timestamp:O} stored at {timestampToStore:O}");

            return new XmxSpectrumDataItem(entity, timestampToStore, data, fftSize,
                XmxSamplingSettings.GetSamplingSettings(pointsPerRev, startSamplingFrequency),
                isMeasurementRotationValid, startSpeed, endSpeed,
                ReadDeltaTime(sectionCollection, START_DELTA_TIME), ReadDeltaTime(sectionCollection, END_DELTA_TIME),
                startSamplingFrequency, endSamplingFrequency,
                ReadSingle(sectionCollection, START_DC), ReadSingle(sectionCollection, END_DC),
                ReadSingle(sectionCollection, START_CMV), ReadSingle(sectionCollection, END_CMV),
                flags, pointsPerRev);
        }

        private LantariaPolarValue[] ReadPolarValues(XnpSectionCollection sectionCollection, float amplitudeConversionOffset)
        {
            var sizeElement = _configurationMapping[_magnitudeElement.SizeRef];
            var magnitudeOffsetElement = _configurationMapping[_magnitudeElement.OffsetRef];
            var phaseOffsetElement = _configurationMapping[_phaseElement.OffsetRef];
            uint count = BitConverter.ToUInt32(sectionCollection[sizeElement.Section].Data, sizeElement.DataSizeOffset);
            long magnitudeOffset = (long)BitConverter.ToUInt32(sectionCollection[magnitudeOffsetElement.Section].Data, magnitudeOffsetElement.DataSizeOffset) * 4;
            long phaseOffset = (long)BitConverter.ToUInt32(sectionCollection[phaseOffsetElement.Section].Data, phaseOffsetElement.DataSizeOffset) * 4;
            byte[] magnitudeData = sectionCollection[_magnitudeElement.Section].Data;
            byte[] phaseData = sectionCollection[_phaseElement.Section].Data;
            if (magnitudeOffset + (long)count * 4 > magnitudeData.Length || phaseOffset + (long)count * 4 > phaseData.Length)
            {
                throw new ArgumentException($"Source byte array is too small: expected {(long)count * 4} bytes of magnitudes and phases", nameof(sectionCollection));
            }

            var values = new LantariaPolarValue[count];
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = new LantariaPolarValue(
                    BitConverter.ToSingle(magnitudeData, (int)magnitudeOffset + i * 4) + amplitudeConversionOffset,
                    BitConverter.ToSingle(phaseData, (int)phaseOffset + i * 4));
            }
            return values;
        }

        private uint ReadUInt32(XnpSectionCollection sectionCollection, string name)
        {
            var element = _configurationMapping[name];
            return BitConverter.ToUInt32(sectionCollection[element.Section].Data, element.DataSizeOffset);
        }

        private float ReadSingle(XnpSectionCollection sectionCollection, string name)
        {
            var element = _configurationMapping[name];
            return BitConverter.ToSingle(sectionCollection[element.Section].Data, element.DataSizeOffset);
        }

        private TimeSpan ReadDeltaTime(XnpSectionCollection sectionCollection, string name)
        {
            return ((double)ReadSingle(sectionCollection, name)).FromSecondsWithMaximumPrecision();
        }
    }
}

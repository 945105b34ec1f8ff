/*
 * Provides static helpers shared by MPC4 device serializers, together with constants for
 * configuration file name suffixes and the module element name. The helpers write quantities as
 * attributes after converting them to seconds or nanoseconds. They choose a spectrum side bin
 * count from the owner's sampling mode and window type. They also build a rack readback
 * configuration into a separate string and insert it into the caller's XML.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Persistance.Engine;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Readback;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.SerializationForDevice
{
    /// <summary>
    /// Represents the base class for MPC4 device serialization
    /// </summary>
    public abstract class Mpc4g2DeviceConfigurationBase
    {
        /// <summary>
        /// The readback XML is built as a separate string and then inserted with WriteRaw, so the
        /// outer writer neither escapes nor checks that text.
        /// </summary>
        protected static void WriteCymeDorReadbackConfiguration(XmlWriter writer, Mpc4g2Device device, DateTime activationDateTime, int deviceSerializationVersion)
        {
            var configuration = GetReadbackConfiguration(device, activationDateTime, deviceSerializationVersion);
            writer.WriteRaw(configuration);
        }

        /// <summary>
        /// Side bin counts returned by GetSideBinsNumber: 0 for order tracking with a rectangular
        /// window, and 3 for order tracking with any other window or for fixed frequency sampling.
        /// </summary>
        private const int SIDE_BINS_NUMBER_ORDER_TRACKED_RECTANGULAR = 0;

        private const int SIDE_BINS_NUMBER_ORDER_TRACKED_OTHERS = 3;

        private const int SIDE_BINS_NUMBER_FIXED_FREQUENCY = 3;

        protected static int GetSideBinsNumber(IDataEntity dataEntity)
        {
            // The entity's parent must own the sampling and window settings; any other parent
            // throws InvalidOperationException.
            if (dataEntity.Parent is not IMpc4g2SpectrumDataEntityOwner spectrumDataEntityOwner)
            {
                throw new InvalidOperationException(
                    $"{nameof(dataEntity.Parent)} is not a {nameof(IMpc4g2SpectrumDataEntityOwner)}. " +
                    $"Cannot get {nameof(spectrumDataEntityOwner.WindowType)}");
            }

            var samplingMode = spectrumDataEntityOwner.Sampling.Mode;
            // For example, OrderTracked with Rectangular gives 0 and OrderTracked with another
            // window gives 3. FixedFrequency gives 3 whatever the window. Any other mode throws
            // ArgumentOutOfRangeException carrying that mode.
            return spectrumDataEntityOwner.Sampling.Mode switch
            {
                Common.Configuration.SamplingMode.FixedFrequency => SIDE_BINS_NUMBER_FIXED_FREQUENCY,
                Common.Configuration.SamplingMode.OrderTracked => spectrumDataEntityOwner.WindowType == Mpc4g2WindowType.Rectangular
                    ? SIDE_BINS_NUMBER_ORDER_TRACKED_RECTANGULAR
                    : SIDE_BINS_NUMBER_ORDER_TRACKED_OTHERS,
                _ => throw new ArgumentOutOfRangeException(nameof(dataEntity), samplingMode, null)
            };
        }

        public const string CONFIGURATION_FILE_NAME_SUFFIX_DEVICE = "Device";

        public const string CONFIGURATION_FILE_NAME_SUFFIX_CYMEDOR = "CymeDor";

        public const string CONFIGURATION_FILE_NAME_SUFFIX_DEVICE_MONITORING = "DeviceMonitoring";

        public const string CONFIGURATION_FILE_NAME_SUFFIX_CYMEDOR_MONITORING = "CymeDorMonitoring";

        public const string MPC4_MODULE_ELEMENT_NAME = "MPC4Module";

        protected static void WriteObservationPeriod(XmlWriter writer, Mpc4g2AirGapProcessingBlockProtectionSection protectionSection)
        {
            // The period is converted to seconds before it is written, so the attribute value is
            // in seconds whatever unit was configured.
            float observationPeriod = protectionSection.ObservationPeriod.ConvertTo(SystemUnitsProvider.Units.Second).Value;
            writer.WriteAttributeString("ObservationPeriod", observationPeriod);
        }

        protected static void WriteDebounceTimeAttributeIfRequired(XmlWriter writer, IVm600DebounceFilterTachoInputChannel inputChannel)
        {
            // When the filter is disabled, no DebounceTime attribute is written at all.
            if (inputChannel.IsDebounceFilterEnabled)
            {
                // Converted to nanoseconds, so a configured 2 microseconds is written as 2000.
                float debounceFilterTimeInNanoseconds = inputChannel.DebounceTime.ConvertTo(SystemUnitsProvider.Units.Nanosecond).Value;
                writer.WriteAttributeString("DebounceTime", debounceFilterTimeInNanoseconds);
            }
        }

        private static string GetReadbackConfiguration(Mpc4g2Device device, DateTime activationDateTime, int deviceSerializationVersion)
        {
            // Without the declaration, the fragment can sit inside the outer document when it is
            // inserted raw.
            XmlWriterSettings writerSettings = new()
            {
                OmitXmlDeclaration = true
            };

            var builder = new StringBuilder();

            // Disposing the writer flushes its output into the builder, which must happen before
            // ToString reads it.
            using (XmlWriter writer = XmlWriter.Create(builder, writerSettings))
            {
                // Only active rack cards of type Vm600ConnectableCard contribute serial numbers;
                // OfType drops the other card types.
                var readback = new Vm600DeviceReadbackConfiguration(device.Rack, device, device.SlotNumber, device.Rack.Cards.ActiveElements.OfType<Vm600ConnectableCard>().Select(c => c.SerialNumber), activationDateTime, deviceSerializationVersion);
                // Saving with XNamespace.None writes the readback elements without a namespace.
                ConfigurationPersistanceManager.Instance.Save(writer, readback, System.Xml.Linq.XNamespace.None);
            }

            return builder.ToString();
        }
    }
}

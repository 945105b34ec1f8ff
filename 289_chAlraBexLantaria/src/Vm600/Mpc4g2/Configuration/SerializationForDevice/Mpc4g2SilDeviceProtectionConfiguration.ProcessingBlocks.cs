/*
 * Turns each kind of SIL protection processing block into its device XML element through an
 * XmlWriter, with one WriteForDevice overload per block type picked by overload resolution on the
 * argument's static type. The dynamic blocks (bearing absolute vibration, combustion, magnetic
 * flux, dynamic custom) write channel ids, window type, line count and an optional speed
 * reference. They then write sampling-mode-dependent filter data and static-domain data entities
 * grouped by domain, in an order that differs per block type. Most other blocks go through
 * WriteProcessing, which writes channel ids and every static-domain entity sorted by output
 * number. The pendulum blocks open their own element and let a shared base-type overload fill it
 * in.
 */
namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.SerializationForDevice
{
    using System.Linq;
    using System.Xml;
    using Lantaria.Common.Configuration;
    using Lantaria.Common.Configuration.DataEntities;
    using Lantaria.Configuration.Mpc4g2;
    using Lantaria.Vm600.Mpc4g2.Configuration.MagneticFlux;
    using Lantaria.Vm600.Mpc4g2.Configuration.RotorExpansionPendulum;

    public partial class Mpc4g2SilDeviceProtectionConfiguration : Mpc4g2SilDeviceConfigurationBase
    {
        /// <summary>
        /// Emits a TacLivvicDynamicsProcessingBlock element. In order-tracked mode, the bandstop
        /// filter values are first written as an XML comment that sits just before the element
        /// rather than inside it.
        /// </summary>
        private static void WriteForDevice(Mpc4g2SilBearingAbsoluteVibrationProcessingBlock processingBlock, XmlWriter writer)
        {
            // This must run before WriteStartElement: once the element is open, a comment counts
            // as content, and XmlWriter rejects any attribute written after content.
            if (processingBlock.Protection.Sampling.Mode == SamplingMode.OrderTracked)
            {
                WriteValuesInComment(GetOrderTrackingAttributePhysicalValues(processingBlock.Protection)
                    .Select(v => GetValueText(v.Item1, v.Item2)).ToArray(), writer, "Bandstop filter parameter");
            }

            writer.WriteStartElement("TacLivvicDynamicsProcessingBlock");

            writer.WriteAttributeString("InputChannel", Mpc4g2DeviceReference.GetInputChannelIdDeviceValue(processingBlock.InputChannel));

            writer.WriteAttributeString("RMSWindowType", Mpc4g2DeviceReference.GetWindowTypeDeviceValue(processingBlock.Protection.WindowType));

            writer.WriteAttributeString("RotSpeedRatio", processingBlock.Protection.LineCount);

            var speedReference = processingBlock.Protection.SpeedReference;

            // With no speed reference, both the InputProcessingChannelID attribute and the speed
            // measurement further down are left out entirely.
            if (speedReference != null)
            {
                writer.WriteAttributeString("InputProcessingChannelID", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(speedReference));
            }

            writer.WriteAttributeString("ProcessingChannelID", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(processingBlock));

            // Exactly one of the two sampling-specific writers runs here. Any sampling mode other
            // than FixedFrequency or OrderTracked writes neither, so the element then has no
            // frequency data.
            switch (processingBlock.Protection.Sampling.Mode)
            {
                case SamplingMode.FixedFrequency:
                    WriteForDevice(processingBlock.Protection.FrequencySpanParameters, writer);
                    break;
                case SamplingMode.OrderTracked:
                    WriteOrderTrackingAttributes(processingBlock.Protection, writer);
                    break;
            }

            // The query is deferred, so each Where below enumerates it again and calls
            // GetDataEntities once more. Entities that are not Mpc4g2StaticDomainDataEntity are
            // dropped.
            var dataEntities = processingBlock.Protection.GetDataEntities().OfType<Mpc4g2StaticDomainDataEntity>();

            // An entity with null DomainParameters fails both domain filters through the
            // null-conditional comparison and is never written. The same holds for entities in any
            // domain other than the two filtered here.
            foreach (var item in dataEntities.Where(e => e.DomainParameters?.DataEntityDomain == DataEntityDomain.DivideBySpeed))
            {
                WriteForDevice(item, writer);
            }

            // The speed measurement is placed between the divide-by-speed entities and the overall
            // entities, so those three groups appear in the output in that order.
            if (speedReference != null)
            {
                WriteSpeedMeasurement(speedReference, true, writer);
            }

            foreach (var item in dataEntities.Where(e => e.DomainParameters?.DataEntityDomain == DataEntityDomain.Overall))
            {
                WriteForDevice(item, writer);
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Follows the bearing overload step for step, with two differences. There is no bandstop
        /// comment, and a band-pass filter is always written whatever the sampling mode.
        /// </summary>
        private static void WriteForDevice(Mpc4g2SilCombustionDynamicsProcessingBlock processingBlock, XmlWriter writer)
        {
            writer.WriteStartElement("CombustionProcessingBlock");

            writer.WriteAttributeString("InputChannel", Mpc4g2DeviceReference.GetInputChannelIdDeviceValue(processingBlock.InputChannel));

            writer.WriteAttributeString("RMSWindowType", Mpc4g2DeviceReference.GetWindowTypeDeviceValue(processingBlock.Protection.WindowType));

            writer.WriteAttributeString("RotSpeedRatio", processingBlock.Protection.LineCount);

            var speedReference = processingBlock.Protection.SpeedReference;

            if (speedReference != null)
            {
                writer.WriteAttributeString("InputProcessingChannelID", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(speedReference));
            }

            writer.WriteAttributeString("ProcessingChannelID", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(processingBlock));

            WriteBandPassFilterForDevice(processingBlock.Protection.FrequencySpanParameters, true, writer);

            var dataEntities = processingBlock.Protection.GetDataEntities().OfType<Mpc4g2StaticDomainDataEntity>();

            // As in the bearing overload, divide-by-speed entities come first, then the speed
            // measurement, then overall entities.
            foreach (var item in dataEntities.Where(e => e.DomainParameters?.DataEntityDomain == DataEntityDomain.DivideBySpeed))
            {
                WriteForDevice(item, writer);
            }

            if (speedReference != null)
            {
                WriteSpeedMeasurement(speedReference, true, writer);
            }

            foreach (var item in dataEntities.Where(e => e.DomainParameters?.DataEntityDomain == DataEntityDomain.Overall))
            {
                WriteForDevice(item, writer);
            }

            writer.WriteEndElement();
        }

        private static void WriteForDevice(Mpc4g2SilAirGapProcessingBlock processingBlock, XmlWriter writer)
        {
            WriteProcessing("GenericAirgapProcessingBlock", processingBlock, writer);
        }

        /// <summary>
        /// Differs from the other dynamic blocks in its output order. Order-tracking attributes
        /// come right after the line count, the speed measurement follows its channel id at once,
        /// overall entities precede divide-by-speed ones, and fixed-frequency span data closes the
        /// element.
        /// </summary>
        private static void WriteForDevice(Mpc4g2SilMagneticFluxProcessingBlock processingBlock, XmlWriter writer)
        {
            writer.WriteStartElement("MagneticFluxProcessingBlock");

            writer.WriteAttributeString("InputChannel", Mpc4g2DeviceReference.GetInputChannelIdDeviceValue(processingBlock.InputChannel));
            writer.WriteAttributeString("ProcessingChannelID", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(processingBlock));

            writer.WriteAttributeString("RMSWindowType", Mpc4g2DeviceReference.GetWindowTypeDeviceValue(processingBlock.Protection.WindowType));

            writer.WriteAttributeString("RotSpeedRatio", processingBlock.Protection.LineCount);

            if (processingBlock.Protection.Sampling.Mode == SamplingMode.OrderTracked)
            {
                WriteOrderTrackingAttributes(processingBlock.Protection, writer);
            }

            var speedReference = processingBlock.Protection.SpeedReference;

            // Both speed-related outputs share this single null check, so the channel id attribute
            // and the speed measurement are either both present or both absent.
            if (speedReference != null)
            {
                writer.WriteAttributeString("InputProcessingChannelID", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(speedReference));
                WriteSpeedMeasurement(speedReference, true, writer);
            }

            var dataEntities = processingBlock.Protection.GetDataEntities().OfType<Mpc4g2StaticDomainDataEntity>();

            foreach (var item in dataEntities.Where(e => e.DomainParameters?.DataEntityDomain == DataEntityDomain.Overall))
            {
                WriteForDevice(item, writer);
            }

            foreach (var item in dataEntities.Where(e => e.DomainParameters?.DataEntityDomain == DataEntityDomain.DivideBySpeed))
            {
                WriteForDevice(item, writer);
            }

            // Unlike the bearing overload, the frequency span data is written after the data
            // entities rather than before them.
            if (processingBlock.Protection.Sampling.Mode == SamplingMode.FixedFrequency)
            {
                WriteForDevice(processingBlock.Protection.FrequencySpanParameters, writer);
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Like the bearing overload, this writes the bandstop values as a comment before the
        /// element in order-tracked mode. It is also the only overload here that writes Sum-domain
        /// entities, in the order Sum, Overall, DivideBySpeed.
        /// </summary>
        private static void WriteForDevice(Mpc4g2SilDynamicCustomProcessingBlock processingBlock, XmlWriter writer)
        {
            if (processingBlock.Protection.Sampling.Mode == SamplingMode.OrderTracked)
            {
                WriteValuesInComment(GetOrderTrackingAttributePhysicalValues(processingBlock.Protection)
                    .Select(v => GetValueText(v.Item1, v.Item2)).ToArray(), writer, "Bandstop filter parameter");
            }

            writer.WriteStartElement("DynamicCustomProcessingBlock");

            writer.WriteAttributeString("InputChannel", Mpc4g2DeviceReference.GetInputChannelIdDeviceValue(processingBlock.InputChannel));

            writer.WriteAttributeString("ProcessingChannelID", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(processingBlock));

            writer.WriteAttributeString("RMSWindowType", Mpc4g2DeviceReference.GetWindowTypeDeviceValue(processingBlock.Protection.WindowType));

            writer.WriteAttributeString("RotSpeedRatio", processingBlock.Protection.LineCount);

            var speedReference = processingBlock.Protection.SpeedReference;

            if (speedReference != null)
            {
                writer.WriteAttributeString("InputProcessingChannelID", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(speedReference));
            }

            // Here the order-tracking attributes follow InputProcessingChannelID, whereas the
            // magnetic flux overload writes them before the speed reference.
            if (processingBlock.Protection.Sampling.Mode == SamplingMode.OrderTracked)
            {
                WriteOrderTrackingAttributes(processingBlock.Protection, writer);
            }

            if (speedReference != null)
            {
                WriteSpeedMeasurement(speedReference, true, writer);
            }

            var dataEntities = processingBlock.Protection.GetDataEntities().OfType<Mpc4g2StaticDomainDataEntity>();

            // Each domain filter runs the deferred query again. An entity whose domain is none of
            // Sum, Overall or DivideBySpeed is not written.
            foreach (var item in dataEntities.Where(e => e.DomainParameters?.DataEntityDomain == DataEntityDomain.Sum))
            {
                WriteForDevice(item, writer);
            }

            foreach (var item in dataEntities.Where(e => e.DomainParameters?.DataEntityDomain == DataEntityDomain.Overall))
            {
                WriteForDevice(item, writer);
            }

            foreach (var item in dataEntities.Where(e => e.DomainParameters?.DataEntityDomain == DataEntityDomain.DivideBySpeed))
            {
                WriteForDevice(item, writer);
            }

            if (processingBlock.Protection.Sampling.Mode == SamplingMode.FixedFrequency)
            {
                WriteForDevice(processingBlock.Protection.FrequencySpanParameters, writer);
            }

            writer.WriteEndElement();
        }

        private static void WriteForDevice(Mpc4g2SilPositionProcessingBlock processingBlock, XmlWriter writer)
        {
            WriteProcessing("PassthroughProcessingBlock", processingBlock, writer);
        }

        /// <summary>
        /// Shared writer for blocks without sampling or speed data. It opens the element named by
        /// the caller and writes the two channel ids. It then writes every static-domain entity
        /// regardless of domain, sorted ascending by MeasurementOutputNumber.
        /// </summary>
        private static void WriteProcessing(string processingName, Mpc4g2ProcessingBlock processingBlock, XmlWriter writer)
        {
            writer.WriteStartElement(processingName);

            writer.WriteAttributeString("InputChannel", Mpc4g2DeviceReference.GetInputChannelIdDeviceValue(processingBlock.InputChannel));
            writer.WriteAttributeString("ProcessingChannelID", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(processingBlock));

            // OrderBy is stable, so entities with equal output numbers keep their source order.
            // For example, entities numbered 3, 1, 2 are written as 1, 2, 3.
            foreach (var item in processingBlock.GetDataEntities().OfType<Mpc4g2StaticDomainDataEntity>().OrderBy(e => e.MeasurementOutputNumber))
            {
                WriteForDevice(item, writer);
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// This overload and the eight after it differ only in the element name they pass to
        /// WriteProcessing.
        /// </summary>
        private static void WriteForDevice(Mpc4g2SilQuasiStaticCustomProcessingBlock processingBlock, XmlWriter writer)
        {
            WriteProcessing("GenericQuasiStaticProcessingBlock", processingBlock, writer);
        }

        private static void WriteForDevice(Mpc4g2SilQuasiStaticPressureProcessingBlock processingBlock, XmlWriter writer)
        {
            WriteProcessing("QuasiStaticPressureProcessingBlock", processingBlock, writer);
        }

        private static void WriteForDevice(Mpc4g2SilQuasiStaticTemperatureProcessingBlock processingBlock, XmlWriter writer)
        {
            WriteProcessing("QuasiStaticTemperatureProcessingBlock", processingBlock, writer);
        }

        private static void WriteForDevice(Mpc4g2SilShaftAxialPositionShaftEndProcessingBlock processingBlock, XmlWriter writer)
        {
            WriteProcessing("ShaftAxialPositionShaftEndProcessingBlock", processingBlock, writer);
        }

        private static void WriteForDevice(Mpc4g2SilShaftAxialPositionCollarProcessingBlock processingBlock, XmlWriter writer)
        {
            WriteProcessing("ShaftAxialPositionCollarProcessingBlock", processingBlock, writer);
        }

        private static void WriteForDevice(Mpc4g2SilRotorPositionCollarProcessingBlock processingBlock, XmlWriter writer)
        {
            WriteProcessing("RotorPositionCollarProcessingBlock", processingBlock, writer);
        }

        private static void WriteForDevice(Mpc4g2SilDifferentialExpansionCollarProcessingBlock processingBlock, XmlWriter writer)
        {
            WriteProcessing("DifferentialExpansionCollarProcessingBlock", processingBlock, writer);
        }

        private static void WriteForDevice(Mpc4g2SilRotorExpansionCollarProcessingBlock processingBlock, XmlWriter writer)
        {
            WriteProcessing("RotorExpansionCollarProcessingBlock", processingBlock, writer);
        }

        private static void WriteForDevice(Mpc4g2SilHousingExpansionProcessingBlock processingBlock, XmlWriter writer)
        {
            WriteProcessing("HousingExpansionProcessingBlock", processingBlock, writer);
        }

        /// <summary>
        /// Opens the element here so that the base-type overload only adds attributes and one child
        /// into it. This element is closed once that overload returns.
        /// </summary>
        private static void WriteForDevice(Mpc4g2SilDifferentialExpansionPendulumProcessingBlock processingBlock, XmlWriter writer)
        {
            writer.WriteStartElement("LowFrequencyDifferentialExpansionPendulumProcessingBlock");

            // The cast makes overload resolution pick the
            // Mpc4g2ExpansionPendulumProcessingBlockBase overload. Without it, the call would bind
            // to this same method and recurse until the stack overflows.
            WriteForDevice((Mpc4g2ExpansionPendulumProcessingBlockBase)processingBlock, writer);

            writer.WriteEndElement();
        }

        private static void WriteForDevice(Mpc4g2SilRotorExpansionPendulumProcessingBlock processingBlock, XmlWriter writer)
        {
            writer.WriteStartElement("LowFrequencyRotorExpansionPendulumProcessingBlock");

            WriteForDevice((Mpc4g2ExpansionPendulumProcessingBlockBase)processingBlock, writer);

            writer.WriteEndElement();
        }

        /// <summary>
        /// Requires that the caller has already opened an element, because it starts by writing
        /// attributes. It expects Protection to be a pendulum protection section and the entity's
        /// DomainParameters to be DcDomainParameters. Either explicit cast throws
        /// InvalidCastException otherwise.
        /// </summary>
        private static void WriteForDevice(Mpc4g2ExpansionPendulumProcessingBlockBase processingBlock, XmlWriter writer)
        {
            writer.WriteAttributeString("InputChannel", Mpc4g2DeviceReference.GetInputChannelIdDeviceValue(processingBlock.InputChannel));
            writer.WriteAttributeString("ProcessingChannelID", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(processingBlock));

            var protection = (Mpc4g2ExpansionPendulumProcessingBlockProtectionSectionBase)processingBlock.Protection;

            var dataEntity = protection.DataEntity;

            // All pendulum attributes of the parent must be written before this child is started,
            // since XmlWriter accepts no further parent attributes after it.
            writer.WriteStartElement("MeasurementOutputDataEntity");

            writer.WriteAttributeString("Name", dataEntity.Name);
            writer.WriteAttributeString("MeasurementOutputNumber", dataEntity.MeasurementOutputNumber);

            var domainParameters = (DcDomainParameters)dataEntity.DomainParameters;

            // The offset is computed from the DC domain parameters, and only its numeric Value is
            // written.
            writer.WriteAttributeString("Offset", Mpc4g2SilDeviceConfigurationBase.CalculateOffset(domainParameters).Value);
            writer.WriteAttributeString("InvertSignage", domainParameters.IsInverted);
            // Both pendulum lengths are converted to the reference unit before their Value is
            // written, so the device receives them in one fixed unit whatever unit the user
            // entered.
            writer.WriteAttributeString("PendulumLength1", protection.Length1.ConvertToReference().Value);
            writer.WriteAttributeString("PendulumLength2", protection.Length2.ConvertToReference().Value);

            // Writes the amplitude component and its fixed-limit alarm inside
            // MeasurementOutputDataEntity. This is the only entity a pendulum block writes, unlike
            // the entity loops of the other overloads.
            WriteOutput(dataEntity.AmplitudeScalarComponent, dataEntity.AmplitudeFixedLimitsAlarm, writer, false);

            // Closes only MeasurementOutputDataEntity; the enclosing pendulum element is closed by
            // the overload that opened it.
            writer.WriteEndElement();
        }
    }
}

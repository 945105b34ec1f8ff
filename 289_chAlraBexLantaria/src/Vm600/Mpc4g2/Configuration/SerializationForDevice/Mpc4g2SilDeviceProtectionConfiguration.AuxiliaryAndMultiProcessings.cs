/*
 * Serializes the device's active processing blocks into two XML sections, "AuxiliaryProcessings"
 * and "MultiProcessings", and writes a quasi-static input channel element. Both section writers
 * take the same mutable collection, hand each matching block to a WriteForDevice overload and then
 * remove it from the collection. Whatever a section does not match is left in the collection for
 * the caller. Inside each section, blocks come out grouped by type in the fixed order of the
 * passes, not in the collection's own order. The input channel writer records the sensor offsets
 * twice, once as an XML comment and once as attributes, then appends the sensor-OK check inside
 * the same parameters element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualRotorExpansionCollar;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualShaftAxialPositionCollar;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.RotorExpansionDualTaper;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.RotorExpansionPendulum;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.SerializationForDevice
{
    public partial class Mpc4g2SilDeviceProtectionConfiguration : Mpc4g2SilDeviceConfigurationBase
    {
        /// <summary>
        /// Speed blocks are written whatever their channel, while every later type is written only
        /// when its Channel is a Mpc4g2QuasiStaticChannel. A block that fails that test stays in
        /// activeProcessingBlocks. The section element is opened and closed even when nothing
        /// matches, so an empty collection still yields an empty "AuxiliaryProcessings" element.
        /// </summary>
        private static void WriteAuxiliaryProcessings(XmlWriter writer, ICollection<Mpc4g2ProcessingBlock> activeProcessingBlocks)
        {
            writer.WriteStartElement("AuxiliaryProcessings");

            // ToArray takes a snapshot of the matches first, because the loop body removes items
            // from the same collection the OfType query reads; enumerating the live collection
            // while removing from it would change it mid-enumeration.
            foreach (var fs in activeProcessingBlocks.OfType<Mpc4g2SilSpeedProcessingBlock>().ToArray())
            {
                WriteForDevice(fs, writer);
                activeProcessingBlocks.Remove(fs);
            }
            
            // Filter example: a position block whose Channel is some other channel type is skipped
            // here, is not removed, and is still in the collection when the call returns.
            foreach (var fs in activeProcessingBlocks.OfType<Mpc4g2SilPositionProcessingBlock>()
                         .Where(p => p.Channel is Mpc4g2QuasiStaticChannel).ToArray())
            {
                WriteForDevice(fs, writer);
                activeProcessingBlocks.Remove(fs);
            }
            // This pass and the ones after it follow the same snapshot, write and remove pattern
            // with the same channel filter; only the block type changes, which sets where that
            // type lands in the output.
            foreach (var fs in activeProcessingBlocks.OfType<Mpc4g2SilQuasiStaticCustomProcessingBlock>()
                         .Where(p => p.Channel is Mpc4g2QuasiStaticChannel).ToArray())
            {
                WriteForDevice(fs, writer);
                activeProcessingBlocks.Remove(fs);
            }

            foreach (var fs in activeProcessingBlocks.OfType<Mpc4g2SilQuasiStaticPressureProcessingBlock>()
                         .Where(p => p.Channel is Mpc4g2QuasiStaticChannel).ToArray())
            {
                WriteForDevice(fs, writer);
                activeProcessingBlocks.Remove(fs);
            }

            foreach (var fs in activeProcessingBlocks.OfType<Mpc4g2SilQuasiStaticTemperatureProcessingBlock>()
                         .Where(p => p.Channel is Mpc4g2QuasiStaticChannel).ToArray())
            {
                WriteForDevice(fs, writer);
                activeProcessingBlocks.Remove(fs);
            }

            foreach (var fs in activeProcessingBlocks.OfType<Mpc4g2SilShaftAxialPositionShaftEndProcessingBlock>()
                         .Where(p => p.Channel is Mpc4g2QuasiStaticChannel).ToArray())
            {
                WriteForDevice(fs, writer);
                activeProcessingBlocks.Remove(fs);
            }

                foreach (var fs in activeProcessingBlocks.OfType<Mpc4g2SilShaftAxialPositionCollarProcessingBlock>()
                    .Where(p => p.Channel is Mpc4g2QuasiStaticChannel).ToArray())
            {
                WriteForDevice(fs, writer);
                activeProcessingBlocks.Remove(fs);
            }

            foreach (var fs in activeProcessingBlocks.OfType<Mpc4g2SilRotorPositionCollarProcessingBlock>()
                         .Where(p => p.Channel is Mpc4g2QuasiStaticChannel).ToArray())
            {
                WriteForDevice(fs, writer);
                activeProcessingBlocks.Remove(fs);
            }

            foreach (var fs in activeProcessingBlocks.OfType<Mpc4g2SilDifferentialExpansionCollarProcessingBlock>()
                         .Where(p => p.Channel is Mpc4g2QuasiStaticChannel).ToArray())
            {
                WriteForDevice(fs, writer);
                activeProcessingBlocks.Remove(fs);
            }

            foreach (var fs in activeProcessingBlocks.OfType<Mpc4g2SilRotorExpansionCollarProcessingBlock>()
                         .Where(p => p.Channel is Mpc4g2QuasiStaticChannel).ToArray())
            {
                WriteForDevice(fs, writer);
                activeProcessingBlocks.Remove(fs);
            }

            foreach (var fs in activeProcessingBlocks.OfType<Mpc4g2SilHousingExpansionProcessingBlock>()
                         .Where(p => p.Channel is Mpc4g2QuasiStaticChannel).ToArray())
            {
                WriteForDevice(fs, writer);
                activeProcessingBlocks.Remove(fs);
            }

            // Pendulum-based expansion blocks are written last in this section, after all
            // collar-based and housing expansion blocks.
            foreach (var fs in activeProcessingBlocks.OfType<Mpc4g2SilDifferentialExpansionPendulumProcessingBlock>()
                         .Where(p => p.Channel is Mpc4g2QuasiStaticChannel).ToArray())
            {
                WriteForDevice(fs, writer);
                activeProcessingBlocks.Remove(fs);
            }
            foreach (var fs in activeProcessingBlocks.OfType<Mpc4g2SilRotorExpansionPendulumProcessingBlock>()
                         .Where(p => p.Channel is Mpc4g2QuasiStaticChannel).ToArray())
            {
                WriteForDevice(fs, writer);
                activeProcessingBlocks.Remove(fs);
            }

            // Closes "AuxiliaryProcessings"; the start and end calls must stay paired for the XML
            // to stay well formed.
            writer.WriteEndElement();
        }

        /// <summary>
        /// Unlike the auxiliary section, no pass here checks the block's channel, so every instance
        /// of each listed type is written and removed. Types are emitted in the order of the
        /// passes, starting with dual shaft absolute blocks.
        /// </summary>
        private static void WriteMultiProcessings(XmlWriter writer, ICollection<Mpc4g2ProcessingBlock> activeProcessingBlocks)
        {
            writer.WriteStartElement("MultiProcessings");

            // The snapshot is taken for the same reason as in the auxiliary passes, since Remove
            // runs on the enumerated collection.
            foreach (var fs in activeProcessingBlocks.OfType<Mpc4g2SilDualShaftAbsoluteProcessingBlock>().ToArray())
            {
                WriteForDevice(fs, writer);
                activeProcessingBlocks.Remove(fs);
            }

            foreach (var fs in activeProcessingBlocks.OfType<Mpc4g2SilDualShaftRelativeProcessingBlock>().ToArray())
            {
                WriteForDevice(fs, writer);
                activeProcessingBlocks.Remove(fs);
            }

            foreach (var fs in activeProcessingBlocks.OfType<Mpc4g2SilDualBearingAbsoluteProcessingBlock>().ToArray())
            {
                WriteForDevice(fs, writer);
                activeProcessingBlocks.Remove(fs);
            }

            foreach (var fs in activeProcessingBlocks.OfType<Mpc4g2SilDualMathematicalFunctionProcessingBlock>().ToArray())
            {
                WriteForDevice(fs, writer);
                activeProcessingBlocks.Remove(fs);
            }

            foreach (var fs in activeProcessingBlocks.OfType<Mpc4g2SilDifferentialHousingExpansionProcessingBlock>().ToArray())
            {
                WriteForDevice(fs, writer);
                activeProcessingBlocks.Remove(fs);
            }

            foreach (var fs in activeProcessingBlocks.OfType<Mpc4g2SilDualShaftAxialPositionShaftEndProcessingBlock>().ToArray())
            {
                WriteForDevice(fs, writer);
                activeProcessingBlocks.Remove(fs);
            }

            foreach (var fs in activeProcessingBlocks.OfType<Mpc4g2SilDualShaftAxialPositionCollarProcessingBlock>().ToArray())
            {
                WriteForDevice(fs, writer);
                activeProcessingBlocks.Remove(fs);
            }

            // Taper-based blocks are written after the shaft axial position blocks and before the
            // collar-based expansion blocks.
            foreach (var fs in activeProcessingBlocks.OfType<Mpc4g2SilDifferentialExpansionDualTaperProcessingBlock>().ToArray())
            {
                WriteForDevice(fs, writer);
                activeProcessingBlocks.Remove(fs);
            }

            foreach (var fs in activeProcessingBlocks.OfType<Mpc4g2SilDifferentialExpansionSingleTaperProcessingBlock>().ToArray())
            {
                WriteForDevice(fs, writer);
                activeProcessingBlocks.Remove(fs);
            }
            
            foreach (var fs in activeProcessingBlocks.OfType<Mpc4g2SilRotorExpansionDualTaperProcessingBlock>().ToArray())
            {
                WriteForDevice(fs, writer);
                activeProcessingBlocks.Remove(fs);
            }
            
            foreach (var fs in activeProcessingBlocks.OfType<Mpc4g2SilRotorExpansionSingleTaperProcessingBlock>().ToArray())
            {
                WriteForDevice(fs, writer);
                activeProcessingBlocks.Remove(fs);
            }

            foreach (var fs in activeProcessingBlocks.OfType<Mpc4g2SilDualDifferentialExpansionCollarProcessingBlock>().ToArray())
            {
                WriteForDevice(fs, writer);
                activeProcessingBlocks.Remove(fs);
            }

            foreach (var fs in activeProcessingBlocks.OfType<Mpc4g2SilDualRotorExpansionCollarProcessingBlock>().ToArray())
            {
                WriteForDevice(fs, writer);
                activeProcessingBlocks.Remove(fs);
            }

            // Delta temperature and delta pressure blocks close the section, after every dual and
            // differential block.
            foreach (var fs in activeProcessingBlocks.OfType<Mpc4g2SilDeltaQuasiStaticTemperatureProcessingBlock>().ToArray())
            {
                WriteForDevice(fs, writer);
                activeProcessingBlocks.Remove(fs);
            }

            foreach (var fs in activeProcessingBlocks.OfType<Mpc4g2SilDeltaQuasiStaticPressureProcessingBlock>().ToArray())
            {
                WriteForDevice(fs, writer);
                activeProcessingBlocks.Remove(fs);
            }

            // Closes "MultiProcessings"; this element is written even when no block matched.
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes one "QuasiStaticInputChannel" element. It holds a comment with the converted
        /// offsets, then an "InputChannelParameters" element whose attributes describe the input
        /// and sensor chain, followed by the sensor-OK check output.
        /// </summary>
        private static void WriteForDevice(Mpc4g2QuasiStaticInputChannel inputChannel, XmlWriter writer)
        {
            writer.WriteStartElement(@"QuasiStaticInputChannel");


             // The input offset is optional: the null-conditional operator leaves inputOffset null
             // when the sensor system has none, and every later use handles that null.
             var inputOffset = inputChannel.SensorChain.SensorSystemInputOffset?.ConvertToReference();
            // The output offset is required. When it is missing, the exception is thrown after the
            // "QuasiStaticInputChannel" start element has already been written, so the writer is
            // left with that element open.
            if (!inputChannel.SensorChain.TryGetSensorSystemOutputOffset(out PhysicalValue? outputOffset))
            {
                throw new InvalidOperationException(@"Base sensor system must have an output offset.");
            }
            // The output offset goes through the same ConvertToReference call as the input offset,
            // so both the comment and the attributes carry converted values.
            outputOffset = outputOffset.ConvertToReference();

            // Only offsets that are present get listed. Example: with no input offset, the list
            // holds a single "OutputOffset" entry.
            var commentValues = new List<string>();

            inputOffset.DoIfNotNull(value => { commentValues.Add(GetValueText("InputOffset", value)); });
            outputOffset.DoIfNotNull(value => { commentValues.Add(GetValueText("OutputOffset", value)); });

            // The comment is written before "InputChannelParameters" is opened, so it sits
            // directly inside "QuasiStaticInputChannel".
            WriteValuesInComment(commentValues.ToArray() , writer, @"SensorPowerSupply");

            writer.WriteStartElement(@"InputChannelParameters");

            // Device strings come from GetDeviceValue and Mpc4g2DeviceReference rather than the
            // enum or property text, so the attribute values are whatever those mappings return.
            writer.WriteAttributeString(@"DemodulationInput", inputChannel.InputId.GetDeviceValue());
            writer.WriteAttributeString(@"SignalTransmissionMode", Mpc4g2DeviceReference.ToDeviceValue(inputChannel.SignalTransmissionMode));

            writer.WriteAttributeString(@"Sensitivity", inputChannel.SensorChain.Sensitivity);
            writer.WriteAttributeString(@"SensorPowerSupply", Mpc4g2DeviceReference.GetSensorPowerSupplyDeviceValue(inputChannel));
            // A missing input offset is written as 0. Any present offset value is cast to float,
            // so a value with more precision than float can hold is rounded in the attribute.
            writer.WriteAttributeString(@"InputOffset", (float)(inputOffset?.Value ??  0f));
            writer.WriteAttributeString(@"OutputOffset", (float)outputOffset.Value);
            
            // The sensor-OK check is written while "InputChannelParameters" is still open, so its
            // output ends up nested inside that element.
            WriteSensorOkCheck(inputChannel, writer);
          

            // The first end call closes "InputChannelParameters"; the next one closes
            // "QuasiStaticInputChannel". This order matches the two start calls.
            writer.WriteEndElement();

            writer.WriteEndElement();
        }
    }
}

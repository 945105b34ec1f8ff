/*
 * Turns protection-configuration data entities and processing blocks into the device's XML through
 * a shared XmlWriter. Each writer opens an element, adds attributes such as name, dataOutputNumber
 * and values converted to device units, then nests child elements picked by calculation method,
 * rectifier or parent block. Scalar outputs and limit alarms are handed to WriteOutput or
 * WriteOutputs inside the open child element. Every WriteStartElement is matched by a
 * WriteEndElement in reverse order, so inner elements must close before outer ones. When a method
 * or rectifier is not supported, the code throws after the outer element is already open, which
 * leaves the writer mid-element.
 */
namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.SerializationForDevice
{
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
    using ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan;
    using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
    using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
    using ch.AlraBex.Lantaria.Mpc4g2;
    using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.AirGap;
    using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DifferentialHousingExpansion;
    using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualBearingAbsolute;
    using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualMathematicalFunction;
    using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualShaftRelative;
    using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Speed;
    using System;
    using System.Xml;

    public partial class Mpc4g2StandardDeviceProtectionConfiguration : Mpc4g2StandardDeviceConfigurationBase
    {
        /// <summary>
        /// Writes an rtsxms element for an active frequency-domain entity and nothing for an
        /// inactive one. Its single child is phase or amplitude for single-frequency entities, or
        /// band1x or band2x for band entities, and holds the entity's scalar outputs.
        /// </summary>
        private static void WriteFrequencyDomainEntityForDevice(Mpc4g2StaticDomainDataEntity entity, XmlWriter writer)
        {
            if (entity.IsActive)
            {
                // The cast runs before any element is opened, so a DomainParameters object of
                // another type throws InvalidCastException and nothing is written for this entity.
                var parameters = (FrequencyDomainParameters) entity.DomainParameters;

                writer.WriteStartElement("rtsxms");
                writer.WriteAttributeString("name", entity.Name);
                writer.WriteAttributeString("dataOutputNumber", entity.MeasurementOutputNumber);

                // The integration count is turned into the device's timebase value by the shared
                // converter, not written raw.
                writer.WriteAttributeString("timebase", Mpc4g2DeviceReference.ConvertIntegrationToDeviceValue(entity.IntegrationCount));

                switch (parameters.CalculationMethod)
                {
                    case FrequencyDomainCalculationMethod.SingleFrequency:
                    {
                        // Worked out once and used by both the phase and amplitude branches as
                        // bins_per_dc_line.
                        var lines = GetSideBinsNumber(entity);

                        var frequencyParameters = (FrequencyDomainFrequencyParameters) parameters;

                        // An inverted single-frequency entity gives a phase element; otherwise it
                        // gives an amplitude element. Both carry frequency and bins_per_dc_line,
                        // but only amplitude carries a rectifier attribute.
                        if (frequencyParameters.IsInverted)
                        {
                            writer.WriteStartElement("phase");
                            writer.WriteAttributeString("frequency", frequencyParameters.Frequency.ConvertToReference().Value);

                            writer.WriteAttributeString("bins_per_dc_line", lines);

                            WriteOutputs(entity.ScalarComponents, writer);

                            writer.WriteEndElement();
                        }
                        else
                        {
                            writer.WriteStartElement("amplitude");
                            writer.WriteAttributeString("frequency", frequencyParameters.Frequency.ConvertToReference().Value);
                            writer.WriteAttributeString("bins_per_dc_line", lines);

                            writer.WriteAttributeString("rectifier", Mpc4g2DeviceReference.ConvertToDeviceValue(entity.MeasuredDataRectifier));

                            WriteOutputs(entity.ScalarComponents, writer);

                            writer.WriteEndElement();
                        }

                        break;
                    }
                    // band1x writes only the band limits, taken from the minimum and maximum of
                    // BandRange in reference units, and has no rectifier attribute, unlike band2x.
                    case FrequencyDomainCalculationMethod.Band1x:
                    {
                        // Despite its name, this variable holds the band parameters, so the cast
                        // requires a FrequencyDomainBandsParameters instance.
                        var lines = (FrequencyDomainBandsParameters) parameters;

                        writer.WriteStartElement("band1x");
                        writer.WriteAttributeString("lowerbandlimit", lines.BandRange.MinimumPhysicalValue.ConvertToReference().Value);
                        writer.WriteAttributeString("upperbandlimit", lines.BandRange.MaximumPhysicalValue.ConvertToReference().Value);

                        WriteOutputs(entity.ScalarComponents, writer);

                        writer.WriteEndElement();

                        break;
                    }
                    case FrequencyDomainCalculationMethod.Band2x:
                    {
                        var lines = (FrequencyDomainBandsParameters) parameters;

                        writer.WriteStartElement("band2x");
                        writer.WriteAttributeString("lowerbandlimit", lines.BandRange.MinimumPhysicalValue.ConvertToReference().Value);
                        writer.WriteAttributeString("upperbandlimit", lines.BandRange.MaximumPhysicalValue.ConvertToReference().Value);
                        // band2x differs from band1x only by this rectifier attribute.
                        writer.WriteAttributeString("rectifier", Mpc4g2DeviceReference.ConvertToDeviceValue(entity.MeasuredDataRectifier));

                        WriteOutputs(entity.ScalarComponents, writer);

                        writer.WriteEndElement();

                        break;
                    }
                    default:
                        // Reached only after rtsxms and its attributes are written, so the element
                        // is left open when this throws.
                        throw new ArgumentOutOfRangeException();
                }

                // Closes rtsxms. Each case has already closed its own child element before its
                // break.
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes an overall element for an active time-domain entity and picks one child element.
        /// An air-gap parent comes first, whatever the rectifier. After that the choice goes by
        /// rectifier: the RMS group gives rms, peak gives peakfollower, average gives dc, peak-peak
        /// gives peakpeakfollower. Any other rectifier throws.
        /// </summary>
        private static void WriteTimeDomainEntityForDevice(Mpc4g2StaticDomainDataEntity entity, XmlWriter writer)
        {
            if (entity.IsActive)
            {
                writer.WriteStartElement("overall");
                writer.WriteAttributeString("name", entity.Name);
                writer.WriteAttributeString("dataOutputNumber", entity.MeasurementOutputNumber);

                writer.WriteAttributeString("timebase", Mpc4g2DeviceReference.ConvertIntegrationToDeviceValue(entity.IntegrationCount));

                // The cast runs after overall has been opened, and it runs for the air-gap path
                // too, even though that path does not use parameters. A non-time-domain parameter
                // object therefore throws with overall still open.
                var parameters = (TimeDomainParameters) entity.DomainParameters;

                // Because this test comes first, an entity under an air-gap processing block
                // always gets an airgap element and its rectifier is never checked.
                if (entity.Parent is Mpc4g2StandardAirGapProcessingBlockProtectionSection airGapProcessingBlock)
                {
                    writer.WriteStartElement("airgap");
                    writer.WriteAttributeString("sensorthickness", airGapProcessingBlock.SensorThickness.ConvertToReference().Value);

                    // Adds the air-gap block's observation-period settings inside the airgap
                    // element, before the output.
                    WriteObservationPeriod(writer, airGapProcessingBlock);

                    WriteOutput(entity.AmplitudeScalarComponent, entity.AmplitudeFixedLimitsAlarm, writer);

                    writer.WriteEndElement();
                }
                else if (SystemRectifierProvider.TimeDomain.TrueRms.Rms.Definition.Group.Equals(entity.MeasuredDataRectifier
                    .Definition.Group))
                {
                    // Chosen when the rectifier's definition group equals that of the true-RMS
                    // rectifier. Any rectifier in that group lands here, not only the RMS one that
                    // is compared.
                    writer.WriteStartElement("rms");

                    // rms and dc both use ResponseTime. peakfollower and peakpeakfollower use
                    // DecayTime instead.
                    writer.WriteAttributeString("responsetime", parameters.ResponseTime.ConvertToReference().Value);
                    // Only the rms element records the rectifier, and it writes the rectifier
                    // family through ToDeviceValue rather than the rectifier itself.
                    writer.WriteAttributeString("rectifier", ToDeviceValue(entity.MeasuredDataRectifier.Family));

                    WriteOutput(entity.AmplitudeScalarComponent, entity.AmplitudeFixedLimitsAlarm, writer);

                    writer.WriteEndElement();
                }
                else if (entity.MeasuredDataRectifier == SystemRectifierProvider.TimeDomain.TruePeak.Peak)
                {
                    // Chosen by comparing the rectifier against the true-peak Peak instance with
                    // ==, unlike the group comparison used for RMS.
                    writer.WriteStartElement("peakfollower");
                    writer.WriteAttributeString("decaytime", parameters.DecayTime.ConvertToReference().Value);

                    WriteOutput(entity.AmplitudeScalarComponent, entity.AmplitudeFixedLimitsAlarm, writer);

                    writer.WriteEndElement();
                }
                else if (entity.MeasuredDataRectifier == SystemRectifierProvider.TimeDomain.TrueAverage.Average)
                {
                    // The true-average rectifier becomes the dc element, with a response time
                    // rather than a decay time.
                    writer.WriteStartElement("dc");
                    writer.WriteAttributeString("responsetime", parameters.ResponseTime.ConvertToReference().Value);

                    WriteOutput(entity.AmplitudeScalarComponent, entity.AmplitudeFixedLimitsAlarm, writer);

                    writer.WriteEndElement();
                }
                else if (entity.MeasuredDataRectifier == SystemRectifierProvider.TimeDomain.TruePeakPeak.PeakPeak)
                {
                    // The true peak-peak rectifier becomes peakpeakfollower, which, like
                    // peakfollower, is set by decay time.
                    writer.WriteStartElement("peakpeakfollower");

                    writer.WriteAttributeString("decaytime", parameters.DecayTime.ConvertToReference().Value);

                    WriteOutput(entity.AmplitudeScalarComponent, entity.AmplitudeFixedLimitsAlarm, writer);

                    writer.WriteEndElement();
                }
                else
                {
                    // Thrown with overall still open on the writer.
                    throw new ArgumentOutOfRangeException(nameof(entity.MeasuredDataRectifier), "Unsupported measured data rectifier.");
                }

                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes an epoint element for an eccentricity entity. There is no IsActive check, so it
        /// is written whether or not the entity is active. PerRevolution gives residualEccentricity
        /// with only the output. Continuous gives continuousEccentricity with a decay time.
        /// </summary>
        private static void WriteForDevice(Mpc4g2EccentricityDomainDataEntity entity, XmlWriter writer)
        {
            writer.WriteStartElement("epoint");
            writer.WriteAttributeString("name", entity.Name);
            writer.WriteAttributeString("dataOutputNumber", entity.MeasurementOutputNumber);

            switch (entity.CalculationMethod)
            {
                case Mpc4g2EccentricityCalculationMethod.PerRevolution:
                    writer.WriteStartElement("residualEccentricity");
                    WriteOutput(entity.AmplitudeScalarComponent, entity.AmplitudeFixedLimitsAlarm, writer);
                    writer.WriteEndElement();
                    break;
                case Mpc4g2EccentricityCalculationMethod.Continuous:
                {
                    writer.WriteStartElement("continuousEccentricity");

                    // The cast is needed only in the continuous branch, so per-revolution entities
                    // never depend on the type of DomainParameters.
                    var parameters = (TimeDomainParameters) entity.DomainParameters;

                    writer.WriteAttributeString("decaytime", parameters.DecayTime.ConvertToReference().Value);

                    WriteOutput(entity.AmplitudeScalarComponent, entity.AmplitudeFixedLimitsAlarm, writer);

                    writer.WriteEndElement();

                    break;
                }
                default:
                    // Any other calculation method throws after epoint and its attributes are
                    // written.
                    throw new ArgumentOutOfRangeException();
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a speed element for an active entity and returns at once for an inactive one.
        /// When isExternal is true, dataOutputNumber is fixed at 63 whatever the entity's own
        /// number is, and the flag is passed on to WriteOutput.
        /// </summary>
        private static void WriteSpeedMeasurement(IMpc4g2StaticDataEntity dataEntity, bool isExternal, XmlWriter writer)
        {
            if (!dataEntity.IsActive)
            {
                return;
            }

            writer.WriteStartElement("speed");
            writer.WriteAttributeString("name", dataEntity.Name);
            writer.WriteAttributeString("dataOutputNumber", isExternal ? (ushort) 63 : dataEntity.MeasurementOutputNumber);

            WriteOutput(dataEntity.AmplitudeScalarComponent, dataEntity.AmplitudeFixedLimitsAlarm, writer, isExternal);

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a gap element for an active DC-domain entity, with the sensor offset from
        /// CalculateOffset and the inversion flag written as signrevert.
        /// </summary>
        private static void WriteDcDomainEntityForDevice(Mpc4g2StaticDomainDataEntity entity, XmlWriter writer)
        {
            if (entity.IsActive)
            {
                writer.WriteStartElement("gap");
                writer.WriteAttributeString("name", entity.Name);
                writer.WriteAttributeString("dataOutputNumber", entity.MeasurementOutputNumber);

                // The cast comes after gap has been opened, so a non-DC parameter object throws
                // with the element still open.
                var parameters = (DcDomainParameters) entity.DomainParameters;

                writer.WriteAttributeString("sensoroffset", CalculateOffset(parameters));
                writer.WriteAttributeString("signrevert", parameters.IsInverted);

                WriteOutput(entity.AmplitudeScalarComponent, entity.AmplitudeFixedLimitsAlarm, writer);

                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes a filter element holding either an empty iso2954 marker or the band-pass filter
        /// settings, never both.
        /// </summary>
        private static void WriteForDevice(FrequencySpanParameters frequencySpanParameters, XmlWriter writer)
        {
            writer.WriteStartElement("filter");

            if (frequencySpanParameters.Iso2954Compatible)
            {
                // Writing <iso2954/> is required, even it does not contain anything
                writer.WriteStartElement("iso2954");
                writer.WriteEndElement();
            }
            else
            {
                WriteBandPassFilterForDevice(frequencySpanParameters, false, writer);
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes one ratio element for each gear ratio of the speed block's protection section, so
        /// an empty collection writes nothing. Each ratio records the block's input channel, the
        /// speed entity's processing channel and the tacho multiplier and divider.
        /// </summary>
        private static void WriteForDevice(Mpc4g2StandardSpeedProcessingBlock processingBlock, XmlWriter writer)
        {
            foreach (var gearRatio in processingBlock.Protection.GearRatios)
            {
                var speedDataEntity = gearRatio.SpeedDataEntity;

                writer.WriteStartElement("ratio");

                writer.WriteAttributeString("channel_id", Mpc4g2DeviceReference.GetInputChannelIdDeviceValue(processingBlock.InputChannel));
                writer.WriteAttributeString("procchannelId", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(speedDataEntity));

                writer.WriteAttributeString("tacho_ratio_mult", gearRatio.TachoRatioMultiplier);
                writer.WriteAttributeString("tacho_ratio_div", gearRatio.TachoRatioDivider);

                // The ratio element is written even when the speed entity is inactive; only the
                // nested speed measurement is left out.
                if (speedDataEntity.IsActive)
                {
                    WriteSpeedMeasurement(speedDataEntity, false, writer);
                }

                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes a relativeShaftDualAxis element for a dual-shaft block. It holds the angle
        /// between the sensors, the X and Y input ids and the processing channel. An sMax child
        /// follows only if the block's entity is active.
        /// </summary>
        private static void WriteForDevice(Mpc4g2StandardDualShaftRelativeProcessingBlock dualShaftProcessingBlock,
            XmlWriter writer)
        {
            writer.WriteStartElement("relativeShaftDualAxis");

            // Converts degrees to radians. For example, 90 / 180f is 0.5, and 0.5 × π ≈ 1.5708.
            writer.WriteAttributeString("deltaOrientation", dualShaftProcessingBlock.Protection.SensorOrientationDeltaInDegrees / 180f * Math.PI);

            // The X and Y processing units are named by the input ids of the two processing blocks
            // feeding this dual-axis calculation.
            writer.WriteAttributeString("xProcessingUnit", dualShaftProcessingBlock.Protection.XProcessingBlock.InputChannel.InputId.GetReferenceDeviceValue());
            writer.WriteAttributeString("yProcessingUnit", dualShaftProcessingBlock.Protection.YProcessingBlock.InputChannel.InputId.GetReferenceDeviceValue());

            writer.WriteAttributeString("procchannelId", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(dualShaftProcessingBlock));

            var dataEntity = dualShaftProcessingBlock.Protection.SElteToEntity;
            if (dataEntity.IsActive)
            {
                writer.WriteStartElement("sMax");

                writer.WriteAttributeString("name", dataEntity.Name);
                writer.WriteAttributeString("dataOutputNumber", dataEntity.MeasurementOutputNumber);

                // XyMaxDiscriminator writes a plain amplitude child. MeasurementOfSmax writes
                // indexedSMax, which needs a vector entity. Any other method throws with both
                // outer elements still open.
                switch (dualShaftProcessingBlock.Protection.Method)
                {
                    case Mpc4g2SMaxMethod.XyMaxDiscriminator:
                    {
                        writer.WriteStartElement("amplitude");
                        // The decay time is written in seconds as a number, so a TimeSpan of 2.5 s
                        // is written as 2.5.
                        writer.WriteAttributeString("decaytime", dataEntity.DecayTime.TotalSeconds);

                        WriteOutput(dataEntity.AmplitudeScalarComponent, dataEntity.AmplitudeFixedLimitsAlarm, writer);

                        writer.WriteEndElement();

                        break;
                    }
                    case Mpc4g2SMaxMethod.MeasurementOfSmax:
                    {
                        // Only a vector entity has the orientation component and rectifier that
                        // indexedSMax needs, so any other entity type is rejected here.
                        if (!(dataEntity is Mpc4g2SMaxVectorDataEntity vectorDataEntity))
                        {
                            throw new NotSupportedException();
                        }

                        writer.WriteStartElement("indexedSMax");
                        writer.WriteAttributeString("decaytime", vectorDataEntity.DecayTime.TotalSeconds);
                        writer.WriteAttributeString("rectifier", Mpc4g2DeviceReference.ConvertToDeviceValue(vectorDataEntity.MeasuredDataRectifier));

                        WriteOutput(vectorDataEntity.AmplitudeScalarComponent, vectorDataEntity.AmplitudeFixedLimitsAlarm, writer);
                        // The orientation output is written with no fixed-limit alarm; only the
                        // amplitude output carries one.
                        WriteOutput(vectorDataEntity.OrientationScalarComponent, null, writer);

                        writer.WriteEndElement();

                        break;
                    }
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes an absoluteBearingDualAxis element for a dual-bearing block, built like the
        /// dual-shaft writer. It holds the sensor angle in radians, the X and Y input ids and the
        /// processing channel, followed by a vMax child only when the entity is active.
        /// </summary>
        private static void WriteForDevice(Mpc4g2StandardDualBearingAbsoluteProcessingBlock dualBearingProcessingBlock,
            XmlWriter writer)
        {
            writer.WriteStartElement("absoluteBearingDualAxis");

            // Same degree-to-radian conversion as for the shaft block. For example, 45 degrees is
            // written as about 0.7854.
            writer.WriteAttributeString("deltaOrientation", dualBearingProcessingBlock.Protection.SensorOrientationDeltaInDegrees / 180f * Math.PI);

            writer.WriteAttributeString("xProcessingUnit", dualBearingProcessingBlock.Protection.XProcessingBlock.InputChannel.InputId.GetReferenceDeviceValue());
            writer.WriteAttributeString("yProcessingUnit", dualBearingProcessingBlock.Protection.YProcessingBlock.InputChannel.InputId.GetReferenceDeviceValue());

            writer.WriteAttributeString("procchannelId", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(dualBearingProcessingBlock));

            var dataEntity = dualBearingProcessingBlock.Protection.VElteToEntity;
            if (dataEntity.IsActive)
            {
                writer.WriteStartElement("vMax");

                writer.WriteAttributeString("name", dataEntity.Name);
                writer.WriteAttributeString("dataOutputNumber", dataEntity.MeasurementOutputNumber);

                // XyMaxDiscriminator writes amplitude. MeasurementOfVmax writes indexedVMax, which
                // needs a vector entity. Other methods throw.
                switch (dualBearingProcessingBlock.Protection.Method)
                {
                    case Mpc4g2VMaxMethod.XyMaxDiscriminator:
                    {
                        writer.WriteStartElement("amplitude");
                        writer.WriteAttributeString("decaytime", dataEntity.DecayTime.TotalSeconds);

                        WriteOutput(dataEntity.AmplitudeScalarComponent, dataEntity.AmplitudeFixedLimitsAlarm, writer);

                        writer.WriteEndElement();
                        break;
                    }
                    case Mpc4g2VMaxMethod.MeasurementOfVmax:
                    {
                        // Non-vector entities cannot supply the orientation component or
                        // rectifier, so NotSupportedException is thrown with vMax open.
                        if (!(dataEntity is Mpc4g2VMaxVectorDataEntity vectorDataEntity))
                        {
                            throw new NotSupportedException();
                        }

                        writer.WriteStartElement("indexedVMax");
                        writer.WriteAttributeString("decaytime", vectorDataEntity.DecayTime.TotalSeconds);
                        writer.WriteAttributeString("rectifier", Mpc4g2DeviceReference.ConvertToDeviceValue(vectorDataEntity.MeasuredDataRectifier));

                        WriteOutput(vectorDataEntity.AmplitudeScalarComponent, vectorDataEntity.AmplitudeFixedLimitsAlarm, writer);
                        // As in indexedSMax, the orientation output is written without an alarm,
                        // after the amplitude output.
                        WriteOutput(vectorDataEntity.OrientationScalarComponent, null, writer);

                        writer.WriteEndElement();
                        break;
                    }
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a dmf element for a dual mathematical-function block. WriteDmfMeasurement
        /// receives the result entity, the amplitude components of entities A and B, and the
        /// configured function.
        /// </summary>
        private static void WriteForDevice(Mpc4g2StandardDualMathematicalFunctionProcessingBlock mathematicalFunctionProcessingBlock, XmlWriter writer)
        {
            writer.WriteStartElement("dmf");

            writer.WriteAttributeString("procchannelId", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(mathematicalFunctionProcessingBlock));

            WriteDmfMeasurement(mathematicalFunctionProcessingBlock.Protection.ResultDataEntity,
                mathematicalFunctionProcessingBlock.Protection.DataEntityA.AmplitudeScalarComponent,
                mathematicalFunctionProcessingBlock.Protection.DataEntityB.AmplitudeScalarComponent,
                mathematicalFunctionProcessingBlock.Protection.Function, writer);

            writer.WriteEndElement();
        }

        /// <summary>
        /// Differential housing expansion is also written as a dmf element. The X and Y blocks'
        /// amplitude components are the operands, and the function is fixed to subtraction rather
        /// than taken from configuration.
        /// </summary>
        private static void WriteForDevice(Mpc4g2StandardDifferentialHousingExpansionProcessingBlock differentialHousingExpansionProcessingBlock, XmlWriter writer)
        {
            writer.WriteStartElement("dmf");

            writer.WriteAttributeString("procchannelId", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(differentialHousingExpansionProcessingBlock));

            // The operands are passed X first and Y second, so swapping these arguments would
            // reverse the operands of the subtraction.
            WriteDmfMeasurement(differentialHousingExpansionProcessingBlock.Protection.DataEntity,
                differentialHousingExpansionProcessingBlock.Protection.XProcessingBlock.Protection.DataEntity.AmplitudeScalarComponent,
                differentialHousingExpansionProcessingBlock.Protection.YProcessingBlock.Protection.DataEntity.AmplitudeScalarComponent,
                MathematicalFunction.Substraction, writer);

            writer.WriteEndElement();
        }
    }
}

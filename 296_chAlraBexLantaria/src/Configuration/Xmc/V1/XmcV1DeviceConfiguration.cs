using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using ch.AlraBex.Lantaria.Xml;

using ch.AlraBex.Lantaria;
using static ch.AlraBex.Lantaria.SystemRectifierProvider;
using static ch.AlraBex.Lantaria.SystemUnitsProvider;

namespace ch.AlraBex.Lantaria.Configuration.Xmc.V1
{
    using Xml = WriteHelper.Xml;
    using Xsd = Namespace.Xsd;

    /// <summary>
    /// Accessor for the new XMC firmware configuration file.
    /// </summary>
    public static class XmcV1DeviceConfiguration
    {
        /// <summary>
        /// Write the XMC configuration for the device to the provided <see cref="Stream"/>.
        /// </summary>
        /// <param name="card"> The <see cref="XmcCard"/> holding the information. </param>
        /// <param name="stream"> The <see cref="Stream"/> to write the data to. </param>
        public static void WriteForDevice( XmcCard card, Stream stream )
        {
            // ASCII encoding, no declaration and one attribute per line make up the output format;
            // non-ASCII characters in names are written as character references by the writer.
            var xmlSettings = new System.Xml.XmlWriterSettings()
            {
                Indent = true,
                OmitXmlDeclaration = true,
                NewLineOnAttributes = true,
                Encoding = System.Text.Encoding.ASCII,
            };
            using ( var writer = System.Xml.XmlWriter.Create( stream, xmlSettings ) )
            {
                // The root element carries the schema namespace and the slot number; the children
                // below are written without a namespace prefix.
                writer.WriteStartElement( string.Empty, Xml.RootElement, Xsd.XmlNamespace );
                writer.WriteAttributeString( Xml.Attributes.Slot,
                                             System.Xml.XmlConvert.ToString( card.SlotNumber ) );

                // --- Data acquisition (dynamic and tacho data acquisition part) ---

                //    <DataAcquisition>
                writer.WriteStartElement( Xml.Elements.DataAcquisition );

                // Each list element is written only when at least one channel of that kind exists,
                // so a card without tacho channels has no tacho input list.
                ReadOnlyCollection<XmcTachoInputChannel> tachoChannels = card.InputChannels.AsReadOnly<XmcTachoInputChannel>();
                if ( tachoChannels.Count > 0 )
                {
                    //      <TachometerInput>
                    writer.WriteStartElement( Xml.Elements.TachometerInputList );
                    // Channels are written in ascending input id order.
                    foreach ( XmcTachoInputChannel channel in tachoChannels.OrderBy( channel => channel.InputId ) )
                    {
                        WriteForDevice( channel, writer );
                    }
                    //      </TachometerInput>
                    writer.WriteEndElement();
                }

                // Dynamic channels follow tacho channels inside the acquisition element.
                ReadOnlyCollection<XmcDynamicInputChannel> dynamicChannels = card.InputChannels.AsReadOnly<XmcDynamicInputChannel>();
                if ( dynamicChannels.Count > 0 )
                {
                    //      <DynamicInput>
                    writer.WriteStartElement( Xml.Elements.DynamicInputList );
                    foreach ( XmcDynamicInputChannel channel in dynamicChannels.OrderBy( channel => channel.InputId ) )
                    {
                        WriteForDevice( channel, writer );
                    }
                    //      </DynamicInput>
                    writer.WriteEndElement();
                }

                //    </DataAcquisition>
                writer.WriteEndElement();

                // --- Data processing (dynamic and tacho data processing part) ---
                //    <DataProcessing>
                writer.WriteStartElement( Xml.Elements.DataProcessing );

                // Processing blocks are sorted in device order and the loop position becomes the
                // list index, so every other place that refers to a block by device reference must
                // use the same ordering.
                var tachoProcessingBlocks = card.ProcessingBlocks.AsReadOnly<XmcTachoProcessingBlock>().SortOnDeviceOrder();
                if ( tachoProcessingBlocks.Count > 0 )
                {
                    //      <TachometerReference >
                    writer.WriteStartElement( Xml.Elements.TachometerReferenceList );
                    // The loop counter, not any stored id, is written as the list index of each
                    // block.
                    for ( int deviceIndexCounter = 0 ; deviceIndexCounter < tachoProcessingBlocks.Count ; deviceIndexCounter++ )
                    {
                        // The passed index is the block's position in the device-ordered list and
                        // is written as its list index.
                        WriteForDevice( tachoProcessingBlocks[deviceIndexCounter], writer, deviceIndexCounter );
                    }
                    //      </TachometerReference >
                    writer.WriteEndElement();
                }

                // Dynamic groups are indexed independently of tacho groups, each list starting at
                // 0.
                var dynamicProcessingBlocks = card.ProcessingBlocks.AsReadOnly<XmcDynamicProcessingBlock>().SortOnDeviceOrder();
                if ( dynamicProcessingBlocks.Count > 0 )
                {
                    //      <Group>
                    writer.WriteStartElement( Xml.Elements.GroupList );
                    for ( int deviceIndexCounter = 0 ; deviceIndexCounter < dynamicProcessingBlocks.Count ; deviceIndexCounter++ )
                    {
                        WriteForDevice( dynamicProcessingBlocks[deviceIndexCounter], writer, deviceIndexCounter );
                    }
                    //      </Group>
                    writer.WriteEndElement();
                }

                //    </DataProcessing>
                writer.WriteEndElement();

                //  </XMC_Firmware_Configuration>
                writer.WriteEndElement();
                // Flush before the writer is disposed so all buffered output reaches the stream;
                // disposing the writer also disposes the stream only if configured to, which these
                // settings leave at the default.
                writer.Flush();
            }
        }

        /// <summary>
        /// Validate the XMC configuration from the VM600.
        /// </summary>
        /// <param name="fileReader"> The reader for the file. </param>
        /// <param name="validationResults">
        /// An array of <see cref="System.Xml.Schema.ValidationEventArgs"/> detailing the issues.
        /// </param>
        /// <returns> <code>true</code> if the file complies to the XSD schema, <code>false</code> otherwise. </returns>
        public static bool Validate( System.Xml.XmlReader fileReader, out System.Xml.Schema.ValidationEventArgs[] validationResults )
        {
            // The validator is shared static state, so its results reflect the latest call;
            // concurrent validations can overwrite each other's results.
            var result = m_xmlValidator.Validate( fileReader );
            // Results are copied out right after validation so they belong to this call.
            validationResults = m_xmlValidator.ValidationResults;
            return result;
        }

        #region Tacho

        /// <summary>
        /// Write tacho input channel configuration for each card.
        /// </summary>
        /// <param name="channel"> The <see cref="XmcTachoInputChannel"/> holding the information. </param>
        /// <param name="writer"> The <see cref="System.Xml.XmlWriter"/> to use for input channel tag creation. </param>
        private static void WriteForDevice( XmcTachoInputChannel channel, System.Xml.XmlWriter writer )
        {
            // Main input
            if ( channel.SignalOrigin == XmcTachoInputChannelSignalOrigin.Connector )
            {
                // Tachometer
                //  <Input>
                writer.WriteStartElement( Xml.Elements.Tacho.Input );
                writer.WriteAttributeString( Xml.Attributes.Global.InputId, System.Xml.XmlConvert.ToString( channel.InputId ) );
                writer.WriteAttributeString( Xml.Attributes.Name, channel.Name );
                writer.WriteAttributeString( Xml.Attributes.Tacho.SignalTransmissionMode, channel.SignalTransmissionMode.ToString() );
                writer.WriteAttributeString( Xml.Attributes.Tacho.RouteToTachoBus, System.Xml.XmlConvert.ToString( channel.RouteToTachoBus ) );
                // The bus line is written only when routing to the tacho bus is enabled.
                if ( channel.RouteToTachoBus )
                {
                    writer.WriteAttributeString( Xml.Attributes.Tacho.TachoBusLine, System.Xml.XmlConvert.ToString( channel.TachoBusLine ) );
                }
                //  </Input>
                writer.WriteEndElement();
            }
        }

        #endregion Tacho

        #region Dynamic

        /// <summary>
        /// Rectifiers absent from this map cause a key lookup failure when a time domain extraction
        /// is written.
        /// </summary>
        private static readonly Dictionary<Rectifier, string> m_timeDomainRectiferNames =
            new Dictionary<Rectifier, string> 
            {
                { TimeDomain.TruePeak.Peak, Xsd.Values.RectifierUtils.Name.Peak },
                { TimeDomain.TrueRms.Rms, Xsd.Values.RectifierUtils.Name.Rms },
                { TimeDomain.Minimum, Xsd.Values.RectifierUtils.Name.Minimum },
                { TimeDomain.Maximum, Xsd.Values.RectifierUtils.Name.Maximum },
                { TimeDomain.Mean, Xsd.Values.RectifierUtils.Name.Mean },
                { TimeDomain.CommonModeVoltage, Xsd.Values.RectifierUtils.Name.CommonModeVoltage },
            };
        /// <summary>
        /// Only band rms and line band peak are mapped for frequency domain extractions; any other
        /// rectifier throws on lookup.
        /// </summary>
        private static readonly Dictionary<Rectifier, string> m_frequencyDomainRectiferNames =
            new Dictionary<Rectifier, string> 
            {
                { FrequencyDomain.BandRms.Rms, Xsd.Values.RectifierUtils.Name.BandRms },
                { FrequencyDomain.LineBandPeak.BandPeak, Xsd.Values.RectifierUtils.Name.LineBandPeak },
            };

        /// <summary>
        /// Write the XMC input channel configuration.
        /// </summary>
        /// <param name="channel"> The <see cref="XmcDynamicInputChannel"/> holding the information. </param>
        /// <param name="writer"> The <see cref="System.Xml.XmlWriter"/> to use for input channel tag creation. </param>
        private static void WriteForDevice( XmcDynamicInputChannel channel, System.Xml.XmlWriter writer )
        {
            // Input
            //  <Input>
            writer.WriteStartElement( Xml.Elements.Dynamic.Input );
            writer.WriteAttributeString( Xml.Attributes.Global.InputId, System.Xml.XmlConvert.ToString( channel.InputId ) );
            writer.WriteAttributeString( Xml.Attributes.Name, channel.Name );
            writer.WriteAttributeString( Xml.Attributes.Dynamic.SignalOrigin, channel.SignalOrigin.ToString() );
            writer.WriteAttributeString( Xml.Attributes.Dynamic.RawBusRouting, channel.RawBusRouting.ToString() );
            writer.WriteAttributeString( Xml.Attributes.Dynamic.InputGain, System.Xml.XmlConvert.ToString( channel.InputGain ) );
            writer.WriteAttributeString( Xml.Attributes.Tacho.SignalTransmissionMode, channel.SignalTransmissionMode.ToString() );
            writer.WriteAttributeString( Xml.Attributes.Dynamic.Coupling, channel.Coupling.ToString() );
            // The range is written in its reference unit.
            writer.WriteAttributeString( Xml.Attributes.Range, System.Xml.XmlConvert.ToString( channel.Range.ConvertToReference().Value ) );

            //  </Input>
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the XMC tacho bus control configuration.
        /// </summary>
        /// <param name="block"> The <see cref="XmcTachoProcessingBlock"/> holding the information. </param>
        /// <param name="writer"> The <see cref="System.Xml.XmlWriter"/> to use for signal tag creation. </param>
        /// <param name="localId"> The local index of the XMC dependent signal processing block. </param>
        private static void WriteForDevice( XmcTachoProcessingBlock block, System.Xml.XmlWriter writer, int localId )
        {
            // Tacho signal processing
            // General configuration
            //  <Group>
            writer.WriteStartElement( Xml.Elements.Tacho.Group );

            writer.WriteAttributeString( Xml.Attributes.Tacho.ListIndex, System.Xml.XmlConvert.ToString( localId ) );
            writer.WriteAttributeString( Xml.Attributes.Name, block.Name );

            // A connector input is referenced by its own device index, a tacho bus input by its
            // bus line reference; any other origin cannot be referenced and throws.
            switch ( block.InputChannel.SignalOrigin )
            {
            case XmcTachoInputChannelSignalOrigin.Connector:
                // Optimized reference
                writer.WriteAttributeString( Xml.Attributes.Tacho.InputListIndex,
                                             System.Xml.XmlConvert.ToString( DeviceReference.GetReferenceOnDevice( block.InputChannel ) ) );
                break;

            case XmcTachoInputChannelSignalOrigin.TachoBus:
                // Optimized reference
                writer.WriteAttributeString( Xml.Attributes.Tacho.InputListIndex,
                                             System.Xml.XmlConvert.ToString( DeviceReference.GetTachoBusLineReferenceOnDevice( block.InputChannel ) ) );
                break;

            // Reached for any origin other than Connector or TachoBus.
            default:
                throw new NotSupportedException();
            }

            writer.WriteAttributeString( Xml.Attributes.Tacho.EdgeOfDetection, block.EdgeOfDetection.ToString() );
            writer.WriteAttributeString( Xml.Attributes.Tacho.PulsePerRev,
                                         System.Xml.XmlConvert.ToString( block.PulsePerRev ) );

            // The phase reference attribute is optional and omitted when no phase tacho block is
            // linked.
            if ( block.PhaseTachoProcessingBlock != null )
            {
                writer.WriteAttributeString( Xml.Attributes.Tacho.PhaseTachoProcessingBlockListIndex,
                                             System.Xml.XmlConvert.ToString( DeviceReference.GetReferenceOnDevice( block.PhaseTachoProcessingBlock ) ) );
            }

            // The minimum tracked speed is always written in rotational hertz whatever unit the
            // block holds it in.
            writer.WriteAttributeString( Xml.Attributes.Tacho.SpeedMin,
                                         System.Xml.XmlConvert.ToString( block.MinTrackedSpeed.ConvertTo( SystemUnitsProvider.Units.RotationalHertz ).Value ) );

            writer.WriteAttributeString( Xml.Attributes.Tacho.RawEdgeOfDetection,
                                         block.RawEdgeOfDetection.ToString() );
            writer.WriteAttributeString( Xml.Attributes.Tacho.RawEdgeMaxCount,
                                         System.Xml.XmlConvert.ToString( block.RawEdgeMaxCount ) );
            writer.WriteAttributeString( Xml.Attributes.Tacho.RawEdgeModulo,
                                         System.Xml.XmlConvert.ToString( block.RawEdgeModulo ) );

            // Extractions
            //   <Speed> / <DC>
            var orderedExtractions = block.Extractions.SortOnDeviceOrder();
            // Tacho blocks accept only speed and DC extractions; any other extraction type throws
            // and leaves the document unfinished.
            foreach ( var extraction in orderedExtractions )
            {
                switch ( extraction )
                {
                case XmcSpeedExtraction speedExtraction:
                    WriteForDevice( speedExtraction, writer );
                    break;

                case XmcDcExtraction dcExtraction:
                    WriteForDevice( dcExtraction, writer );
                    break;

                default:
                    throw new NotSupportedException();
                }
            }

            //  </Group>
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the XMC dynamic signal processing configuration.
        /// </summary>
        /// <param name="block"> The <see cref="XmcDynamicProcessingBlock"/> holding the information. </param>
        /// <param name="writer"> The <see cref="System.Xml.XmlWriter"/> to use for signal tag creation. </param>
        /// <param name="localId"> The local index of the XMC dependent signal processing block. </param>
        private static void WriteForDevice( XmcDynamicProcessingBlock block, System.Xml.XmlWriter writer, int localId )
        {
            // Dynamic signal processing
            // General configuration
            //  <Group>
            writer.WriteStartElement( Xml.Elements.Dynamic.Group );

            writer.WriteAttributeString( Xml.Attributes.Dynamic.ListIndex, System.Xml.XmlConvert.ToString( localId ) );
            writer.WriteAttributeString( Xml.Attributes.Name, block.Name );
            writer.WriteAttributeString( Xml.Attributes.Dynamic.InputListIndex,
                                         System.Xml.XmlConvert.ToString( DeviceReference.GetReferenceOnDevice( block.InputChannel ) ) );

            //  <Sensitivity>
            //  NOTE: XMC takes by default gravitational acceleration unit for inputs. So sensitivity is normalized with G as the unit
            writer.WriteAttributeString( Xml.Attributes.Dynamic.Sensitivity,
                                         System.Xml.XmlConvert.ToString( NormalizeSensitivity( block.InputChannel.Sensitivity, block.InputChannel.SensitivityElectricalUnit, block.InputChannel.SensitivityPhysicalUnit ) ) );
            // The unit written is the reference unit of the physical unit, matching the
            // normalization done above.
            writer.WriteAttributeString( Xml.Attributes.Dynamic.SensitivityUnit, block.InputChannel.SensitivityPhysicalUnit.ReferenceUnit.Symbol );

            writer.WriteAttributeString( Xml.Attributes.Dynamic.StoreMode, block.SamplingSettings.Mode.ToString() );

            writer.WriteAttributeString( Xml.Attributes.Dynamic.Bandwidth, block.SamplingSettings.Bandwidth.ToString() );

            //  <TachometerReference>
            if ( block.SpeedReference != null )
            {
                // Optimized reference
                writer.WriteAttributeString( Xml.Attributes.Dynamic.TachometerReferenceListIndex,
                                             System.Xml.XmlConvert.ToString( DeviceReference.GetReferenceOnDevice( (XmcTachoProcessingBlock)block.SpeedReference.ProcessingBlock ) ) );
            }

            // Waveform signal processing
            //  <Waveform>
            if ( block.PrincipalProcessing != null )
            {
                writer.WriteAttributeString( Xml.Attributes.Dynamic.InverseSignalPolarity, System.Xml.XmlConvert.ToString( block.PrincipalProcessing.SignalInverted ) );
                writer.WriteAttributeString( Xml.Attributes.Dynamic.IntegrationDerivationPhase, System.Xml.XmlConvert.ToString( block.PrincipalProcessing.PhaseInverted ) );
                writer.WriteAttributeString( Xml.Attributes.Dynamic.WaveformSize, System.Xml.XmlConvert.ToString( block.PrincipalProcessing.WaveformSize ) );

                writer.WriteAttributeString( Xml.Attributes.Dynamic.WindowType, block.PrincipalProcessing.WindowType.ToString() );

                // Averaging type
                writer.WriteAttributeString( Xml.Attributes.Dynamic.AveragingType, block.PrincipalProcessing.AveragingType.ToString() );

                // Averaging parameter
                writer.WriteAttributeString( Xml.Attributes.Dynamic.AveragingParameter, block.PrincipalProcessing.AveragingParameter.ToString() );

                writer.WriteAttributeString( Xml.Attributes.Dynamic.PostIntegration, System.Xml.XmlConvert.ToString( block.PrincipalProcessing.IntegrationCount ) );

                // Extractions
                var orderedExtractions = block.Extractions.SortOnDeviceOrder();
                // Extractions are written only when principal processing exists; a block without
                // it produces a group with just its general attributes.
                foreach ( var extraction in orderedExtractions )
                {
                    // Dynamic blocks accept frequency, time and DC extractions; any other type
                    // throws.
                    switch ( extraction )
                    {
                    case XmcFrequencyDomainExtraction frequencyDomainExtraction:
                        // Frequency domain signal processing
                        WriteForDevice( frequencyDomainExtraction, writer );
                        break;
                    case XmcTimeDomainExtraction timeDomainExtraction:
                        // Time domain signal processing
                        WriteForDevice( timeDomainExtraction, writer );
                        break;
                    case XmcDcExtraction dcExtraction:
                        // DC signal processing
                        WriteForDevice( dcExtraction, writer );
                        break;
                    // Reached for any extraction type other than frequency domain, time domain or
                    // DC.
                    default:
                        throw new NotSupportedException();
                    }
                }
            }

            //  </Group>
            writer.WriteEndElement();
        }

        /// <summary>
        /// Sensitivity is electrical-per-physical, so both units are brought to their reference and
        /// divided. For example 100 in the electrical unit over a physical unit whose 1 converts to
        /// 9.81 in reference gives about 10.19 per reference physical unit. The physical unit is
        /// converted at a value of 1 so only its scale factor is used.
        /// </summary>
        private static float NormalizeSensitivity( float sensitivity, Unit electricalUnit, Unit physicalUnit )
        {
            var referenceSensitivity = electricalUnit.ConvertToReference( sensitivity, false );
            var referenceGravity = physicalUnit.ConvertToReference( 1f, false );
            return ( referenceSensitivity / referenceGravity );
        }
        /// <summary>
        /// Write the raw extraction configuration.
        /// </summary>
        /// <param name="extraction"> The <see cref="XmcDcExtraction"/> holding the information. </param>
        /// <param name="writer"> The <see cref="System.Xml.XmlWriter"/> to use for signal tag creation. </param>
        private static void WriteForDevice( XmcDcExtraction extraction, System.Xml.XmlWriter writer )
        {
            //  <DriftChannel>
            writer.WriteStartElement( Xml.Elements.Tacho.DcExtraction );
            writer.WriteAttributeString( Xml.Attributes.Name, extraction.Name );

            // Optimized output port list
            foreach ( var entity in extraction.Entities.SortOnDeviceOrder() )
            {
                WriteForDevice( entity, writer );
            }

            //  </DriftChannel>
            writer.WriteEndElement();
        }

        /// <summary>
        /// Write the frequency domain extraction configuration.
        /// </summary>
        /// <param name="extraction"> The <see cref="XmcFrequencyDomainExtraction"/> holding the information. </param>
        /// <param name="writer"> The <see cref="System.Xml.XmlWriter"/> to use for signal tag creation. </param>
        private static void WriteForDevice( XmcFrequencyDomainExtraction extraction, System.Xml.XmlWriter writer )
        {
            //  <FDR>
            writer.WriteStartElement( Xml.Elements.Frequency.Extraction );
            writer.WriteAttributeString( Xml.Attributes.Name, extraction.Name );

            writer.WriteAttributeString( Xml.Attributes.Frequency.Mode,
                                         extraction.FrequencyLinesSelection.ToString() );

            // Write the type of signal processing used for frequency domain extraction
            writer.WriteAttributeString( Xml.Attributes.Frequency.Rectifier,
                                         m_frequencyDomainRectiferNames[extraction.Rectifier] );

            writer.WriteAttributeString( Xml.Attributes.Frequency.BandUnit,
                                         extraction.BandUnit.ToString() );

            // Write and convert frequency configuration
            writer.WriteAttributeString( Xml.Attributes.Frequency.FrequencyMin,
                                         System.Xml.XmlConvert.ToString( extraction.BandStart ) );
            writer.WriteAttributeString( Xml.Attributes.Frequency.FrequencyMax,
                                         System.Xml.XmlConvert.ToString( extraction.BandStop ) );

            writer.WriteAttributeString( Xml.Attributes.Frequency.SidebandCount,
                                         System.Xml.XmlConvert.ToString( extraction.AddSidebands ) );

            writer.WriteAttributeString( Xml.Attributes.Frequency.Residual,
                                         System.Xml.XmlConvert.ToString( extraction.Residual ) );

            // Optimized output port list
            foreach ( var entity in extraction.Entities.SortOnDeviceOrder() )
            {
                WriteForDevice( entity, writer );
            }

            //  </FDR>
            writer.WriteEndElement();
        }

        /// <summary>
        /// Write the speed extraction configuration.
        /// </summary>
        /// <param name="extraction"> The <see cref="XmcSpeedExtraction"/> holding the information. </param>
        /// <param name="writer"> The <see cref="System.Xml.XmlWriter"/> to use for signal tag creation. </param>
        private static void WriteForDevice( XmcSpeedExtraction extraction, System.Xml.XmlWriter writer )
        {
            //  <Speed>
            writer.WriteStartElement( Xml.Elements.Tacho.SpeedExtraction );
            writer.WriteAttributeString( Xml.Attributes.Name, extraction.Name );

            // Optimized output port list
            foreach ( var entity in extraction.Entities.SortOnDeviceOrder() )
            {
                WriteForDevice( entity, writer );
            }

            //  </Speed>
            writer.WriteEndElement();
        }

        /// <summary>
        /// Write the time domain extraction configuration.
        /// </summary>
        /// <param name="extraction"> The <see cref="XmcTimeDomainExtraction"/> holding the information. </param>
        /// <param name="writer"> The <see cref="System.Xml.XmlWriter"/> to use for signal tag creation. </param>
        private static void WriteForDevice( XmcTimeDomainExtraction extraction, System.Xml.XmlWriter writer )
        {
            //  <TDR>
            writer.WriteStartElement( Xml.Elements.TimeDomain.Extraction );
            writer.WriteAttributeString( Xml.Attributes.Name, extraction.Name );
            writer.WriteAttributeString( Xml.Attributes.TimeDomain.Rectifier, m_timeDomainRectiferNames[extraction.Rectifier] );

            // Optimized output port list
            foreach ( var entity in extraction.Entities.SortOnDeviceOrder() )
            {
                WriteForDevice( entity, writer );
            }

            //  </TDR>
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the spectral component list for either vector/phasor entity or line list configuration.
        /// </summary>
        /// <param name="writer"> The <see cref="System.Xml.XmlWriter"/> to use for signal tag creation. </param>
        /// <param name="entity"> The spectral component entity for which to write the configuration. </param>
        private static void WriteForDevice( XmcMachineStaticDataEntity entity, System.Xml.XmlWriter writer )
        {
            // Each entity kind expands to a different number of outputs: scalar one, vector two,
            // frequency line two, phasor three.
            switch ( entity )
            {
            case XmcMachineScalarDataEntity scalar:
                WriteScalarForDevice( scalar, writer );
                break;
            case XmcMachineVectorDataEntity vector:
                WriteVectorForDevice( vector, writer );
                break;
            case XmcMachineFrequencyLineDataEntity line:
                WriteFrequencyLineForDevice( line, writer );
                break;
            case XmcMachinePhasorDataEntity phasor:
                WritePhasorForDevice( phasor, writer );
                break;
            // Reached for any entity kind not handled above.
            default:
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Writes the scalar entity configuration.
        /// </summary>
        /// <param name="entity"> The <see cref="XmcMachineScalarDataEntity"/> holding the information. </param>
        /// <param name="writer"> The <see cref="System.Xml.XmlWriter"/> to use for signal tag creation. </param>
        private static void WriteScalarForDevice( XmcMachineScalarDataEntity entity, System.Xml.XmlWriter writer )
        {
            var orderedEntities = entity.ProcessingBlock.GetEntities<XmcMachineStaticDataEntity>().Values.SortOnDeviceOrder();
            // Only the first device index is used since a scalar yields a single output.
            int index = DeviceReference.GetDeviceLocalIndex( orderedEntities, entity )[0];

            // A scalar writes both its magnitude and phase inputs when set; its own output data
            // type is used and averaging falls back to 1 when disabled.
            WriteOutputForDevice( writer, index, entity.Name, entity.MagnitudeInput, entity.PhaseInput, entity.AveragingEnabled ? entity.AveragingParameter : 1f, entity.OutputDataType, entity.FixedLimitsAlarm );
        }

        /// <summary>
        /// Writes the vector entity configuration
        /// </summary>
        /// <param name="entity"> The <see cref="XmcMachineVectorDataEntity"/> holding the information. </param>
        /// <param name="writer"> The <see cref="System.Xml.XmlWriter"/> to use for signal tag creation. </param>
        private static void WriteVectorForDevice( XmcMachineVectorDataEntity entity, System.Xml.XmlWriter writer )
        {
            var orderedEntities = entity.ProcessingBlock.GetEntities<XmcMachineStaticDataEntity>().Values.SortOnDeviceOrder();
            // A vector occupies two consecutive device indices, amplitude then phase.
            int[] index = DeviceReference.GetDeviceLocalIndex( orderedEntities, entity );

            // The extraction is expected to be frequency domain; any other type gives null here
            // and the output calls below throw.
            var extraction = entity.Extraction;

            // When averaging is disabled 1 is written, which the device takes as no averaging.
            float avgValue = entity.AveragingEnabled ? entity.AveragingParameter : 1f;
            // Amplitude index
            WriteOutputForDevice( writer, index[0], entity.Name, extraction.OutputAmplitude, extraction.OutputPhase, avgValue, XmcStaticDataEntityOutputDataType.Magnitude, entity.FixedLimitsAlarm );
            // Phase index
            WriteOutputForDevice( writer, index[1], entity.Name, extraction.OutputAmplitude, extraction.OutputPhase, avgValue, XmcStaticDataEntityOutputDataType.Phase, null );
        }

        /// <summary>
        /// Writes the frequency line entity configuration.
        /// </summary>
        /// <param name="entity"> The <see cref="XmcMachineFrequencyLineDataEntity"/> holding the information. </param>
        /// <param name="writer"> The <see cref="System.Xml.XmlWriter"/> to use for signal tag creation. </param>
        private static void WriteFrequencyLineForDevice( XmcMachineFrequencyLineDataEntity entity, System.Xml.XmlWriter writer )
        {
            // A frequency line occupies two device indices, amplitude then frequency.
            var orderedEntities = entity.ProcessingBlock.GetEntities<XmcMachineStaticDataEntity>().Values.SortOnDeviceOrder();
            int[] index = DeviceReference.GetDeviceLocalIndex( orderedEntities, entity );

            var extraction = entity.Extraction;

            float avgValue = entity.AveragingEnabled ? entity.AveragingParameter : 1f;

            // Amplitude index
            if ( entity.ComplexAveraging )
                WriteOutputForDevice( writer, index[0], entity.Name, extraction.OutputAmplitude, extraction.OutputPhase, avgValue, XmcStaticDataEntityOutputDataType.Magnitude, entity.FixedLimitsAlarm );
            else
                WriteOutputForDevice( writer, index[0], entity.Name, extraction.OutputAmplitude, null, avgValue, XmcStaticDataEntityOutputDataType.Magnitude, entity.FixedLimitsAlarm );

            // Frequency index
            WriteOutputForDevice( writer, index[1], entity.Name, extraction.OutputFrequency, null, avgValue, XmcStaticDataEntityOutputDataType.Magnitude, null );
        }

        /// <summary>
        /// Writes the phasor entity configuration.
        /// </summary>
        /// <param name="entity"> The <see cref="XmcMachinePhasorDataEntity"/> holding the information. </param>
        /// <param name="writer"> The <see cref="System.Xml.XmlWriter"/> to use for signal tag creation. </param>
        private static void WritePhasorForDevice( XmcMachinePhasorDataEntity entity, System.Xml.XmlWriter writer )
        {
            var orderedEntities = entity.ProcessingBlock.GetEntities<XmcMachineStaticDataEntity>().Values.SortOnDeviceOrder();
            // A phasor occupies three device indices: amplitude, phase and frequency.
            int[] index = DeviceReference.GetDeviceLocalIndex( orderedEntities, entity );

            var extraction = entity.Extraction;

            float avgValue = entity.AveragingEnabled ? entity.AveragingParameter : 1f;

            // Index 0 = Amplitude
            WriteOutputForDevice( writer, index[0], entity.Name, extraction.OutputAmplitude, extraction.OutputPhase, avgValue, XmcStaticDataEntityOutputDataType.Magnitude, entity.FixedLimitsAlarm );

            // Index 1 = Phase
            WriteOutputForDevice( writer, index[1], entity.Name, extraction.OutputAmplitude, extraction.OutputPhase, avgValue, XmcStaticDataEntityOutputDataType.Phase, null );

            // Index 2 = Frequency
            WriteOutputForDevice( writer, index[2], entity.Name, extraction.OutputFrequency, null, avgValue, XmcStaticDataEntityOutputDataType.Magnitude, null );
        }

        /// <summary>
        /// Writes the output configuration to be applied to the entity.
        /// </summary>
        /// <param name="writer"> The <see cref="System.Xml.XmlWriter"/> to use for signal tag creation. </param>
        /// <param name="localId"> The local index of the device output. </param>
        /// <param name="name"> The entity name. </param>
        /// <param name="magnitude"> Extraction processing <see cref="XmcExtractionOutput"/> for amplitude (nullable). </param>
        /// <param name="phase"> Extraction processing <see cref="XmcExtractionOutput"/> for phase (nullable). </param>
        /// <param name="averagingParameter"> Averaging parameter. </param>
        /// <param name="outputDataType"> Output data type (only valid for scalar entities) </param>
        /// <param name="alarm"> Optional fixed limit alarm. </param>
        private static void WriteOutputForDevice( System.Xml.XmlWriter writer, int localId, string name, XmcExtractionOutput magnitude, XmcExtractionOutput phase, float averagingParameter, XmcStaticDataEntityOutputDataType outputDataType, XmcFixedLimitAlarm alarm )
        {
            // Output
            writer.WriteStartElement( Xml.Elements.Output );
            // The list index comes from the entity's position among all static data entities of
            // its processing block in device order, so reordering or adding entities shifts these
            // indices.
            writer.WriteAttributeString( Xml.Attributes.Output.ListIndex, System.Xml.XmlConvert.ToString( localId ) );
            writer.WriteAttributeString( Xml.Attributes.Name, name );

            // At least one of magnitude and phase must be given; with both missing there is no
            // signal to select and the method throws.
            if ( magnitude != null && phase != null )
            {
                writer.WriteAttributeString( Xml.Attributes.Output.SignalSelection, Xml.Attributes.Values.Output.SignalSelection.Amplitude_and_Phase );
            }
            else if ( magnitude != null )
            {
                writer.WriteAttributeString( Xml.Attributes.Output.SignalSelection, Xml.Attributes.Values.Output.SignalSelection.Amplitude );
            }
            else if ( phase != null )
            {
                writer.WriteAttributeString( Xml.Attributes.Output.SignalSelection, Xml.Attributes.Values.Output.SignalSelection.Phase );
            }
            else
            {
                throw new NotSupportedException();
            }

            if ( magnitude != null )
                writer.WriteAttributeString( Xml.Attributes.Output.AmplitudeOutputIndex, System.Xml.XmlConvert.ToString( magnitude.Index ) );
            if ( phase != null )
                writer.WriteAttributeString( Xml.Attributes.Output.PhaseOutputIndex, System.Xml.XmlConvert.ToString( phase.Index ) );

            // DataType reuses the signal selection value names; only Magnitude and Phase are
            // mapped and any other value throws.
            switch ( outputDataType )
            {
            case XmcStaticDataEntityOutputDataType.Magnitude:
                writer.WriteAttributeString( Xml.Attributes.Output.DataType, Xml.Attributes.Values.Output.SignalSelection.Amplitude );
                break;
            case XmcStaticDataEntityOutputDataType.Phase:
                writer.WriteAttributeString( Xml.Attributes.Output.DataType, Xml.Attributes.Values.Output.SignalSelection.Phase );
                break;

            default:
                throw new NotSupportedException();
            }

            // The same attribute carries the averaging parameter whether or not an alarm follows;
            // callers pass 1 when averaging is disabled.
            writer.WriteAttributeString( Xml.Attributes.Output.AlarmOrFilteringParameter,
                                         System.Xml.XmlConvert.ToString( averagingParameter ) );

            // A disabled or absent alarm writes no hysteresis, delay, regions or limits; only the
            // averaging parameter above is present in that case.
            if ( ( alarm != null ) && ( !alarm.IsDisabled ) )
            {
                // Alarm limits and hysteresis are given in the alarm's own unit and the entity's
                // preferred rectifier; the device wants reference units under the measured data
                // rectifier, so each value is first converted to the reference unit and then
                // between rectifiers.
                ConversionHandler convertDataToDeviceFormat =
                    ( value ) =>
                    {
                        var deviceRectifier = alarm.Entity.PreferredRectifier;
                        var referenceRectifier = alarm.Entity.MeasuredDataRectifier;
                        var referenceValue = alarm.LimitsUnit.ConvertToReference( value );
                        return deviceRectifier.ConvertTo( referenceRectifier, referenceValue );
                    };

                // Hysteresis goes through the same conversion as the limits so that it stays in
                // the same unit and rectifier as the thresholds it applies to.
                writer.WriteAttributeString( Xml.Attributes.Output.AlarmOrFilteringHysteresis,
                                             System.Xml.XmlConvert.ToString( convertDataToDeviceFormat( alarm.Hysteresis ) ) );
                // XMC expect the value in seconds here (VM600 uses milliseconds)
                writer.WriteAttributeString( Xml.Attributes.Output.AlarmOrFilteringTimeDelay,
                                             System.Xml.XmlConvert.ToString( (float)alarm.TimeDelay.TotalSeconds ) );

                // The data is XMC "Region_t" (as referred in the XML schema)
                writer.WriteElementString( Xml.Elements.Output.Region,
                                           System.Xml.XmlConvert.ToString( (byte)alarm.Regions[0] ) );
                // Regions hold one more entry than Limits: region 0 is written first, then each
                // limit is followed by the region above it. For two limits the sequence is
                // Region[0], Limit[0], Region[1], Limit[1], Region[2]; a Regions list shorter than
                // Limits.Count + 1 throws here.
                for ( int counter = 0 ; counter < alarm.Limits.Count ; counter++ )
                {
                    writer.WriteElementString( Xml.Elements.Output.Limit,
                                               System.Xml.XmlConvert.ToString( convertDataToDeviceFormat( alarm.Limits[counter] ) ) );
                    writer.WriteElementString( Xml.Elements.Output.Region,
                                               System.Xml.XmlConvert.ToString( (byte)alarm.Regions[counter + 1] ) );
                }
            }

            writer.WriteEndElement(); // Output
        }

        #endregion Dynamic

        private delegate float ConversionHandler( float value );

        private const string NAMESPACE = @"ch.AlraBex.Lantaria.Server.Xmc16Com.Configuration";
        private static readonly LantariaXmlSchemaValidator m_xmlValidator =
            new LantariaXmlSchemaValidator( Assembly.GetExecutingAssembly(), XmcRackCompatibleCardDeviceConfiguration.VM600_XMC_RACK_COMPATIBLE_CARD_SCHEMA_FULL_NAME );
        private const float NO_AVERAGE_VALUE = 1f;
    }
}

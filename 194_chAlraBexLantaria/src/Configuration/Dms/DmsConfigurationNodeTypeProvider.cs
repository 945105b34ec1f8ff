using System;
using System.Resources;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.Configuration.Dms
{
    /// <summary>
    /// Provides the well known <see cref="ConfigurationNodeType"/> for the DMS subsystem.
    /// </summary>
    public static class DmsConfigurationNodeTypeProvider
    {
        /// <summary>
        /// Gets the node type for a Measurement block.
        /// </summary>
        public static readonly ConfigurationNodeType DmsMeasurementBlock = new ConfigurationNodeType("DmsMeasurementBlock", ConfigurationNodeTypeProvider.HardwareGroup);

        /// <summary>
        /// Gets the node type for a DMS module.
        /// </summary>
        public static readonly ConfigurationNodeType DmsModule = new ConfigurationNodeType("DmsModule", ConfigurationNodeTypeProvider.HardwareDevice);

        /// <summary>
        /// Gets the node type for a DMS processing block.
        /// </summary>
        public static readonly ConfigurationNodeType DmsProcessingBlock = new ConfigurationNodeType("DmsProcessingBlock", ConfigurationNodeTypeProvider.ProcessingBlock);

        /// <summary>
        /// Gets the node type for a DMS data entity.
        /// </summary>
        public static readonly ConfigurationNodeType DmsDataEntity = new ConfigurationNodeType("DmsDataEntity", ConfigurationNodeTypeProvider.DataEntity);

        /// <summary>
        /// Gets the node type for a DMS logical function.
        /// </summary>
        public static readonly ConfigurationNodeType DmsLogicalFunction = new ConfigurationNodeType("DmsLogicalFunction", ConfigurationNodeTypeProvider.LogicalFunction);
        
        /// <summary>
        /// Gets the node type for a DMS analog output.
        /// </summary>
        public static readonly ConfigurationNodeType DmsAnalogOutput = new ConfigurationNodeType("DmsAnalogOutput", ConfigurationNodeTypeProvider.AnalogOutput);

        /// <summary>
        /// Gets the node type for a DMS relay.
        /// </summary>
        public static readonly ConfigurationNodeType DmsRelay = new ConfigurationNodeType("DmsRelay", ConfigurationNodeTypeProvider.Relay);
        /// <summary>
        /// Gets the id of the power supply DC 1 processing block.
        /// </summary>
        public static readonly Guid DCCh1 = new Guid("00000000-0103-f493-26c0-5e838a6db8e0");

        /// <summary>
        /// Gets the id of the power supply DC 2 processing block.
        /// </summary>
        public static readonly Guid DcCh2 = new Guid("00000000-0103-f4b5-26c0-5e838a6db8e0");

        /// <summary>
        /// Gets the id of the power supply AUX processing block.
        /// </summary>
        public static readonly Guid DCAux = new Guid("00000000-0103-f4d3-26c0-5e838a6db8e0");

        /// <summary>
        /// Gets the id of the digital power supply 1V2 processing block.
        /// </summary>
        public static readonly Guid DigitalPowerSupply_1V2 = new Guid("00000000-0103-f28a-26c0-5e838a6db8e0");
        /// <summary>
        /// Gets the id of the digital power supply 2V5 processing block.
        /// </summary>
        public static readonly Guid DigitalPowerSupply_2V5 = new Guid("00000000-0103-ff6d-26c0-5e838a6db8e0");

        /// <summary>
        /// Gets the id of the digital power supply 3V3 processing block.
        /// </summary>
        public static readonly Guid DigitalPowerSupply_3V3 = new Guid("00000000-0103-ffb4-26c0-5e838a6db8e0");
        /// <summary>
        /// Gets the id of the digital power supply 5V3 processing block.
        /// </summary>
        public static readonly Guid DigitalPowerSupply_5V3 = new Guid("00000000-0103-ff33-26c0-5e838a6db8e0");

        /// <summary>
        /// Gets the id of the digital power supply 5V0 processing block.
        /// </summary>
        public static readonly Guid DigitalPowerSupply_5V0 = new Guid("00000000-0103-ff43-26c0-5e838a6db8e0");
        /// <summary>
        /// Gets the id of the digital power supply 1V0 processing block.
        /// </summary>
        public static readonly Guid DigitalPowerSupply_1V0 = new Guid("00000000-0103-f0f0-26c0-5e838a6db8e0");
        /// <summary>
        /// Gets the id of the analogue power supply 1V8 processing block.
        /// </summary>
        public static readonly Guid AnaloguePowerSupply_1V8 = new Guid("00000000-0103-f20b-26c0-5e838a6db8e0");

        /// <summary>
        /// Gets the id of the analogue power supply 3V3 processing block.
        /// </summary>
        public static readonly Guid AnaloguePowerSupply_3V3 = new Guid("00000000-0103-f1d3-26c0-5e838a6db8e0");

        /// <summary>
        /// Gets the id of the analogue power supply 5V0 processing block.
        /// </summary>
        public static readonly Guid AnaloguePowerSupply_5V0 = new Guid("00000000-0103-f2f8-26c0-5e838a6db8e0");

        /// <summary>
        /// Gets the id of the dynamic channel 1 CMV processing block.
        /// </summary>
        public static readonly Guid DynamicChannel1_CMV = new Guid("00000000-0103-ec84-26c0-5e838a6db8e0");

        /// <summary>
        /// Gets the id of the dynamic channel 2 CMV processing block.
        /// </summary>
        public static readonly Guid DynamicChannel2_CMV = new Guid("00000000-0103-ec1a-26c0-5e838a6db8e0");

        /// <summary>
        /// Gets the id of the DMS voltage processing block.
        /// </summary>
        public static readonly Guid DmsXtranVoltageProcessingBlock = new Guid("00000000-0103-ebe8-26c0-5e838a6db8e0");

        /// <summary>
        /// Gets the id of the temperature processing block.
        /// </summary>
        public static readonly Guid TemperatureProcessingBlock = new Guid("00000000-0103-f534-26c0-5e838a6db8e0");

        /// <summary>
        /// Gets the id of the temperature digital processing block.
        /// </summary>
        public static readonly Guid TemperatureDigitalCard = new Guid("00000000-0103-efe3-26c0-5e838a6db8e0");

        /// <summary>
        /// Gets the node type for an XMTRAN module.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXtranModule = new ConfigurationNodeType("DmsXtranModule", DmsModule);
        /// <summary>
        /// Gets the node type for an XMTRAN input channel.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXtranInputChannel = new ConfigurationNodeType("DmsXtranInputChannel", ConfigurationNodeTypeProvider.Point);

        /// <summary>
        /// Gets the node type for an XMTRAN dynamic input channel.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXtranDynamicInputChannel = new ConfigurationNodeType("DmsXtranDynamicInputChannel", DmsXtranInputChannel);

        /// <summary>
        /// Gets the node type for an XMTRAN tacho input channel.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXtranTachoInputChannel = new ConfigurationNodeType("DmsXtranTachoInputChannel", DmsXtranInputChannel);
        /// <summary>
        /// Gets the node type for an XMTRAN DC input channel.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXtranDcInputChannel = new ConfigurationNodeType("DmsXtranDcInputChannel", DmsXtranInputChannel);
        /// <summary>
        /// Gets the node type for an XMTRAN processing block.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXtranProcessingBlock = new ConfigurationNodeType("DmsXtranProcessingBlock", DmsProcessingBlock);
        /// <summary>
        /// Gets the node type for an XMTRAN AAB processing block.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXtranAabProcessingBlock = new ConfigurationNodeType("DmsXtranAbsoluteProcessingBlock", DmsXtranProcessingBlock);

        /// <summary>
        /// Gets the node type for an XMTRAN AAB processing block main path.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXtranAabProcessingBlockMainPath = new ConfigurationNodeType("DmsXtranAbsoluteProcessingBlockMainPath", ConfigurationNodeTypeProvider.Section);
        /// <summary>
        /// Gets the node type for an XMTRAN AAB processing block secondary path.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXtranAabProcessingBlockSecondaryPath = new ConfigurationNodeType("DmsXtranAbsoluteProcessingBlockSecondaryPath", ConfigurationNodeTypeProvider.Section);
        /// <summary>
        /// Gets the node type for an XMTRAN CR processing block.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXtranShaftRelativeProcessingBlock = new ConfigurationNodeType("DmsXtranShaftRelativeProcessingBlock", DmsXtranProcessingBlock);
        /// <summary>
        /// Gets the node type for an XMTRAN CR processing block main path.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXtranShaftRelativeProcessingBlockMainPath = new ConfigurationNodeType("DmsXtranShaftRelativeProcessingBlockMainPath", ConfigurationNodeTypeProvider.Section);

        /// <summary>
        /// Gets the node type for an XMTRAN CR processing block secondary path.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXtranShaftRelativeProcessingBlockSecondaryPath = new ConfigurationNodeType("DmsXtranShaftRelativeProcessingBlockSecondaryPath", ConfigurationNodeTypeProvider.Section);
        /// <summary>
        /// Gets the node type for an XMTRAN TACHO processing block.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXtranTachoProcessingBlock = new ConfigurationNodeType("DmsXtranTachoProcessingBlock", DmsXtranProcessingBlock);
        /// <summary>
        /// Gets the node type for an XMTRAN position processing block.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXtranPositionProcessingBlock = new ConfigurationNodeType("DmsXtranPositionProcessingBlock", DmsXtranProcessingBlock);
        /// <summary>
        /// Gets the node type for an XMTRAN NB processing block.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXtranNbProcessingBlock = new ConfigurationNodeType("DmsXtranNotchBiasProcessingBlock", DmsXtranProcessingBlock);

        /// <summary>
        /// Gets the node type for an XMTRAN NB processing block main path.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXtranNbProcessingBlockMainPath = new ConfigurationNodeType("DmsXtranNotchBiasProcessingBlockMainPath", ConfigurationNodeTypeProvider.Section);
        /// <summary>
        /// Gets the node type for an XMTRAN BBP processing block.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXtranBbpProcessingBlock = new ConfigurationNodeType("DmsXtranBridgeProcessingBlock", DmsXtranProcessingBlock);
        /// <summary>
        /// Gets the node type for an XMTRAN BBP processing block main path.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXtranBbpProcessingBlockMainPath = new ConfigurationNodeType("DmsXtranBridgeProcessingBlockMainPath", ConfigurationNodeTypeProvider.Section);
        /// <summary>
        /// Gets the node type for an XMTRAN BBP processing block secondary path.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXtranBbpProcessingBlockSecondaryPath = new ConfigurationNodeType("DmsXtranBridgeProcessingBlockSecondaryPath", ConfigurationNodeTypeProvider.Section);
        /// <summary>
        /// Gets the node type for an XMTRAN dual shaft relative processing block.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXtranDualShaftRelativeProcessingBlock = new ConfigurationNodeType("DmsXtranDualShaftRelativeProcessingBlock", 5,
                                                                                                                          new ConfigurationNodeType[]
                                                                                                                          {
                                                                                                                              DmsXtranProcessingBlock,
                                                                                                                              ConfigurationNodeTypeProvider.Point
                                                                                                                          });
        /// <summary>
        /// Gets the node type for an XMTRAN logical function.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXtranLogicalFunction = new ConfigurationNodeType("DmsXtranLogicalFunction", DmsLogicalFunction);
        /// <summary>
        /// Gets the node type for an XMTRAN basic logical function.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXtranBasicLogicalFunction = new ConfigurationNodeType("DmsXtranBasicLogicalFunction", DmsXtranLogicalFunction);
        /// <summary>
        /// Gets the node type for an XMTRAN advanced logical function.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXtranAdvancedLogicalFunction = new ConfigurationNodeType("DmsXtranAdvancedLogicalFunction", DmsXtranLogicalFunction);
        /// <summary>
        /// Gets the node type for an XMTRAN extraction.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXtranExtraction = new ConfigurationNodeType("DmsXtranExtraction", ConfigurationNodeTypeProvider.Extraction);
        /// <summary>
        /// Gets the node type for an XMTRAN time domain extraction.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXtranTimeDomainExtraction = new ConfigurationNodeType("DmsXtranTimeDomainExtraction", DmsXtranExtraction);
        /// <summary>
        /// Gets the node type for an XMTRAN frequency domain extraction.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXtranFrequencyDomainExtraction = new ConfigurationNodeType("DmsXtranFrequencyDomainExtraction", DmsXtranExtraction);
        /// <summary>
        /// Gets the node type for an XMTRAN speed extraction.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXtranSpeedExtraction = new ConfigurationNodeType("DmsXtranSpeedExtraction", DmsXtranExtraction);
        /// <summary>
        /// Gets the node type for an XMTRAN position extraction.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXtranPositionExtraction = new ConfigurationNodeType("DmsXtranPositionExtraction", DmsXtranExtraction);
        /// <summary>
        /// Gets the node type for an XMTRAN data entity.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXtranDataEntity = new ConfigurationNodeType("DmsXtranDataEntity", ConfigurationNodeTypeProvider.DataEntity);
        /// <summary>
        /// Gets the node type for an XMTRAN static data entity.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXtranStaticDataEntity = new ConfigurationNodeType("DmsXtranStaticDataEntity", DmsXtranDataEntity);
        /// <summary>
        /// Gets the node type for an XMTRAN scalar data entity.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXtranScalarDataEntity = new ConfigurationNodeType("DmsXtranScalarDataEntity",
                                                                                                               new ConfigurationNodeType[]
                                                                                                               {
                                                                                                                   DmsXtranStaticDataEntity,
                                                                                                                   ConfigurationNodeTypeProvider.ScalarDataEntity
                                                                                                               });
        /// <summary>
        /// Gets the node type for an XMTRAN device scalar data entity.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXtranDeviceScalarDataEntity = new ConfigurationNodeType("DmsXtranDeviceScalarDataEntity", DmsXtranScalarDataEntity);
        /// <summary>
        /// Gets the node type for an XMTRAN vector data entity.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXtranVectorDataEntity = new ConfigurationNodeType("DmsXtranVectorDataEntity",
                                                                                                               new ConfigurationNodeType[]
                                                                                                               {
                                                                                                                   DmsDataEntity,
                                                                                                                   ConfigurationNodeTypeProvider.VectorDataEntity
                                                                                                               });
        /// <summary>
        /// Gets the node type for an XMTRAN phasor data entity.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXtranPhasorDataEntity = new ConfigurationNodeType("DmsXtranPhasorDataEntity",
                                                                                                               new ConfigurationNodeType[]
                                                                                                               {
                                                                                                                   DmsDataEntity,
                                                                                                                   ConfigurationNodeTypeProvider.PhasorDataEntity
                                                                                                               });
        /// <summary>
        /// Gets the node type for an XMTRAN frequency line data entity.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXtranFrequencyLineDataEntity = new ConfigurationNodeType("DmsXtranFrequencyLineDataEntity",
                                                                                                                      new ConfigurationNodeType[]
                                                                                                                      {
                                                                                                                          DmsDataEntity,
                                                                                                                          ConfigurationNodeTypeProvider.FrequencyLineDataEntity
                                                                                                                      });
        /// <summary>
        /// Gets the node type for an XMTRAN waveform data entity.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXtranWaveformDataEntity = new ConfigurationNodeType("DmsXtranWaveformDataEntity",
                                                                                                                  new ConfigurationNodeType[]
                                                                                                                  {
                                                                                                                      DmsDataEntity,
                                                                                                                      ConfigurationNodeTypeProvider.WaveformDataEntity
                                                                                                                  });
        /// <summary>
        /// Gets the node type for an XMTRAN spectrum data entity.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXtranSpectrumDataEntity = new ConfigurationNodeType("DmsXtranSpectrumDataEntity",
                                                                                                                   new ConfigurationNodeType[]
                                                                                                                   {
                                                                                                                       DmsDataEntity,
                                                                                                                       ConfigurationNodeTypeProvider.SpectrumDataEntity
                                                                                                                   });
        /// <summary>
        /// Gets the node type for an XMTRAN orbit data entity.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXtranOrbitDataEntity = new ConfigurationNodeType("DmsXtranOrbitDataEntity",
                                                                                                               new ConfigurationNodeType[]
                                                                                                               {
                                                                                                                   DmsDataEntity,
                                                                                                                   ConfigurationNodeTypeProvider.OrbitDataEntity
                                                                                                               });
        /// <summary>
        /// Gets the node type for an XMTRAN filtered orbit data entity.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXtranFilteredOrbitDataEntity = new ConfigurationNodeType("DmsXtranFilteredOrbitDataEntity",
                                                                                                                       new ConfigurationNodeType[]
                                                                                                                       {
                                                                                                                           DmsDataEntity,
                                                                                                                           ConfigurationNodeTypeProvider.OrbitDataEntity
                                                                                                                       });
        /// <summary>
        /// Gets the node type for an XMTRAN SMAX data entity.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXtranSElteToEntity = new ConfigurationNodeType("DmsXtranSElteToEntity",
                                                                                                               new ConfigurationNodeType[]
                                                                                                               {
                                                                                                                   DmsDataEntity,
                                                                                                                   ConfigurationNodeTypeProvider.VectorDataEntity
                                                                                                               });
        /// <summary>
        /// Gets the node type for an XMTRAN direct data entity.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXtranDirectDataEntity = new ConfigurationNodeType("DmsXtranDirectDataEntity",
                                                                                                                 new ConfigurationNodeType[]
                                                                                                                 {
                                                                                                                     DmsDataEntity,
                                                                                                                     ConfigurationNodeTypeProvider.WaveformDataEntity
                                                                                                                 });
        /// <summary>
        /// Gets the node type for an XMTRAN Cartesian pair data entity.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXtranCartesianPairDataEntity = new ConfigurationNodeType("DmsXtranCartesianPairDataEntity",
                                                                                                                       new ConfigurationNodeType[]
                                                                                                                       {
                                                                                                                           DmsXtranStaticDataEntity,
                                                                                                                           ConfigurationNodeTypeProvider.CartesianDataEntity
                                                                                                                       });
        /// <summary>
        /// Gets the node type for an XMTRAN Shaft centerline data entity.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXtranShaftCenterlineDataEntity = new ConfigurationNodeType("DmsXtranShaftCenterLineDataEntity",
                                                                                                                          new ConfigurationNodeType[]
                                                                                                                          {
                                                                                                                              DmsDataEntity,
                                                                                                                              DmsXtranCartesianPairDataEntity
                                                                                                                          });
        /// <summary>
        /// Gets the node type for an XMTRAN Full Spectrum data entity.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXtranFullSpectrumDataEntity = new ConfigurationNodeType("DmsXtranFullSpectrumDataEntity",
                                                                                                                         new ConfigurationNodeType[]
                                                                                                                         {
                                                                                                                             DmsDataEntity,
                                                                                                                             ConfigurationNodeTypeProvider.SpectrumDataEntity
                                                                                                                         });
        /// <summary>
        /// Gets the node type for an XMTRAN fixed limit alarm.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXtranFixedLimitAlarm = new ConfigurationNodeType("DmsXtranFixedLimitAlarm",
                                                                                                                ConfigurationNodeTypeProvider.Alarm);
        /// <summary>
        /// Gets the node type for an XMTRAN fixed amplitude limit alarm.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXtranAmplitudeFixedLimitAlarm = new ConfigurationNodeType("DmsXtranAmplitudeFixedLimitAlarm", DmsXtranFixedLimitAlarm);
        /// <summary>
        /// Gets the node type for an XMTRAN fixed phase limit alarm.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXtranPhaseFixedLimitAlarm = new ConfigurationNodeType("DmsXtranPhaseFixedLimitAlarm", DmsXtranFixedLimitAlarm);
        /// <summary>
        /// Gets the node type for an XMTRAN fixed frequency limit alarm.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXtranFrequencyFixedLimitAlarm = new ConfigurationNodeType("DmsXtranFrequencyFixedLimitAlarm", DmsXtranFixedLimitAlarm);
        /// <summary>
        /// Gets the node type for an XMTRAN relay.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXtranRelay = new ConfigurationNodeType("DmsXtranRelay", DmsRelay);
        /// <summary>
        /// Gets the node type for an XMTRAN analog output.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXtranAnalogOutput = new ConfigurationNodeType("DmsXtranAnalogOutput", DmsAnalogOutput);

        /// <summary>
        /// Gets the contextual point name for a Dual Shaft Relative processing block X signal.
        /// </summary>
        public static readonly ContextualPointName DualShaftRelativeXContextualPointName = new ContextualPointName(new Guid("2b42e4ed-9e13-40da-9b6d-97c8f10e0ba3"));

        /// <summary>
        /// Gets the contextual point name for a Dual Shaft Relative processing block Y signal.
        /// </summary>
        public static readonly ContextualPointName DualShaftRelativeYContextualPointName = new ContextualPointName(new Guid("757d4e4a-7b8c-4582-b4a4-30edcb8ddacf"));

        /// <summary>
        /// Gets the node type for an Xstat module.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXstatModule = new ConfigurationNodeType("DmsXstatModule", DmsXtranModule);

        /// <summary>
        /// Gets the node type for an XMSI module.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXmsiModule = new ConfigurationNodeType("DmsXmsiModule", DmsModule);

        /// <summary>
        /// Gets the node type for an XMSI fieldbus memory map.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXmsiFieldbusMemoryMap = new ConfigurationNodeType("DmsXmsiFieldbusMemoryMap");

        /// <summary>
        /// Gets the node type for an XMRSI logical function.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXmsiLogicalFunction = new ConfigurationNodeType("DmsXmsiLogicalFunction", DmsLogicalFunction);
        /// <summary>
        /// Gets the node type for an XMRSI basic logical function.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXmsiBasicLogicalFunction = new ConfigurationNodeType("DmsXstatBasicLogicalFunction", DmsXmsiLogicalFunction);

        /// <summary>
        /// Gets the node type for an XMRSI advanced logical function.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXmsiAdvancedLogicalFunction = new ConfigurationNodeType("DmsXstatAdvancedLogicalFunction", DmsXmsiLogicalFunction);

        /// <summary>
        /// Gets the node type for an XMRSI relay.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXmsiRelay = new ConfigurationNodeType("DmsXmsiRelay", DmsRelay);

        /// <summary>
        /// Gets the node type for an XMRSI floating constant.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXmsiFloatConstant = new ConfigurationNodeType("DmsXmsiFloatConstant");
    
        /// <summary>
        /// Gets the node type for an XMRSI integer constant.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXmsiIntegerConstant = new ConfigurationNodeType("DmsXmsiIntegerConstant");

        /// <summary>
        /// Gets the node type for an XMRSI boolean constant.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXmsiBooleanConstant = new ConfigurationNodeType("DmsXmsiBooleanConstant");

        /// <summary>
        /// Gets the node type for an XMRSI Profibus port.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXmsiProfibusPort = new ConfigurationNodeType("DmsXmsiProfibusPort");

        /// <summary>
        /// Gets the node type for an XMRSI Profinet port.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXmsiProfinetPort = new ConfigurationNodeType("DmsXmsiProfinetPort");

        /// <summary>
        /// Gets the node type for an XMRSI slot.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXmsiSlot = new ConfigurationNodeType("DmsXmsiSlot");

        /// <summary>
        /// Gets the node type for an XMRSI Modbus port.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXmsiModbusPort = new ConfigurationNodeType("DmsXmsiModbusPort");

        /// <summary>
        /// Gets the node type for an XMRSI Goose interface.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXmsiGooseInterface = new ConfigurationNodeType("DmsXmsiGooseInterface");

        /// <summary>
        /// Gets the node type for an XMRSI fieldbus register.
        /// </summary>
        public static readonly ConfigurationNodeType DmsXmsiFieldbusRegister = new ConfigurationNodeType("DmsXmsiFieldbusRegister");

        /// <summary>
        /// Runs once per application domain, before any static member of this class is first used.
        /// The C# rules fix the order: all static field initializers above run first, in the order
        /// they appear in the file, and then this body runs. That order matters for the node types
        /// that are built from other node types in this class. For example, DmsXtranModule is built
        /// from DmsModule, DmsXtranDynamicInputChannel from DmsXtranInputChannel, and
        /// DmsXtranShaftCenterlineDataEntity from DmsXtranCartesianPairDataEntity. Each of these
        /// must be declared below the type it refers to. If one is moved above its base, it sees a
        /// null reference during initialization. Because this class has an explicit static
        /// constructor, the runtime does not start type initialization early. The resource
        /// registration below therefore happens only when the class is first touched, not when the
        /// assembly loads. If any initializer or this body throws, the type stays unusable, and
        /// later access raises TypeInitializationException.
        /// </summary>
        static DmsConfigurationNodeTypeProvider()
        {
            // Register resource providers
            ResourceManager resourceManager = new ResourceManager(typeof(DmsConfigurationNodeTypeProvider));
            // A ResourceManager built from a Type uses that type's full name as its base name and
            // searches the type's own assembly. Here it looks for the embedded resources named
            // after ch.AlraBex.Lantaria.Configuration.Dms.DmsConfigurationNodeTypeProvider. If the
            // class is renamed or moved to another namespace, that embedded resource must be
            // renamed to match. Otherwise lookups fail at run time with
            // MissingManifestResourceException, not when the code compiles. The key DMS_Hardware
            // is the name other code uses to ask LantariaResourceHelper for hardware display strings.
            // Changing the key breaks every caller that looks up strings by the old name.
            LantariaResourceHelper.RegisterResourceProvider("DMS_Hardware", resourceManager);
            // The same ResourceManager instance is registered again, under the measurement key.
            // Measurement, hardware and signal strings therefore all come from one resource set.
            // Lookups under any of the three keys resolve against the same entries and the same
            // culture fallback chain. Splitting them into separate resource files would need a
            // separate ResourceManager for each key.
            LantariaResourceHelper.RegisterResourceProvider("DMS_Measurement", resourceManager);
            // This registers the third key against the same shared ResourceManager, this time for
            // localized signal names. The three registrations are independent, so their order
            // among themselves has no effect on lookups. They all complete before any code outside
            // the class can use a member of this class. Code that reads these keys before the
            // class has been initialized, for example before Register has been called, gets
            // whatever LantariaResourceHelper returns for an unregistered key.
            LantariaResourceHelper.RegisterResourceProvider("DMS_Signal", resourceManager);
        }

        /// <summary>
        /// The empty body exists so callers can force type initialization on purpose. Calling any
        /// static method of a class with an explicit static constructor makes the runtime run the
        /// static initializers and the static constructor first. A call to Register therefore
        /// builds every node type and identifier above and registers the three resource keys. It
        /// does this without touching any particular field. Further calls do nothing, because type
        /// initialization runs only once. The body must stay empty, or at least free of anything
        /// that depends on being called only once: the setup is meant to live in the static
        /// constructor, where the runtime guarantees it runs exactly once.
        /// </summary>
        internal static void Register()
        { }
    }
}

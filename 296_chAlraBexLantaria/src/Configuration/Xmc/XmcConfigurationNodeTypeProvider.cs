/*
 * Declares the XMC configuration node types as static fields. Each type is built from a name,
 * sometimes a number, and one or two types it is based on, so together they form a hierarchy under
 * the shared types of ConfigurationNodeTypeProvider. Alongside these sit fixed Guid identifiers
 * for voltage and temperature values and five ContextualPointName instances. The static
 * constructor then registers one ResourceManager for this class under three resource keys. Static
 * field initializers run in textual order, so any type that names another XMC type as a base must
 * stay declared below it; calling Register forces all of this to run.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Resources;
using System;
using System.Resources;

namespace ch.AlraBex.Lantaria.Configuration.Xmc;
/// <summary>
/// Provides accessors and instanciation operations for XMC specific defined configuration node types
/// </summary>
public static class XmcConfigurationNodeTypeProvider
{
  /// <summary>
  /// The three card types share the number 1 and the single base RackCompatibleCard, and differ
  /// only in name. XmccCard and XmcvCard take their name through nameof, while XmcvsCard spells it
  /// as a literal, so renaming the field updates the first two names but not the third.
  /// </summary>
  public static readonly ConfigurationNodeType XmccCard = new ConfigurationNodeType(nameof (XmccCard), new int?(1), new ConfigurationNodeType[1]
  {
    ConfigurationNodeTypeProvider.RackCompatibleCard
  });
  public static readonly ConfigurationNodeType XmcvCard = new ConfigurationNodeType(nameof (XmcvCard), new int?(1), new ConfigurationNodeType[1]
  {
    ConfigurationNodeTypeProvider.RackCompatibleCard
  });
  public static readonly ConfigurationNodeType XmcvsCard = new ConfigurationNodeType("XmcvsCard", new int?(1), new ConfigurationNodeType[1]
  {
    ConfigurationNodeTypeProvider.RackCompatibleCard
  });
  /// <summary>
  /// XmcProcessingBlock passes no number and is the common base of the five numbered processing
  /// block types below. Those types must stay declared after it, because a static field read before
  /// its initializer has run is still null, and their base array would then hold null.
  /// </summary>
  public static readonly ConfigurationNodeType XmcProcessingBlock = new ConfigurationNodeType(nameof (XmcProcessingBlock), new ConfigurationNodeType[1]
  {
    ConfigurationNodeTypeProvider.ProcessingBlock
  });
  /// <summary>
  /// The processing block subtypes carry the numbers 1 to 5, one each, in declaration order from
  /// the tacho block through the one second aggregation block, so no two siblings under
  /// XmcProcessingBlock share a number.
  /// </summary>
  public static readonly ConfigurationNodeType XmcTachoProcessingBlock = new ConfigurationNodeType("XmcTachoProcessingBlock", new int?(1), new ConfigurationNodeType[1]
  {
    XmcConfigurationNodeTypeProvider.XmcProcessingBlock
  });
  public static readonly ConfigurationNodeType XmcDynamicProcessingBlock = new ConfigurationNodeType("XmcDynamicProcessingBlock", new int?(2), new ConfigurationNodeType[1]
  {
    XmcConfigurationNodeTypeProvider.XmcProcessingBlock
  });
  /// <summary>
  /// The dual shaft, absolute shaft and one second aggregation blocks list Point as a second base
  /// next to XmcProcessingBlock, which the tacho and dynamic blocks do not.
  /// </summary>
  public static readonly ConfigurationNodeType XmcDualShaftRelativeProcessingBlock = new ConfigurationNodeType("XmcDualShaftRelativeProcessingBlock", new int?(3), new ConfigurationNodeType[2]
  {
    XmcConfigurationNodeTypeProvider.XmcProcessingBlock,
    ConfigurationNodeTypeProvider.Point
  });
  public static readonly ConfigurationNodeType XmcAbsoluteShaftProcessingBlock = new ConfigurationNodeType("XmcAbsoluteShaftProcessingBlock", new int?(4), new ConfigurationNodeType[2]
  {
    XmcConfigurationNodeTypeProvider.XmcProcessingBlock,
    ConfigurationNodeTypeProvider.Point
  });
  public static readonly ConfigurationNodeType XmcOneSecondSpectralDataAggregationProcessingBlock = new ConfigurationNodeType("XmcOneSecondSpectralDataAggregationProcessingBlock", new int?(5), new ConfigurationNodeType[2]
  {
    XmcConfigurationNodeTypeProvider.XmcProcessingBlock,
    ConfigurationNodeTypeProvider.Point
  });
  /// <summary>
  /// XmcInputChannel is based on Point and passes no number. Its two subtypes reuse 1 and 2, the
  /// same numbers the tacho and dynamic processing blocks carry, so the numbers repeat across
  /// different bases.
  /// </summary>
  public static readonly ConfigurationNodeType XmcInputChannel = new ConfigurationNodeType(nameof (XmcInputChannel), new ConfigurationNodeType[1]
  {
    ConfigurationNodeTypeProvider.Point
  });
  public static readonly ConfigurationNodeType XmcTachoInputChannel = new ConfigurationNodeType("XmcTachoInputChannel", new int?(1), new ConfigurationNodeType[1]
  {
    XmcConfigurationNodeTypeProvider.XmcInputChannel
  });
  public static readonly ConfigurationNodeType XmcDynamicInputChannel = new ConfigurationNodeType("XmcDynamicInputChannel", new int?(2), new ConfigurationNodeType[1]
  {
    XmcConfigurationNodeTypeProvider.XmcInputChannel
  });
  /// <summary>
  /// XmcExtractionProcessing groups the four extraction kinds below under Extraction, and none of
  /// these five types passes a number.
  /// </summary>
  public static readonly ConfigurationNodeType XmcExtractionProcessing = new ConfigurationNodeType("XmcExtractionProcessing", new ConfigurationNodeType[1]
  {
    ConfigurationNodeTypeProvider.Extraction
  });
  public static readonly ConfigurationNodeType XmcSpeedExtraction = new ConfigurationNodeType(nameof (XmcSpeedExtraction), new ConfigurationNodeType[1]
  {
    XmcConfigurationNodeTypeProvider.XmcExtractionProcessing
  });
  public static readonly ConfigurationNodeType XmcTimeDomainExtraction = new ConfigurationNodeType(nameof (XmcTimeDomainExtraction), new ConfigurationNodeType[1]
  {
    XmcConfigurationNodeTypeProvider.XmcExtractionProcessing
  });
  public static readonly ConfigurationNodeType XmcFrequencyDomainExtraction = new ConfigurationNodeType("XmcFrequencyDomainExtraction", new ConfigurationNodeType[1]
  {
    XmcConfigurationNodeTypeProvider.XmcExtractionProcessing
  });
  public static readonly ConfigurationNodeType XmcDcExtraction = new ConfigurationNodeType(nameof (XmcDcExtraction), new ConfigurationNodeType[1]
  {
    XmcConfigurationNodeTypeProvider.XmcExtractionProcessing
  });
  /// <summary>
  /// XmcDataEntity is the root of the XMC data entities and splits into a static branch and a
  /// dynamic branch. Most leaves pair one of those branches with a matching generic entity type
  /// from ConfigurationNodeTypeProvider as a second base.
  /// </summary>
  public static readonly ConfigurationNodeType XmcDataEntity = new ConfigurationNodeType(nameof (XmcDataEntity), new ConfigurationNodeType[1]
  {
    ConfigurationNodeTypeProvider.DataEntity
  });
  public static readonly ConfigurationNodeType XmcStaticDataEntity = new ConfigurationNodeType("XmcStaticDataEntity", new ConfigurationNodeType[1]
  {
    XmcConfigurationNodeTypeProvider.XmcDataEntity
  });
  /// <summary>
  /// Each static entity pairs XmcStaticDataEntity with a generic entity type of the same kind; only
  /// the shaft centerline entity maps to a differently named type, CartesianDataEntity.
  /// </summary>
  public static readonly ConfigurationNodeType XmcScalarDataEntity = new ConfigurationNodeType("XmcScalarDataEntity", new ConfigurationNodeType[2]
  {
    XmcConfigurationNodeTypeProvider.XmcStaticDataEntity,
    ConfigurationNodeTypeProvider.ScalarDataEntity
  });
  public static readonly ConfigurationNodeType XmcVectorDataEntity = new ConfigurationNodeType("XmcVectorDataEntity", new ConfigurationNodeType[2]
  {
    XmcConfigurationNodeTypeProvider.XmcStaticDataEntity,
    ConfigurationNodeTypeProvider.VectorDataEntity
  });
  public static readonly ConfigurationNodeType XmcFrequencyLineDataEntity = new ConfigurationNodeType("XmcFrequencyLineDataEntity", new ConfigurationNodeType[2]
  {
    XmcConfigurationNodeTypeProvider.XmcStaticDataEntity,
    ConfigurationNodeTypeProvider.FrequencyLineDataEntity
  });
  public static readonly ConfigurationNodeType XmcPhasorDataEntity = new ConfigurationNodeType("XmcPhasorDataEntity", new ConfigurationNodeType[2]
  {
    XmcConfigurationNodeTypeProvider.XmcStaticDataEntity,
    ConfigurationNodeTypeProvider.PhasorDataEntity
  });
  public static readonly ConfigurationNodeType XmcShaftCenterlineDataEntity = new ConfigurationNodeType("XmcShaftCenterlineDataEntity", new ConfigurationNodeType[2]
  {
    XmcConfigurationNodeTypeProvider.XmcStaticDataEntity,
    ConfigurationNodeTypeProvider.CartesianDataEntity
  });
  /// <summary>
  /// XmcSElteToEntity has exactly the same two bases as XmcScalarDataEntity and differs from it
  /// only by name.
  /// </summary>
  public static readonly ConfigurationNodeType XmcSElteToEntity = new ConfigurationNodeType("XmcSElteToEntity", new ConfigurationNodeType[2]
  {
    XmcConfigurationNodeTypeProvider.XmcStaticDataEntity,
    ConfigurationNodeTypeProvider.ScalarDataEntity
  });
  public static readonly ConfigurationNodeType XmcDynamicDataEntity = new ConfigurationNodeType("XmcDynamicDataEntity", new ConfigurationNodeType[1]
  {
    XmcConfigurationNodeTypeProvider.XmcDataEntity
  });
  public static readonly ConfigurationNodeType XmcSpectrumDataEntity = new ConfigurationNodeType("XmcSpectrumDataEntity", new ConfigurationNodeType[2]
  {
    XmcConfigurationNodeTypeProvider.XmcDynamicDataEntity,
    ConfigurationNodeTypeProvider.SpectrumDataEntity
  });
  /// <summary>
  /// Unlike XmcSpectrumDataEntity, the full spectrum and one second aggregation spectrum entities
  /// sit directly under XmcDataEntity rather than XmcDynamicDataEntity, while still taking
  /// SpectrumDataEntity as their second base.
  /// </summary>
  public static readonly ConfigurationNodeType XmcFullSpectrumDataEntity = new ConfigurationNodeType(nameof (XmcFullSpectrumDataEntity), new ConfigurationNodeType[2]
  {
    XmcConfigurationNodeTypeProvider.XmcDataEntity,
    ConfigurationNodeTypeProvider.SpectrumDataEntity
  });
  public static readonly ConfigurationNodeType XmcOneSecondSpectralDataAggregationSpectrumDataEntity = new ConfigurationNodeType(nameof (XmcOneSecondSpectralDataAggregationSpectrumDataEntity), new ConfigurationNodeType[2]
  {
    XmcConfigurationNodeTypeProvider.XmcDataEntity,
    ConfigurationNodeTypeProvider.SpectrumDataEntity
  });
  public static readonly ConfigurationNodeType XmcWaveformDataEntity = new ConfigurationNodeType(nameof (XmcWaveformDataEntity), new ConfigurationNodeType[2]
  {
    XmcConfigurationNodeTypeProvider.XmcDynamicDataEntity,
    ConfigurationNodeTypeProvider.WaveformDataEntity
  });
  public static readonly ConfigurationNodeType XmcOrbitDataEntity = new ConfigurationNodeType(nameof (XmcOrbitDataEntity), new ConfigurationNodeType[2]
  {
    XmcConfigurationNodeTypeProvider.XmcDynamicDataEntity,
    ConfigurationNodeTypeProvider.OrbitDataEntity
  });
  /// <summary>
  /// XmcFilteredOrbitDataEntity names XmcOrbitDataEntity as its only base, so it reaches
  /// OrbitDataEntity and XmcDynamicDataEntity only through that parent and must stay declared after
  /// it.
  /// </summary>
  public static readonly ConfigurationNodeType XmcFilteredOrbitDataEntity = new ConfigurationNodeType("XmcFilteredOrbitDataEntity", new ConfigurationNodeType[1]
  {
    XmcConfigurationNodeTypeProvider.XmcOrbitDataEntity
  });
  /// <summary>
  /// XmcFixedLimitAlarm is the one XMC alarm type and is based directly on Alarm.
  /// </summary>
  public static readonly ConfigurationNodeType XmcFixedLimitAlarm = new ConfigurationNodeType("XmcFixedLimitAlarm", new ConfigurationNodeType[1]
  {
    ConfigurationNodeTypeProvider.Alarm
  });
  /// <summary>
  /// The auxiliary, principal and direct modes below are siblings under XmcAcquisitionMode, and
  /// none of them passes a number.
  /// </summary>
  public static readonly ConfigurationNodeType XmcAcquisitionMode = new ConfigurationNodeType(nameof (XmcAcquisitionMode), new ConfigurationNodeType[1]
  {
    ConfigurationNodeTypeProvider.AcquisitionMode
  });
  public static readonly ConfigurationNodeType XmcAuxiliaryAcquisitionMode = new ConfigurationNodeType("XmcAuxiliaryAcquisitionMode", new ConfigurationNodeType[1]
  {
    XmcConfigurationNodeTypeProvider.XmcAcquisitionMode
  });
  public static readonly ConfigurationNodeType XmcPrincipalAcquisitionMode = new ConfigurationNodeType("XmcPrincipalAcquisitionMode", new ConfigurationNodeType[1]
  {
    XmcConfigurationNodeTypeProvider.XmcAcquisitionMode
  });
  public static readonly ConfigurationNodeType XmcDirectAcquisitionMode = new ConfigurationNodeType("XmcDirectAcquisitionMode", new ConfigurationNodeType[1]
  {
    XmcConfigurationNodeTypeProvider.XmcAcquisitionMode
  });
  /// <summary>
  /// These Guid values are fixed identifiers, created once when the type initializes. Guid string
  /// parsing ignores case, so the mixed upper and lower case literals here parse the same way, and
  /// two spellings that differ only in case give equal values.
  /// </summary>
  public static readonly Guid VoltageProcessingBlock = new Guid("0CC536D7-A8CB-40D6-AF21-FC8E0D9100C8");
  public static readonly Guid TemperatureProcessingBlock = new Guid("95c51482-67f1-4aca-8ef0-e33c78c4c173");
  public static readonly Guid VoltageCurrentValue50VDBP = new Guid("16ddad2e-d866-4f8f-863c-54cf4ed83f08");
  public static readonly Guid VoltageCurrentValue50VD = new Guid("7209DD39-673C-48F2-A3A4-BB1BE13C4A45");
  public static readonly Guid VoltageCurrentValue33VD = new Guid("EF39DE75-BAA7-4EEE-A899-424C1FA275C7");
  public static readonly Guid VoltageCurrentValue25VD = new Guid("8EAE2F03-BA38-40A6-8DA6-3EDBDED1CFD7");
  public static readonly Guid VoltageCurrentValue18VD = new Guid("AE954235-C3C7-485C-9032-6D2093F61CE1");
  public static readonly Guid VoltageCurrentValue12VD = new Guid("3DF0AE34-55F1-4F97-8199-8AB1D707CC6B");
  public static readonly Guid VoltageCurrentValueVDDPPC = new Guid("017131b0-1dae-47e0-9ae9-6821f613c1a8");
  public static readonly Guid VoltageCurrentValueVDDDDR2 = new Guid("2214507b-ab27-47ee-b36c-9f0eff644c49");
  public static readonly Guid VoltageCurrentValueVDDARM = new Guid("f1b0aa84-3bec-47cb-80b7-5da786ef94a4");
  public static readonly Guid VoltageCurrentValueVDDFPGA = new Guid("cc8b08b5-b79b-43f2-95fe-8258dc137f72");
  public static readonly Guid VoltageCurrentValueFPGAVCCINT = new Guid("5b72de21-e36c-40cd-95fb-1dbd567a6ebd");
  /// <summary>
  /// The FPGA VCCINT and VCCAUX values are named as current, minimum and maximum triples, and each
  /// member of a triple has its own Guid.
  /// </summary>
  public static readonly Guid VoltageMinValueFPGAVCCINT = new Guid("1b39be79-c481-49de-a75c-2aaffbcaf555");
  public static readonly Guid VoltageMaxValueFPGAVCCINT = new Guid("fc4812bb-c26a-424a-9a54-34672b589811");
  public static readonly Guid VoltageCurrentValueFPGAVCCAUX = new Guid("31d8eddb-34e2-4c2f-9c63-fe95ecf7de65");
  public static readonly Guid VoltageMinValueFPGAVCCAUX = new Guid("688897f3-ca81-44e3-b663-94b9ccf59a8f");
  public static readonly Guid VoltageMaxValueFPGAVCCAUX = new Guid("8DE36F22-A213-4089-913B-C7C1E7FE2F22");
  public static readonly Guid VoltageCurrentValueVCCA0108 = new Guid("46eab2b8-5287-4a85-a73a-cf581e33fda8");
  public static readonly Guid VoltageCurrentValueVCCA0916 = new Guid("759c7c6f-10c1-4c12-a6a1-0a7c817eb42a");
  public static readonly Guid VoltageCurrentValueVREF0108 = new Guid("9bc38b78-3003-404a-beab-819d244ec640");
  public static readonly Guid VoltageCurrentValueVREF0916 = new Guid("80aac593-8a94-40c2-8f76-30d29d7588a2");
  public static readonly Guid VoltageCurrentValue53VA = new Guid("053cb513-a3fb-4607-a73b-d0be3656debe");
  public static readonly Guid VoltageCurrentValue50VA = new Guid("92660eeb-2f01-49d8-b4ef-d0435c88303f");
  public static readonly Guid VoltageCurrentValue33VA = new Guid("8514eeb4-4cce-4a3d-963a-9659c3a9f71a");
  public static readonly Guid VoltageCurrentValue18VA = new Guid("a7e626d0-9170-4bfe-8b6a-56bb0cfc8bd3");
  public static readonly Guid TemperaturePpcCoreCurrent = new Guid("ef7b21fc-4ec0-4b9e-9b82-3119c8502839");
  public static readonly Guid TemperatureFpgaCoreExternalCurrent = new Guid("cbcee84b-665f-4c55-beab-d77ef9e08081");
  public static readonly Guid TemperatureFpgaCoreInternalCurrent = new Guid("ecf50c30-ff26-4e9a-b0f0-6de3f6db3583");
  public static readonly Guid TemperatureFpgaCoreMin = new Guid("b6a62652-219f-4ccf-99fd-e10e926118fc");
  public static readonly Guid TemperatureFpgaCoreMax = new Guid("86a1bde6-901a-4c7c-953d-20408b6169f7");
  public static readonly Guid TemperatureChannels0108CoreCurrent = new Guid("3aee1cac-a4b6-428c-89ce-9a6ec838c519");
  public static readonly Guid TemperatureChannels0916CoreCurrent = new Guid("c25ed014-2f28-42aa-b2fd-d7cd199d5bb7");
  public static readonly Guid TemperaturePpcTopBoardCurrent = new Guid("b1d170ee-9aba-4287-8859-36e0aeefd28b");
  public static readonly Guid TemperatureFpgaTopBoardCurrent = new Guid("b711f6fb-9a1c-42b1-b615-d9a0e9b2f967");
  public static readonly Guid TemperatureEthPhyTopBoardCurrent = new Guid("ae23840f-df03-48f3-892c-70059de40d12");
  public static readonly Guid TemperatureSramTopBoardCurrent = new Guid("e02ae290-5810-481a-ab6c-3065f3ce19bb");
  public static readonly Guid TemperaturePpcBottomBoardCurrent = new Guid("fbc40aff-5b19-4e12-9db0-dec3b0ae7a55");
  public static readonly Guid TemperatureFpgaBottomBoardCurrent = new Guid("55d33339-f03d-4aaa-b210-392a1928f39d");
  /// <summary>
  /// Each ContextualPointName wraps one fixed Guid and is created once, together with the other
  /// static fields, before the static constructor body runs.
  /// </summary>
  public static readonly ContextualPointName RelativeShaftXContextualPointName = new ContextualPointName(new Guid("322aaa7c-feab-4d59-a0d3-0c4b8d72be2a"));
  public static readonly ContextualPointName RelativeShaftYContextualPointName = new ContextualPointName(new Guid("d0260e4d-7a44-4322-9357-b78b20987b1c"));
  public static readonly ContextualPointName AbsoluteShaftRelativeContextualPointName = new ContextualPointName(new Guid("4ba85cb7-06e5-4689-95c9-abbfb58bcf59"));
  public static readonly ContextualPointName AbsoluteShaftAbsoluteContextualPointName = new ContextualPointName(new Guid("27cc4914-db6a-4332-8220-bca0af0ae361"));
  public static readonly ContextualPointName DynamicProcessingBlockContextualPointName = new ContextualPointName(new Guid("c97d9800-edd4-4a80-a89f-6de0d22447af"));

  /// <summary>
  /// Runs once, after every static field initializer above, the first time any static member of
  /// this class is accessed. The resource registration is therefore a side effect of reading any
  /// node type from this class.
  /// </summary>
  static XmcConfigurationNodeTypeProvider()
  {
    // The ResourceManager built from a type looks up resources named after that type's full name
    // in the type's assembly. This single manager backs all three keys.
    ResourceManager mgr = new ResourceManager(typeof (XmcConfigurationNodeTypeProvider));
    // The three keys are passed the same manager instance, so registration creates no further
    // resource managers.
    LantariaResourceHelper.RegisterResourceProvider("#ch.AlraBex.Lantaria.Configuration.Xmc.Accelerometers", mgr);
    LantariaResourceHelper.RegisterResourceProvider("#ch.AlraBex.Lantaria.Configuration.Xmc.Alarms", mgr);
    LantariaResourceHelper.RegisterResourceProvider("#ch.AlraBex.Lantaria.Configuration.Xmc.ChannelInstantDataSources", mgr);
  }

  /// <summary>
  /// The method has no body, yet calling it still forces the static constructor to run if it has
  /// not already. That runs every field initializer and the resource registration.
  /// </summary>
  internal static void Register()
  {
  }
}

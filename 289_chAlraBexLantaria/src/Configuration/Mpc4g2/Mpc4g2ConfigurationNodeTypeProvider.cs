using System;
using System.Resources;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

/// <summary>
/// Static catalogue of the configuration node types, fixed reading identifiers and contextual point
/// names for this card. Field initializers run top to bottom before the static constructor body.
/// Any field that passes another field of this class as a base type must therefore stay below that
/// field. If it moves above, it receives null at type initialization.
/// </summary>
public static class Mpc4g2ConfigurationNodeTypeProvider
{
    /// <summary>
    /// Root type of the card. Both the standard and the SIL device variants derive from it, so it
    /// must stay the first node type declared.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2Device = new(
        CBOHRJYBDF.DSJGNYIMDQ(53250), 
        ConfigurationNodeTypeProvider.RackCompatibleCard);
        
    /// <summary>
    /// Fixed identifiers for internal readings, which are plain Guids and not node types. new
    /// Guid(string) throws if the text is not a valid Guid. The throw happens during type
    /// initialization, so every member of this class then fails with TypeInitializationException,
    /// not just the one field.
    /// </summary>
    public static readonly Guid DcCh1 = new(CBOHRJYBDF.DSJGNYIMDQ(53721));
    public static readonly Guid DcCh2 = new(CBOHRJYBDF.DSJGNYIMDQ(53686));
    public static readonly Guid DcCh3 = new(CBOHRJYBDF.DSJGNYIMDQ(56002));
    public static readonly Guid DcCh4 = new(CBOHRJYBDF.DSJGNYIMDQ(55925));
    public static readonly Guid DcAux1 = new(CBOHRJYBDF.DSJGNYIMDQ(55890));
    public static readonly Guid DcAux2 = new(CBOHRJYBDF.DSJGNYIMDQ(55835));
    public static readonly Guid DigitalPowerSupply_M10V = new(CBOHRJYBDF.DSJGNYIMDQ(56304));
    public static readonly Guid DigitalPowerSupply_P10V = new(CBOHRJYBDF.DSJGNYIMDQ(56269));
    public static readonly Guid DigitalPowerSupply_AGND = new(CBOHRJYBDF.DSJGNYIMDQ(57113));
    public static readonly Guid DigitalPowerSupply_REF = new(CBOHRJYBDF.DSJGNYIMDQ(56566));
    public static readonly Guid IvpTemperature = new(CBOHRJYBDF.DSJGNYIMDQ(56531));
    public static readonly Guid AnalogOutput1Value = new(CBOHRJYBDF.DSJGNYIMDQ(56488));
    public static readonly Guid AnalogOutput2Value = new(CBOHRJYBDF.DSJGNYIMDQ(56453));
    public static readonly Guid AnalogOutput3Value = new(CBOHRJYBDF.DSJGNYIMDQ(56418));
    public static readonly Guid AnalogOutput4Value = new(CBOHRJYBDF.DSJGNYIMDQ(56383));
    public static readonly Guid AnalogOutput1State = new(CBOHRJYBDF.DSJGNYIMDQ(56340));
    public static readonly Guid AnalogOutput2State = new(CBOHRJYBDF.DSJGNYIMDQ(56817));
    public static readonly Guid AnalogOutput3State = new(CBOHRJYBDF.DSJGNYIMDQ(56782));
    public static readonly Guid AnalogOutput4State = new(CBOHRJYBDF.DSJGNYIMDQ(56747));

    /// <summary>
    /// Identifies the processing block that carries the voltage and temperature readings above. It
    /// is a Guid, separate from the node type Mpc4g2VoltageAndTemperatureProcessingBlock declared
    /// further down.
    /// </summary>
    public static readonly Guid Mpc4g2VoltagesAndTemperatureProcessingBlock = 
        new(CBOHRJYBDF.DSJGNYIMDQ(56704));
    public static readonly Guid TemperatureDigitalCard =
        new(CBOHRJYBDF.DSJGNYIMDQ(56629));
    /// <summary>
    /// Depends on Mpc4g2Device already being initialized, as does the SIL variant below.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2StandardDevice = new(
        CBOHRJYBDF.DSJGNYIMDQ(58080), 
        Mpc4g2Device);
    public static readonly ConfigurationNodeType Mpc4g2SilDevice = new(
        CBOHRJYBDF.DSJGNYIMDQ(58025), 
        Mpc4g2Device);
    /// <summary>
    /// Common base for all channel kinds of this card. The single and dual channel types below
    /// combine it with the shared single or dual channel type, so they inherit from two parents.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2Channel = new(
        CBOHRJYBDF.DSJGNYIMDQ(57550), 
        ConfigurationNodeTypeProvider.Channel);
    public static readonly ConfigurationNodeType Mpc4g2SingleChannel = new(
        CBOHRJYBDF.DSJGNYIMDQ(57407), 
        Mpc4g2Channel, ConfigurationNodeTypeProvider.SingleChannel);
    public static readonly ConfigurationNodeType Mpc4g2DualChannel = new(
        CBOHRJYBDF.DSJGNYIMDQ(60102), 
        Mpc4g2Channel, ConfigurationNodeTypeProvider.DualChannel);

    /// <summary>
    /// The dynamic and auxiliary dual channels derive only from Mpc4g2DualChannel. The generic dual
    /// channel type reaches them through that parent.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2DynamicDualChannel =
        new(CBOHRJYBDF.DSJGNYIMDQ(38920), Mpc4g2DualChannel);

    public static readonly ConfigurationNodeType Mpc4g2AuxiliaryDualChannel = 
        new(CBOHRJYBDF.DSJGNYIMDQ(39381), Mpc4g2DualChannel);

    /// <summary>
    /// The dynamic and auxiliary channels derive from Mpc4g2SingleChannel. The tacho and
    /// quasi-static channels then derive from the auxiliary channel, which makes the chain three
    /// levels deep below Mpc4g2Channel.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2DynamicChannel =
        new(CBOHRJYBDF.DSJGNYIMDQ(40519), Mpc4g2SingleChannel);

    public static readonly ConfigurationNodeType Mpc4g2AuxiliaryChannel =
        new(CBOHRJYBDF.DSJGNYIMDQ(40465), Mpc4g2SingleChannel);

    public static readonly ConfigurationNodeType Mpc4g2TachoChannel = 
        new(CBOHRJYBDF.DSJGNYIMDQ(40907), Mpc4g2AuxiliaryChannel);

    public static readonly ConfigurationNodeType Mpc4g2QuasiStaticChannel = 
        new(CBOHRJYBDF.DSJGNYIMDQ(40864), Mpc4g2AuxiliaryChannel);
        
    /// <summary>
    /// Input channels form their own branch under the shared input channel type. They are not
    /// channels in the Mpc4g2Channel sense.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2InputChannel =
        new(CBOHRJYBDF.DSJGNYIMDQ(40829), ConfigurationNodeTypeProvider.InputChannel);
    public static readonly ConfigurationNodeType Mpc4g2DynamicInputChannel =
        new(CBOHRJYBDF.DSJGNYIMDQ(40759), 
            Mpc4g2InputChannel);
    public static readonly ConfigurationNodeType Mpc4g2TachoInputChannel =
        new(CBOHRJYBDF.DSJGNYIMDQ(41054), 
            Mpc4g2InputChannel);
    public static readonly ConfigurationNodeType Mpc4g2DcInputChannel =
        new(CBOHRJYBDF.DSJGNYIMDQ(42094), 
            Mpc4g2InputChannel);
    /// <summary>
    /// The reference kind derives from Mpc4g2InputChannel like the concrete input kinds. Code that
    /// tests for "is an input channel" therefore also matches references.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2InputChannelReference =
        new(CBOHRJYBDF.DSJGNYIMDQ(41984), 
            Mpc4g2InputChannel);

    /// <summary>
    /// Base for every processing block of this card. It is both a processing block and a point. The
    /// block types below that name Point again pass it explicitly as well as inheriting it through
    /// this base.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2ProcessingBlock =
        new(CBOHRJYBDF.DSJGNYIMDQ(42426), 
            ConfigurationNodeTypeProvider.ProcessingBlock, 
            ConfigurationNodeTypeProvider.Point);
    /// <summary>
    /// Uses the plain overload with no localized name or shared block type, unlike the measurement
    /// blocks that follow.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2VoltageAndTemperatureProcessingBlock =
        new(CBOHRJYBDF.DSJGNYIMDQ(43772), 
            Mpc4g2ProcessingBlock);
    /// <summary>
    /// Measurement blocks take four arguments: the identifier, a localized display name from
    /// ProcessingBlocks, the shared block type and this card's processing block base. The
    /// protection and monitoring sections below them pass only the shared section type and do not
    /// derive from Mpc4g2ProcessingBlock.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2BearingAbsoluteVibrationProcessingBlock =
        new(CBOHRJYBDF.DSJGNYIMDQ(43728),
            ProcessingBlocks.BearingAbsoluteVibration_Name,
            ConfigurationNodeTypeProvider.BearingAbsoluteVibrationProcessingBlock,
            Mpc4g2ProcessingBlock);
    public static readonly ConfigurationNodeType Mpc4g2BearingAbsoluteVibrationProcessingBlockProtectionSection =
        new(CBOHRJYBDF.DSJGNYIMDQ(43643),
            ConfigurationNodeTypeProvider.BearingAbsoluteVibrationProcessingBlockProtectionSection);
    public static readonly ConfigurationNodeType Mpc4g2BearingAbsoluteVibrationProcessingBlockMonitoringSection =
        new(CBOHRJYBDF.DSJGNYIMDQ(43600),
            ConfigurationNodeTypeProvider.BearingAbsoluteVibrationProcessingBlockMonitoringSection);
    public static readonly ConfigurationNodeType Mpc4g2ShaftRelativeProcessingBlock =
        new(CBOHRJYBDF.DSJGNYIMDQ(43550), 
            ProcessingBlocks.ShaftRelativeProcessingBlock_Name,
            ConfigurationNodeTypeProvider.ShaftRelativeProcessingBlock,
            Mpc4g2ProcessingBlock);
    public static readonly ConfigurationNodeType Mpc4g2ShaftRelativeProcessingBlockProtectionSection =
        new(CBOHRJYBDF.DSJGNYIMDQ(45012),
            ConfigurationNodeTypeProvider.ShaftRelativeProcessingBlockProtectionSection);
    public static readonly ConfigurationNodeType Mpc4g2ShaftRelativeProcessingBlockMonitoringSection =
        new(CBOHRJYBDF.DSJGNYIMDQ(45517),
            ConfigurationNodeTypeProvider.ShaftRelativeProcessingBlockMonitoringSection);
    public static readonly ConfigurationNodeType Mpc4g2SpeedProcessingBlock =
        new(CBOHRJYBDF.DSJGNYIMDQ(45447), 
            ProcessingBlocks.SpeedProcessingBlock_Name,
            ConfigurationNodeTypeProvider.SpeedProcessingBlock, 
            Mpc4g2ProcessingBlock);
    public static readonly ConfigurationNodeType Mpc4g2SpeedProcessingBlockProtectionSection =
        new(CBOHRJYBDF.DSJGNYIMDQ(45328), 
            ConfigurationNodeTypeProvider.SpeedProcessingBlockProtectionSection);
    /// <summary>
    /// The gear ratio has a localized name but no card base type, so it is not a processing block
    /// of this card.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2GearRatio =
        new(CBOHRJYBDF.DSJGNYIMDQ(46794), 
            ProcessingBlocks.GearRatio_Name, 
            ConfigurationNodeTypeProvider.GearRatio);
    public static readonly ConfigurationNodeType Mpc4g2PositionProcessingBlock =
        new(CBOHRJYBDF.DSJGNYIMDQ(46716), 
            ProcessingBlocks.PositionProcessingBlock_Name,
            ConfigurationNodeTypeProvider.PositionProcessingBlock, 
            Mpc4g2ProcessingBlock);
    public static readonly ConfigurationNodeType Mpc4g2PositionProcessingBlockProtectionSection =
        new(CBOHRJYBDF.DSJGNYIMDQ(46681), 
            ConfigurationNodeTypeProvider.PositionProcessingBlockProtectionSection);
    public static readonly ConfigurationNodeType Mpc4g2QuasiStaticPressureProcessingBlock =
        new(CBOHRJYBDF.DSJGNYIMDQ(46646), 
            ProcessingBlocks.QuasiStaticPressureProcessingBlock_Name,
            ConfigurationNodeTypeProvider.QuasiStaticPressureProcessingBlock, 
            Mpc4g2ProcessingBlock);

    public static readonly ConfigurationNodeType Mpc4g2QuasiStaticPressureProcessingBlockProtectionSection =
        new(CBOHRJYBDF.DSJGNYIMDQ(47080), 
            ConfigurationNodeTypeProvider.QuasiStaticPressureProcessingBlockProtectionSection);

    public static readonly ConfigurationNodeType Mpc4g2QuasiStaticTemperatureProcessingBlock =
        new(CBOHRJYBDF.DSJGNYIMDQ(47045), 
            ProcessingBlocks.QuasiStaticTemperatureProcessingBlock_Name,
            ConfigurationNodeTypeProvider.QuasiStaticTemperatureProcessingBlock, 
            Mpc4g2ProcessingBlock);
    public static readonly ConfigurationNodeType Mpc4g2QuasiStaticTemperatureProcessingBlockProtectionSection =
        new(CBOHRJYBDF.DSJGNYIMDQ(47010),
            ConfigurationNodeTypeProvider.QuasiStaticTemperatureProcessingBlockProtectionSection);

    public static readonly ConfigurationNodeType Mpc4g2ShaftAxialPositionShaftEndProcessingBlock =
        new(CBOHRJYBDF.DSJGNYIMDQ(46932), 
            ProcessingBlocks.ShaftAxialPositionShaftEndProcessingBlock_Name,
            ConfigurationNodeTypeProvider.ShaftAxialPositionShaftEndProcessingBlock, 
            Mpc4g2ProcessingBlock);
    public static readonly ConfigurationNodeType Mpc4g2ShaftAxialPositionShaftEndProcessingBlockProtectionSection =
        new(CBOHRJYBDF.DSJGNYIMDQ(46862), 
            ConfigurationNodeTypeProvider.ShaftAxialPositionShaftEndProcessingBlockProtectionSection);

    public static readonly ConfigurationNodeType Mpc4g2ShaftAxialPositionCollarProcessingBlock =
        new(CBOHRJYBDF.DSJGNYIMDQ(46272), 
            ProcessingBlocks.ShaftAxialPositionCollarProcessingBlock_Name,
            ConfigurationNodeTypeProvider.ShaftAxialPositionCollarProcessingBlock, 
            Mpc4g2ProcessingBlock);
    public static readonly ConfigurationNodeType Mpc4g2ShaftAxialPositionCollarProcessingBlockProtectionSection =
        new(CBOHRJYBDF.DSJGNYIMDQ(46202), 
            ConfigurationNodeTypeProvider.ShaftAxialPositionCollarProcessingBlockProtectionSection);

    public static readonly ConfigurationNodeType Mpc4g2ShaftEccentricityProcessingBlock =
        new(CBOHRJYBDF.DSJGNYIMDQ(46124), 
            ProcessingBlocks.ShaftEccentricityProcessingBlock_Name,
            ConfigurationNodeTypeProvider.ShaftEccentricityProcessingBlock, 
            Mpc4g2ProcessingBlock);
    public static readonly ConfigurationNodeType Mpc4g2ShaftEccentricityProcessingBlockProtectionSection =
        new(CBOHRJYBDF.DSJGNYIMDQ(46531), 
            ConfigurationNodeTypeProvider.ShaftEccentricityProcessingBlockProtectionSection);

    public static readonly ConfigurationNodeType Mpc4g2RotorPositionCollarProcessingBlock =
        new(CBOHRJYBDF.DSJGNYIMDQ(46453), 
            ProcessingBlocks.RotorPositionCollarProcessingBlock_Name,
            ConfigurationNodeTypeProvider.RotorPositionCollarProcessingBlock, 
            Mpc4g2ProcessingBlock);
    public static readonly ConfigurationNodeType Mpc4g2RotorPositionCollarProcessingBlockProtectionSection =
        new(CBOHRJYBDF.DSJGNYIMDQ(46383), 
            ConfigurationNodeTypeProvider.RotorPositionCollarProcessingBlockProtectionSection);
    public static readonly ConfigurationNodeType Mpc4g2DifferentialExpansionCollarProcessingBlock =
        new(CBOHRJYBDF.DSJGNYIMDQ(47841), 
            ProcessingBlocks.DifferentialExpansionCollarProcessingBlock_Name,
            ConfigurationNodeTypeProvider.DifferentialExpansionCollarProcessingBlock, 
            Mpc4g2ProcessingBlock);
    public static readonly ConfigurationNodeType Mpc4g2DifferentialExpansionCollarProcessingBlockProtectionSection =
        new(CBOHRJYBDF.DSJGNYIMDQ(47771), 
            ConfigurationNodeTypeProvider.DifferentialExpansionCollarProcessingBlockProtectionSection);
    /// <summary>
    /// Unlike its neighbours, this block passes no localized name, so it uses the constructor
    /// overload without one.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2DualProximitySensorsQuasiStaticProcessingBlock =
        new(CBOHRJYBDF.DSJGNYIMDQ(47693), 
            ConfigurationNodeTypeProvider.DualProximitySensorsQuasiStaticProcessingBlock,
            Mpc4g2ProcessingBlock);
    public static readonly ConfigurationNodeType Mpc4g2DualProximitySensorsQuasiStaticProcessingBlockProtectionSection =
        new(CBOHRJYBDF.DSJGNYIMDQ(47623),
            ConfigurationNodeTypeProvider.DualProximitySensorsQuasiStaticProcessingBlockProtectionSection);

    /// <summary>
    /// Abstract-style parent for the taper and dual collar expansion blocks. It has no localized
    /// name of its own, and the dual taper, single taper and dual collar variants below derive from
    /// it.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2DifferentialExpansionTaperProcessingBlock =
        new(CBOHRJYBDF.DSJGNYIMDQ(48057), 
            ConfigurationNodeTypeProvider.DifferentialExpansionTaperProcessingBlock,
            Mpc4g2ProcessingBlock);
    public static readonly ConfigurationNodeType Mpc4g2RotorExpansionTaperProcessingBlock =
        new(CBOHRJYBDF.DSJGNYIMDQ(47987), 
            ConfigurationNodeTypeProvider.RotorExpansionTaperProcessingBlock,
            Mpc4g2ProcessingBlock);
    public static readonly ConfigurationNodeType Mpc4g2DifferentialExpansionDualTaperProcessingBlock =
        new(CBOHRJYBDF.DSJGNYIMDQ(47909), 
            ProcessingBlocks.DifferentialExpansionDualTaperProcessingBlock_Name,
            ConfigurationNodeTypeProvider.DifferentialExpansionDualTaperProcessingBlock,
            Mpc4g2DifferentialExpansionTaperProcessingBlock);
    public static readonly ConfigurationNodeType Mpc4g2DifferentialExpansionSingleTaperProcessingBlock =
        new(CBOHRJYBDF.DSJGNYIMDQ(47298), 
            ProcessingBlocks.DifferentialExpansionSingleTaperProcessingBlock_Name,
            ConfigurationNodeTypeProvider.DifferentialExpansionSingleTaperProcessingBlock,
            Mpc4g2DifferentialExpansionTaperProcessingBlock);
    /// <summary>
    /// The dual collar block derives from the taper parent, not directly from
    /// Mpc4g2ProcessingBlock. Checks against the taper parent therefore also match it.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2DualDifferentialExpansionCollarProcessingBlock =
        new(CBOHRJYBDF.DSJGNYIMDQ(47220), 
            ProcessingBlocks.DualDifferentialExpansionCollarProcessingBlock_Name,
            ConfigurationNodeTypeProvider.DualDifferentialExpansionCollarProcessingBlock,
            Mpc4g2DifferentialExpansionTaperProcessingBlock);

    /// <summary>
    /// The rotor expansion dual taper derives from the rotor taper parent declared just above, not
    /// from the differential one.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2RotorExpansionDualTaperProcessingBlock =
        new(CBOHRJYBDF.DSJGNYIMDQ(47150), 
            ProcessingBlocks.RotorExpansionDualTaperProcessingBlock_Name,
            ConfigurationNodeTypeProvider.RotorExpansionDualTaperProcessingBlock,
            Mpc4g2RotorExpansionTaperProcessingBlock);
    /// <summary>
    /// The dual rotor collar derives from the differential expansion taper parent and not from the
    /// rotor taper parent.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2DualRotorExpansionCollarProcessingBlock =
        new(CBOHRJYBDF.DSJGNYIMDQ(47584), 
            ProcessingBlocks.DualRotorExpansionCollarProcessingBlock_Name,
            ConfigurationNodeTypeProvider.DualRotorExpansionCollarProcessingBlock,
            Mpc4g2DifferentialExpansionTaperProcessingBlock);


    /// <summary>
    /// Parent section for the differential taper family. It must be declared before the dual taper,
    /// single taper, dual collar and expansion single taper sections that pass it as a base.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2DifferentialExpansionTaperProcessingBlockProtectionSection =
        new(CBOHRJYBDF.DSJGNYIMDQ(47514), 
            ConfigurationNodeTypeProvider.DifferentialExpansionTaperProcessingBlockProtectionSection);
    public static readonly ConfigurationNodeType Mpc4g2DifferentialExpansionDualTaperProcessingBlockProtectionSection =
        new(CBOHRJYBDF.DSJGNYIMDQ(47436),
            ConfigurationNodeTypeProvider.DifferentialExpansionDualTaperProcessingBlockProtectionSection,
            Mpc4g2DifferentialExpansionTaperProcessingBlockProtectionSection);
    public static readonly ConfigurationNodeType Mpc4g2DifferentialExpansionSingleTaperProcessingBlockProtectionSection =
        new(CBOHRJYBDF.DSJGNYIMDQ(47366),
            ConfigurationNodeTypeProvider.DifferentialExpansionSingleTaperProcessingBlockProtectionSection,
            Mpc4g2DifferentialExpansionTaperProcessingBlockProtectionSection);
    public static readonly ConfigurationNodeType Mpc4g2DualDifferentialExpansionCollarProcessingBlockProtectionSection =
        new(CBOHRJYBDF.DSJGNYIMDQ(48676),
            ConfigurationNodeTypeProvider.DualDifferentialExpansionCollarProcessingBlockProtectionSection,
            Mpc4g2DifferentialExpansionTaperProcessingBlockProtectionSection);

    /// <summary>
    /// Passes the same localized name and shared block type as
    /// Mpc4g2DifferentialExpansionSingleTaperProcessingBlock, so only the identifier tells the two
    /// apart.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2ExpansionSingleTaperProcessingBlock =
        new(CBOHRJYBDF.DSJGNYIMDQ(49118), 
            ProcessingBlocks.DifferentialExpansionSingleTaperProcessingBlock_Name,
            ConfigurationNodeTypeProvider.DifferentialExpansionSingleTaperProcessingBlock,
            Mpc4g2DifferentialExpansionTaperProcessingBlock);
    /// <summary>
    /// Passes the same localized name and shared block type as
    /// Mpc4g2DifferentialExpansionDualTaperProcessingBlock, so only the identifier tells the two
    /// apart.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2ExpansionDualTaperProcessingBlock =
        new(CBOHRJYBDF.DSJGNYIMDQ(49040),
            ProcessingBlocks.DifferentialExpansionDualTaperProcessingBlock_Name,
            ConfigurationNodeTypeProvider.DifferentialExpansionDualTaperProcessingBlock,
            Mpc4g2DifferentialExpansionTaperProcessingBlock);
    /// <summary>
    /// Parent section for the rotor taper family. The dual taper section below passes it as a base.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2RotorExpansionTaperProcessingBlockProtectionSection =
        new(CBOHRJYBDF.DSJGNYIMDQ(48970), 
            ConfigurationNodeTypeProvider.RotorExpansionTaperProcessingBlockProtectionSection);
    public static readonly ConfigurationNodeType Mpc4g2RotorExpansionDualTaperProcessingBlockProtectionSection =
        new(CBOHRJYBDF.DSJGNYIMDQ(48379),
            ConfigurationNodeTypeProvider.RotorExpansionDualTaperProcessingBlockProtectionSection,
            Mpc4g2RotorExpansionTaperProcessingBlockProtectionSection);
    public static readonly ConfigurationNodeType Mpc4g2RotorExpansionSingleTaperProcessingBlock =
        new(CBOHRJYBDF.DSJGNYIMDQ(48301), 
            ProcessingBlocks.RotorExpansionSingleTaperProcessingBlock_Name,
            ConfigurationNodeTypeProvider.RotorExpansionSingleTaperProcessingBlock,
            Mpc4g2RotorExpansionTaperProcessingBlock);
    /// <summary>
    /// Must stay above Mpc4g2RotorExpansionSingleTaperProcessingBlockProtectionSection, which takes
    /// this field as its only base.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2ExpansionSingleTaperProcessingBlockProtectionSection =
        new(CBOHRJYBDF.DSJGNYIMDQ(48231),
            ConfigurationNodeTypeProvider.DifferentialExpansionSingleTaperProcessingBlockProtectionSection,
            Mpc4g2DifferentialExpansionTaperProcessingBlockProtectionSection);
    /// <summary>
    /// Its only base is the expansion single taper section, so it reaches the differential taper
    /// parent section through that section rather than through the rotor taper parent.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2RotorExpansionSingleTaperProcessingBlockProtectionSection =
        new(CBOHRJYBDF.DSJGNYIMDQ(48153),
            Mpc4g2ExpansionSingleTaperProcessingBlockProtectionSection);
    /// <summary>
    /// Derives from the differential taper parent section, matching how its block derives from the
    /// differential taper parent.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2DualRotorExpansionCollarProcessingBlockProtectionSection =
        new(CBOHRJYBDF.DSJGNYIMDQ(48595),
            ConfigurationNodeTypeProvider.DualRotorExpansionCollarProcessingBlockProtectionSection,
            Mpc4g2DifferentialExpansionTaperProcessingBlockProtectionSection);

    /// <summary>
    /// The single collar rotor expansion block derives directly from Mpc4g2ProcessingBlock and is
    /// outside the taper family.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2RotorExpansionCollarProcessingBlock =
        new(CBOHRJYBDF.DSJGNYIMDQ(48517), 
            ProcessingBlocks.RotorExpansionCollarProcessingBlock_Name,
            ConfigurationNodeTypeProvider.RotorExpansionCollarProcessingBlock, 
            Mpc4g2ProcessingBlock);
    public static readonly ConfigurationNodeType Mpc4g2RotorExpansionCollarProcessingBlockProtectionSection =
        new(CBOHRJYBDF.DSJGNYIMDQ(48447), 
            ConfigurationNodeTypeProvider.RotorExpansionCollarProcessingBlockProtectionSection);

    public static readonly ConfigurationNodeType Mpc4g2HousingExpansionProcessingBlock =
        new(CBOHRJYBDF.DSJGNYIMDQ(82673), 
            ProcessingBlocks.HousingExpansionProcessingBlock_Name,
            ConfigurationNodeTypeProvider.HousingExpansionProcessingBlock, 
            Mpc4g2ProcessingBlock);
    public static readonly ConfigurationNodeType Mpc4g2HousingExpansionProcessingBlockProtectionSection =
        new(CBOHRJYBDF.DSJGNYIMDQ(82603), 
            ConfigurationNodeTypeProvider.HousingExpansionProcessingBlockProtectionSection);

    public static readonly ConfigurationNodeType Mpc4g2DifferentialExpansionPendulumProcessingBlock =
        new(CBOHRJYBDF.DSJGNYIMDQ(82741), 
            ProcessingBlocks.DifferentialExpansionPendulumProcessingBlock_Name,
            ConfigurationNodeTypeProvider.DifferentialExpansionPendulumProcessingBlock, 
            Mpc4g2ProcessingBlock);
    public static readonly ConfigurationNodeType Mpc4g2DifferentialExpansionPendulumProcessingBlockProtectionSection =
        new(CBOHRJYBDF.DSJGNYIMDQ(82011),
            ConfigurationNodeTypeProvider.DifferentialExpansionPendulumProcessingBlockProtectionSection);

    public static readonly ConfigurationNodeType Mpc4g2RotorExpansionPendulumProcessingBlock =
        new(CBOHRJYBDF.DSJGNYIMDQ(82354), 
            ProcessingBlocks.RotorExpansionPendulumProcessingBlock_Name,
            ConfigurationNodeTypeProvider.RotorExpansionPendulumProcessingBlock, 
            Mpc4g2ProcessingBlock);
    public static readonly ConfigurationNodeType Mpc4g2RotorExpansionPendulumProcessingBlockProtectionSection =
        new(CBOHRJYBDF.DSJGNYIMDQ(82276),
            ConfigurationNodeTypeProvider.RotorExpansionPendulumProcessingBlockProtectionSection);

    public static readonly ConfigurationNodeType Mpc4g2CombustionDynamicsProcessingBlock =
        new(CBOHRJYBDF.DSJGNYIMDQ(82206), 
            ProcessingBlocks.CombustionDynamics_Name,
            ConfigurationNodeTypeProvider.CombustionDynamicsProcessingBlock, 
            Mpc4g2ProcessingBlock);
    public static readonly ConfigurationNodeType Mpc4g2CombustionDynamicsProcessingBlockProtectionSection =
        new(CBOHRJYBDF.DSJGNYIMDQ(83664), 
            ConfigurationNodeTypeProvider.CombustionDynamicsProcessingBlockProtectionSection);
    public static readonly ConfigurationNodeType Mpc4g2CombustionDynamicsProcessingBlockMonitoringSection =
        new(CBOHRJYBDF.DSJGNYIMDQ(83714), 
            ConfigurationNodeTypeProvider.CombustionDynamicsProcessingBlockMonitoringSection);


    /// <summary>
    /// From here on, the blocks pass an extra integer after the identifier, using the overload that
    /// takes one. The value repeats: 5 is shared with Mpc4g2DualBearingAbsoluteProcessingBlock, 11
    /// with the collar variant and 14 with the quasi-static custom block. Each block also passes
    /// Point explicitly as well as inheriting it from Mpc4g2ProcessingBlock.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2DualShaftRelativeProcessingBlock =
        new(CBOHRJYBDF.DSJGNYIMDQ(85908), 5, 
            ProcessingBlocks.DualShaftRelativeProcessingBlock_Name,
            ConfigurationNodeTypeProvider.DualShaftRelativeProcessingBlock, 
            Mpc4g2ProcessingBlock, ConfigurationNodeTypeProvider.Point);
    public static readonly ConfigurationNodeType Mpc4g2DualShaftRelativeProcessingBlockProtectionSection =
        new(CBOHRJYBDF.DSJGNYIMDQ(85797),
            ConfigurationNodeTypeProvider.DualShaftRelativeProcessingBlockProtectionSection);
    public static readonly ConfigurationNodeType Mpc4g2DualShaftRelativeProcessingBlockMonitoringSection =
        new(CBOHRJYBDF.DSJGNYIMDQ(85154),
            ConfigurationNodeTypeProvider.DualShaftRelativeProcessingBlockMonitoringSection);

    public static readonly ConfigurationNodeType Mpc4g2DualShaftAbsoluteProcessingBlock =
        new(CBOHRJYBDF.DSJGNYIMDQ(87562), 6, 
            ProcessingBlocks.DualShaftAbsoluteProcessingBlock_Name,
            ConfigurationNodeTypeProvider.DualShaftAbsoluteProcessingBlock, 
            Mpc4g2ProcessingBlock, ConfigurationNodeTypeProvider.Point);
    public static readonly ConfigurationNodeType Mpc4g2DualShaftAbsoluteProcessingBlockProtectionSection =
        new(CBOHRJYBDF.DSJGNYIMDQ(87509),
            ConfigurationNodeTypeProvider.DualShaftAbsoluteProcessingBlockProtectionSection);
    public static readonly ConfigurationNodeType Mpc4g2DualShaftAbsoluteProcessingBlockMonitoringSection =
        new(CBOHRJYBDF.DSJGNYIMDQ(88166),
            ConfigurationNodeTypeProvider.DualShaftAbsoluteProcessingBlockMonitoringSection);

    public static readonly ConfigurationNodeType Mpc4g2DeltaQuasiStaticPressureProcessingBlock =
        new(CBOHRJYBDF.DSJGNYIMDQ(88088), 7, 
            ProcessingBlocks.DeltaQuasiStaticPressureProcessingBlock_Name,
            ConfigurationNodeTypeProvider.DeltaQuasiStaticPressureProcessingBlock, 
            Mpc4g2ProcessingBlock, ConfigurationNodeTypeProvider.Point);
    public static readonly ConfigurationNodeType Mpc4g2DeltaQuasiStaticPressureProcessingBlockProtectionSection =
        new(CBOHRJYBDF.DSJGNYIMDQ(88530),
            ConfigurationNodeTypeProvider.DeltaQuasiStaticPressureProcessingBlockProtectionSection);

    public static readonly ConfigurationNodeType Mpc4g2DeltaQuasiStaticTemperatureProcessingBlock =
        new(CBOHRJYBDF.DSJGNYIMDQ(88452), 8, 
            ProcessingBlocks.DeltaQuasiStaticTemperatureProcessingBlock_Name,
            ConfigurationNodeTypeProvider.DeltaQuasiStaticTemperatureProcessingBlock, 
            Mpc4g2ProcessingBlock, ConfigurationNodeTypeProvider.Point);
    public static readonly ConfigurationNodeType Mpc4g2DeltaQuasiStaticTemperatureProcessingBlockProtectionSection =
        new(CBOHRJYBDF.DSJGNYIMDQ(88382),
            ConfigurationNodeTypeProvider.DeltaQuasiStaticTemperatureProcessingBlockProtectionSection);

    public static readonly ConfigurationNodeType Mpc4g2DualMathematicalFunctionProcessingBlock =
        new(CBOHRJYBDF.DSJGNYIMDQ(89840), 9, 
            ProcessingBlocks.DualMathematicalFunctionProcessingBlock_Name,
            ConfigurationNodeTypeProvider.DualMathematicalFunctionProcessingBlock, 
            Mpc4g2ProcessingBlock, ConfigurationNodeTypeProvider.Point);
    public static readonly ConfigurationNodeType Mpc4g2DualMathematicalFunctionProcessingBlockProtectionSection =
        new(CBOHRJYBDF.DSJGNYIMDQ(89770),
            ConfigurationNodeTypeProvider.DualMathematicalFunctionProcessingBlockProtectionSection);

    public static readonly ConfigurationNodeType Mpc4g2DifferentialHousingExpansionProcessingBlock =
        new(CBOHRJYBDF.DSJGNYIMDQ(89692), 10, 
            ProcessingBlocks.DifferentialHousingExpansionProcessingBlock_Name,
            ConfigurationNodeTypeProvider.DifferentialHousingExpansionProcessingBlock, 
            Mpc4g2ProcessingBlock, ConfigurationNodeTypeProvider.Point);
    public static readonly ConfigurationNodeType Mpc4g2DifferentialHousingExpansionProcessingBlockProtectionSection =
        new(CBOHRJYBDF.DSJGNYIMDQ(89622),
            ConfigurationNodeTypeProvider.DifferentialHousingExpansionProcessingBlockProtectionSection);

    public static readonly ConfigurationNodeType Mpc4g2DualShaftAxialPositionShaftEndProcessingBlock =
        new(CBOHRJYBDF.DSJGNYIMDQ(90056), 11, 
            ProcessingBlocks.DualShaftAxialPositionShaftEndProcessingBlock_Name,
            ConfigurationNodeTypeProvider.DualShaftAxialPositionShaftEndProcessingBlock, 
            Mpc4g2ProcessingBlock, ConfigurationNodeTypeProvider.Point);
    public static readonly ConfigurationNodeType Mpc4g2DualShaftAxialPositionShaftEndProcessingBlockProtectionSection =
        new(CBOHRJYBDF.DSJGNYIMDQ(89986),
            ConfigurationNodeTypeProvider.DualShaftAxialPositionShaftEndProcessingBlockProtectionSection);
    /// <summary>
    /// Passes the same integer, 11, as the shaft end variant above.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2DualShaftAxialPositionCollarProcessingBlock =
        new(CBOHRJYBDF.DSJGNYIMDQ(89908), 11, 
            ProcessingBlocks.DualShaftAxialPositionCollarProcessingBlock_Name,
            ConfigurationNodeTypeProvider.DualShaftAxialPositionCollarProcessingBlock, 
            Mpc4g2ProcessingBlock, ConfigurationNodeTypeProvider.Point);
    public static readonly ConfigurationNodeType Mpc4g2DualShaftAxialPositionCollarProcessingBlockProtectionSection =
        new(CBOHRJYBDF.DSJGNYIMDQ(91979),
            ConfigurationNodeTypeProvider.DualShaftAxialPositionCollarProcessingBlockProtectionSection);

    /// <summary>
    /// Takes an integer but, unlike the dual blocks, does not pass Point explicitly. It still gets
    /// Point through Mpc4g2ProcessingBlock.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2AirGapProcessingBlock =
        new(CBOHRJYBDF.DSJGNYIMDQ(91936), 12, 
            ProcessingBlocks.AirGapProcessingBlock_Name,
            ConfigurationNodeTypeProvider.AirGapProcessingBlock, 
            Mpc4g2ProcessingBlock);
    public static readonly ConfigurationNodeType Mpc4g2AirGapProcessingBlockProtectionSection =
        new(CBOHRJYBDF.DSJGNYIMDQ(91386), 
            ConfigurationNodeTypeProvider.AirGapProcessingBlockProtectionSection);
    public static readonly ConfigurationNodeType Mpc4g2AirGapProcessingBlockMonitoringSection =
        new(CBOHRJYBDF.DSJGNYIMDQ(91528),
            ConfigurationNodeTypeProvider.AirGapProcessingBlockMonitoringSection);

    /// <summary>
    /// Passes the same integer, 5, as Mpc4g2DualShaftRelativeProcessingBlock.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2DualBearingAbsoluteProcessingBlock =
        new(CBOHRJYBDF.DSJGNYIMDQ(91434), 5, 
            ProcessingBlocks.DualBearingAbsoluteProcessingBlock_Name,
            ConfigurationNodeTypeProvider.DualBearingAbsoluteProcessingBlock, 
            Mpc4g2ProcessingBlock, ConfigurationNodeTypeProvider.Point);
    public static readonly ConfigurationNodeType Mpc4g2DualBearingAbsoluteProcessingBlockProtectionSection =
        new(CBOHRJYBDF.DSJGNYIMDQ(94087),
            ConfigurationNodeTypeProvider.DualBearingAbsoluteProcessingBlockProtectionSection);
    public static readonly ConfigurationNodeType Mpc4g2DualBearingAbsoluteProcessingBlockMonitoringSection =
        new(CBOHRJYBDF.DSJGNYIMDQ(94009),
            ConfigurationNodeTypeProvider.DualBearingAbsoluteProcessingBlockMonitoringSection);

    public static readonly ConfigurationNodeType Mpc4g2MagneticFluxProcessingBlock =
        new(CBOHRJYBDF.DSJGNYIMDQ(93427), 13, 
            ProcessingBlocks.Magnetic_Flux_Name,
            ConfigurationNodeTypeProvider.MagneticFluxProcessingBlock, 
            Mpc4g2ProcessingBlock);
    public static readonly ConfigurationNodeType Mpc4g2MagneticFluxProcessingBlockProtectionSection =
        new(CBOHRJYBDF.DSJGNYIMDQ(93349), 
            ConfigurationNodeTypeProvider.MagneticFluxProcessingBlockProtectionSection);
    public static readonly ConfigurationNodeType Mpc4g2MagneticFluxProcessingBlockMonitoringSection =
        new(CBOHRJYBDF.DSJGNYIMDQ(93279), 
            ConfigurationNodeTypeProvider.MagneticFluxProcessingBlockMonitoringSection);

    public static readonly ConfigurationNodeType Mpc4g2DynamicCustomProcessingBlock =
        new(CBOHRJYBDF.DSJGNYIMDQ(93201), 14, 
            ProcessingBlocks.Dynamic_Custom_Name,
            ConfigurationNodeTypeProvider.DynamicCustomProcessingBlock, 
            Mpc4g2ProcessingBlock);
    /// <summary>
    /// The shared section types here are named CustomDynamic…, with the words in the reverse order
    /// of this field's name.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2DynamicCustomProcessingBlockProtectionSection =
        new(CBOHRJYBDF.DSJGNYIMDQ(93643), 
            ConfigurationNodeTypeProvider.CustomDynamicProcessingBlockProtectionSection);
    public static readonly ConfigurationNodeType Mpc4g2DynamicCustomProcessingBlockMonitoringSection =
        new(CBOHRJYBDF.DSJGNYIMDQ(93565), 
            ConfigurationNodeTypeProvider.CustomDynamicProcessingBlockMonitoringSection);

    /// <summary>
    /// Passes the same integer, 14, as the dynamic custom block.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2QuasiStaticCustomProcessingBlock =
        new(CBOHRJYBDF.DSJGNYIMDQ(93495), 14, 
            ProcessingBlocks.QuasiStaticCustomProcessingBlock_Name,
            ConfigurationNodeTypeProvider.QuasiStaticCustomProcessingBlock, 
            Mpc4g2ProcessingBlock);
    public static readonly ConfigurationNodeType Mpc4g2QuasiStaticCustomProcessingBlockProtectionSection =
        new(CBOHRJYBDF.DSJGNYIMDQ(94953),
            ConfigurationNodeTypeProvider.CustomQuasiStaticProcessingBlockProtectionSection);
    public static readonly ConfigurationNodeType Mpc4g2QuasiStaticCustomProcessingBlockMonitoringSection =
        new(CBOHRJYBDF.DSJGNYIMDQ(94883), 
            ConfigurationNodeTypeProvider.CustomQuasiStaticProcessingBlockMonitoringSection);

    public static readonly ConfigurationNodeType Mpc4g2LogicalFunction =
        new(CBOHRJYBDF.DSJGNYIMDQ(94257), 
            ConfigurationNodeTypeProvider.LogicalFunction);

    /// <summary>
    /// Base for all data entities of this card. Static entities form a sub-branch. Waveform,
    /// spectrum, orbit, the SMax and VMax entities and the direct entity derive from the base
    /// directly and are therefore not static entities.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2DataEntity =
        new(CBOHRJYBDF.DSJGNYIMDQ(94699),
            ConfigurationNodeTypeProvider.DataEntity);
    public static readonly ConfigurationNodeType Mpc4g2StaticDataEntity =
        new(CBOHRJYBDF.DSJGNYIMDQ(94621), Mpc4g2DataEntity, 
            ConfigurationNodeTypeProvider.StaticDataEntity);
    /// <summary>
    /// The scalar and device scalar entities have the same bases and differ only by identifier.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2ScalarDataEntity =
        new(CBOHRJYBDF.DSJGNYIMDQ(94551),
            Mpc4g2StaticDataEntity, 
            ConfigurationNodeTypeProvider.ScalarDataEntity);
    public static readonly ConfigurationNodeType Mpc4g2DeviceScalarDataEntity =
        new(CBOHRJYBDF.DSJGNYIMDQ(96259),
            Mpc4g2StaticDataEntity, 
            ConfigurationNodeTypeProvider.ScalarDataEntity);
    public static readonly ConfigurationNodeType Mpc4g2VectorDataEntity =
        new(CBOHRJYBDF.DSJGNYIMDQ(96728), Mpc4g2StaticDataEntity, 
            ConfigurationNodeTypeProvider.VectorDataEntity);
    public static readonly ConfigurationNodeType Mpc4g2EccentricityDataEntity =
        new(CBOHRJYBDF.DSJGNYIMDQ(96655), Mpc4g2StaticDataEntity, 
            ConfigurationNodeTypeProvider.EccentricityDataEntity);
    public static readonly ConfigurationNodeType Mpc4g2PhasorDataEntity =
        new(CBOHRJYBDF.DSJGNYIMDQ(96612), 
            Mpc4g2StaticDataEntity, 
            ConfigurationNodeTypeProvider.PhasorDataEntity);
    public static readonly ConfigurationNodeType Mpc4g2FrequencyLineDataEntity =
        new(CBOHRJYBDF.DSJGNYIMDQ(66520), 
            Mpc4g2StaticDataEntity, 
            ConfigurationNodeTypeProvider.FrequencyLineDataEntity);
    public static readonly ConfigurationNodeType Mpc4g2CartesianPairDataEntity =
        new(CBOHRJYBDF.DSJGNYIMDQ(66450), Mpc4g2StaticDataEntity, 
            ConfigurationNodeTypeProvider.CartesianDataEntity);
    /// <summary>
    /// Its only base is the cartesian pair entity, so it gets the static and cartesian traits
    /// through that entity.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2ShaftCenterlineDataEntity =
        new(CBOHRJYBDF.DSJGNYIMDQ(66372), Mpc4g2CartesianPairDataEntity);
    public static readonly ConfigurationNodeType Mpc4g2WaveformDataEntity =
        new(CBOHRJYBDF.DSJGNYIMDQ(65790), 
            Mpc4g2DataEntity, 
            ConfigurationNodeTypeProvider.WaveformDataEntity);
    public static readonly ConfigurationNodeType Mpc4g2SpectrumDataEntity =
        new(CBOHRJYBDF.DSJGNYIMDQ(65747), 
            Mpc4g2DataEntity, 
            ConfigurationNodeTypeProvider.SpectrumDataEntity);
    public static readonly ConfigurationNodeType Mpc4g2OrbitDataEntity =
        new(CBOHRJYBDF.DSJGNYIMDQ(65687), 
            Mpc4g2DataEntity, 
            ConfigurationNodeTypeProvider.OrbitDataEntity);
    /// <summary>
    /// Lists Mpc4g2DataEntity and also Mpc4g2OrbitDataEntity, which already derives from it, so the
    /// data entity base appears twice in its ancestry.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2FilteredOrbitDataEntity =
        new(CBOHRJYBDF.DSJGNYIMDQ(65628), 
            Mpc4g2DataEntity,
            Mpc4g2OrbitDataEntity);
    /// <summary>
    /// Has the same bases as Mpc4g2SpectrumDataEntity and differs only by identifier.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2FullSpectrumDataEntity =
        new(CBOHRJYBDF.DSJGNYIMDQ(65562), 
            Mpc4g2DataEntity, 
            ConfigurationNodeTypeProvider.SpectrumDataEntity);
    public static readonly ConfigurationNodeType Mpc4g2SMaxScalarDataEntity =
        new(CBOHRJYBDF.DSJGNYIMDQ(67040), 
            Mpc4g2DataEntity, 
            ConfigurationNodeTypeProvider.ScalarDataEntity);
    public static readonly ConfigurationNodeType Mpc4g2SMaxVectorDataEntity =
        new(CBOHRJYBDF.DSJGNYIMDQ(67005), 
            Mpc4g2DataEntity, 
            ConfigurationNodeTypeProvider.VectorDataEntity);
    public static readonly ConfigurationNodeType Mpc4g2VMaxScalarDataEntity =
        new(CBOHRJYBDF.DSJGNYIMDQ(66899), 
            Mpc4g2DataEntity, 
            ConfigurationNodeTypeProvider.ScalarDataEntity);
    public static readonly ConfigurationNodeType Mpc4g2VMaxVectorDataEntity =
        new(CBOHRJYBDF.DSJGNYIMDQ(68391), 
            Mpc4g2DataEntity, 
            ConfigurationNodeTypeProvider.VectorDataEntity);
    /// <summary>
    /// Lists the shared scalar type again even though Mpc4g2ScalarDataEntity already carries it.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2MathFunctionDataEntity =
        new(CBOHRJYBDF.DSJGNYIMDQ(67748), 
            Mpc4g2ScalarDataEntity, 
            ConfigurationNodeTypeProvider.ScalarDataEntity);
    /// <summary>
    /// Uses the waveform data entity as its shared type, like Mpc4g2WaveformDataEntity.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2DirectDataEntity =
        new(CBOHRJYBDF.DSJGNYIMDQ(67678), 
            Mpc4g2DataEntity, 
            ConfigurationNodeTypeProvider.WaveformDataEntity);
    
    /// <summary>
    /// Base for the amplitude, phase and frequency alarm kinds and for the adaptive monitoring
    /// limit.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2FixedLimitAlarm =
        new(CBOHRJYBDF.DSJGNYIMDQ(68088), 
            ConfigurationNodeTypeProvider.Alarm);
    public static readonly ConfigurationNodeType Mpc4g2AmplitudeFixedLimitAlarm =
        new(CBOHRJYBDF.DSJGNYIMDQ(68042), 
            Mpc4g2FixedLimitAlarm);
    public static readonly ConfigurationNodeType Mpc4g2PhaseFixedLimitAlarm =
        new(CBOHRJYBDF.DSJGNYIMDQ(67980), 
            Mpc4g2FixedLimitAlarm);
    public static readonly ConfigurationNodeType Mpc4g2FrequencyFixedLimitAlarm =
        new(CBOHRJYBDF.DSJGNYIMDQ(67926), 
            Mpc4g2FixedLimitAlarm);
    
    /// <summary>
    /// Derives from the fixed limit alarm, so code that matches fixed limit alarms also matches
    /// this limit.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2AdaptiveMonitoringLimit =
        new(CBOHRJYBDF.DSJGNYIMDQ(69332), 
            Mpc4g2FixedLimitAlarm);
    /// <summary>
    /// The only node type here built with no base type at all.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2AdaptiveMonitoringTripMultiplierMatrix =
        new(CBOHRJYBDF.DSJGNYIMDQ(69278));
    
    /// <summary>
    /// The standard, SIL and fault relays all derive from this base.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2Relay =
        new(CBOHRJYBDF.DSJGNYIMDQ(69224), ConfigurationNodeTypeProvider.Relay);
    public static readonly ConfigurationNodeType Mpc4g2StandardRelay =
        new(CBOHRJYBDF.DSJGNYIMDQ(69129), Mpc4g2Relay);
    public static readonly ConfigurationNodeType Mpc4g2SilRelay =
        new(CBOHRJYBDF.DSJGNYIMDQ(69590), Mpc4g2Relay);
    public static readonly ConfigurationNodeType Mpc4g2FaultRelay =
        new(CBOHRJYBDF.DSJGNYIMDQ(69539), Mpc4g2Relay);
    
    public static readonly ConfigurationNodeType Mpc4g2AnalogOutput =
        new(CBOHRJYBDF.DSJGNYIMDQ(69482), ConfigurationNodeTypeProvider.AnalogOutput);
    
    /// <summary>
    /// Flags form a tree. Alarm and bad data quality flags sit under the measurement input flag.
    /// All the others derive directly from the card's boolean entity base.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2BooleanEntity =
        new(CBOHRJYBDF.DSJGNYIMDQ(69425), ConfigurationNodeTypeProvider.BooleanEntity);
    public static readonly ConfigurationNodeType Mpc4g2MeasurementInputBooleanEntity =
        new(CBOHRJYBDF.DSJGNYIMDQ(69378), Mpc4g2BooleanEntity);
    public static readonly ConfigurationNodeType Mpc4g2AlarmBooleanEntity =
        new(CBOHRJYBDF.DSJGNYIMDQ(68819), Mpc4g2MeasurementInputBooleanEntity);
    public static readonly ConfigurationNodeType Mpc4g2BadDataQualityFlagBooleanEntity =
        new(CBOHRJYBDF.DSJGNYIMDQ(68762), Mpc4g2MeasurementInputBooleanEntity);
    public static readonly ConfigurationNodeType Mpc4g2DsiBooleanEntity =
        new(CBOHRJYBDF.DSJGNYIMDQ(68705), Mpc4g2BooleanEntity);
    public static readonly ConfigurationNodeType Mpc4g2LogicalFunctionBooleanEntity =
        new(CBOHRJYBDF.DSJGNYIMDQ(68670), Mpc4g2BooleanEntity);
    public static readonly ConfigurationNodeType Mpc4g2OperatingModeBooleanEntity =
        new(CBOHRJYBDF.DSJGNYIMDQ(68635), Mpc4g2BooleanEntity);
    public static readonly ConfigurationNodeType Mpc4g2NotRunningBooleanEntity =
        new(CBOHRJYBDF.DSJGNYIMDQ(69104), Mpc4g2BooleanEntity);
    public static readonly ConfigurationNodeType Mpc4g2SensorNokCheckBooleanEntity =
        new(CBOHRJYBDF.DSJGNYIMDQ(69069), Mpc4g2BooleanEntity);
    public static readonly ConfigurationNodeType Mpc4g2DualSensorNokCheckBooleanEntity =
        new(CBOHRJYBDF.DSJGNYIMDQ(69034), Mpc4g2BooleanEntity);
    public static readonly ConfigurationNodeType Mpc4g2CardLockedBooleanEntity =
        new(CBOHRJYBDF.DSJGNYIMDQ(68933), Mpc4g2BooleanEntity);
    public static readonly ConfigurationNodeType Mpc4g2InputChannelBypassBooleanEntity =
        new(CBOHRJYBDF.DSJGNYIMDQ(71296), Mpc4g2BooleanEntity);
    public static readonly ConfigurationNodeType Mpc4g2CommonBooleanEntity =
        new(CBOHRJYBDF.DSJGNYIMDQ(73306), Mpc4g2BooleanEntity);
    
    /// <summary>
    /// Only scalar component type of this card, derived from the shared scalar component.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2ScalarComponent = new(
        CBOHRJYBDF.DSJGNYIMDQ(74009), 
        ConfigurationNodeTypeProvider.ScalarComponent);

    /// <summary>
    /// Contextual point names wrap fixed Guids. The same rule as for the readings applies: a
    /// malformed Guid string fails type initialization for the whole class.
    /// </summary>
    public static readonly ContextualPointName AbsoluteShaftRelativeContextualPointName =
        new(new Guid(CBOHRJYBDF.DSJGNYIMDQ(75495)));
    public static readonly ContextualPointName AbsoluteShaftAbsoluteContextualPointName =
        new(new Guid(CBOHRJYBDF.DSJGNYIMDQ(75454)));
    public static readonly ContextualPointName XProcessingBlockContextualPointName =
        new(new Guid(CBOHRJYBDF.DSJGNYIMDQ(75401)));
    public static readonly ContextualPointName YProcessingBlockContextualPointName =
        new(new Guid(CBOHRJYBDF.DSJGNYIMDQ(76552)));
    public static readonly ContextualPointName AProcessingBlockContextualPointName =
        new(new Guid(CBOHRJYBDF.DSJGNYIMDQ(75976)));
    public static readonly ContextualPointName BProcessingBlockContextualPointName =
        new(new Guid(CBOHRJYBDF.DSJGNYIMDQ(75912)));

    /// <summary>
    /// Runs after all field initializers above. A single ResourceManager is created for this type.
    /// It looks up resources named after the type's full name in its own assembly, and the same
    /// instance is registered under three keys, so all three keys resolve text from the same
    /// resource set.
    /// </summary>
    static Mpc4g2ConfigurationNodeTypeProvider()
    {
        ResourceManager resourceManager = new(typeof(Mpc4g2ConfigurationNodeTypeProvider));
        LantariaResourceHelper.RegisterResourceProvider(
            CBOHRJYBDF.DSJGNYIMDQ(75877), resourceManager);
        LantariaResourceHelper.RegisterResourceProvider(
            CBOHRJYBDF.DSJGNYIMDQ(75869), resourceManager);
        LantariaResourceHelper.RegisterResourceProvider(
            CBOHRJYBDF.DSJGNYIMDQ(75778), resourceManager);
    }

    /// <summary>
    /// Intentionally empty. Because the class has an explicit static constructor, calling any
    /// static method forces type initialization, and that in turn creates every node type and
    /// registers the resources. Callers use this to make that happen at a chosen point rather than
    /// on first field access.
    /// </summary>
    internal static void Register()
    {
    }

}

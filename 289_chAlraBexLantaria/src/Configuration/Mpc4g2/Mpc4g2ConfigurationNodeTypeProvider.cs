/*
 * Builds, once, the full set of Mpc4g2 configuration node types, fixed Guid identifiers and
 * contextual point names as static read-only fields, each from a string fetched through
 * EmbeddedStrings.GetString. Node types are linked by passing earlier fields, or shared
 * ConfigurationNodeTypeProvider types, into later constructors. This ties channels, processing
 * blocks, protection and monitoring sections, data entities, alarms, relays and Boolean entities
 * into chains that end in those shared types. All fields are set during type initialization in
 * textual order, and then the static constructor registers one ResourceManager under three keys.
 */
using System;
using System.Resources;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Resources;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

/// <summary>
/// Holds no instance state; every value lives in a static readonly field, so each reference is
/// fixed for the life of the process once initialization succeeds. Because the class declares an
/// explicit static constructor, the runtime runs all field initializers and that constructor
/// exactly once, just before the first access to any static member. If any initializer throws, that
/// first access raises TypeInitializationException, and every later access rethrows it, leaving the
/// whole class unusable.
/// </summary>
public static class Mpc4g2ConfigurationNodeTypeProvider
{
    /// <summary>
    /// Base node type for the card, built from a looked-up string and
    /// ConfigurationNodeTypeProvider.RackCompatibleCard. The standard and SIL device types further
    /// down pass this field in, so it must stay above them: a static field read before its own
    /// initializer has run yields null rather than an exception.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2Device = new(
        EmbeddedStrings.GetString(53250), 
        ConfigurationNodeTypeProvider.RackCompatibleCard);
        
    /// <summary>
    /// Fixed identifiers for the DC channels. new Guid(string) parses the looked-up text and throws
    /// FormatException if it is not in a valid Guid format. Inside a static initializer that fails
    /// type initialization for the whole class, not just this field. These Guids are plain values
    /// and are not passed into any node type built here.
    /// </summary>
    public static readonly Guid DcCh1 = new(EmbeddedStrings.GetString(53721));
    public static readonly Guid DcCh2 = new(EmbeddedStrings.GetString(53686));
    public static readonly Guid DcCh3 = new(EmbeddedStrings.GetString(56002));
    public static readonly Guid DcCh4 = new(EmbeddedStrings.GetString(55925));
    /// <summary>
    /// The two auxiliary DC identifiers follow the channel ones but are separate values; nothing in
    /// this class derives one identifier from another.
    /// </summary>
    public static readonly Guid DcAux1 = new(EmbeddedStrings.GetString(55890));
    public static readonly Guid DcAux2 = new(EmbeddedStrings.GetString(55835));
    /// <summary>
    /// Power-supply identifiers each get their own lookup, so two fields hold equal Guids only if
    /// their lookups return the same text.
    /// </summary>
    public static readonly Guid DigitalPowerSupply_M10V = new(EmbeddedStrings.GetString(56304));
    public static readonly Guid DigitalPowerSupply_P10V = new(EmbeddedStrings.GetString(56269));
    public static readonly Guid DigitalPowerSupply_AGND = new(EmbeddedStrings.GetString(57113));
    public static readonly Guid DigitalPowerSupply_REF = new(EmbeddedStrings.GetString(56566));
    /// <summary>
    /// Temperature identifier defined alongside the power-supply readings; like them, it is a bare
    /// Guid with no node type attached in this class.
    /// </summary>
    public static readonly Guid IvpTemperature = new(EmbeddedStrings.GetString(56531));
    /// <summary>
    /// Analog output value identifiers, one per output index 1 to 4. Value N and state N are
    /// unrelated Guids with no arithmetic link between them. Code that maps an output number to an
    /// identifier must therefore pick the field explicitly, for example output 3 maps to
    /// AnalogOutput3Value and AnalogOutput3State.
    /// </summary>
    public static readonly Guid AnalogOutput1Value = new(EmbeddedStrings.GetString(56488));
    public static readonly Guid AnalogOutput2Value = new(EmbeddedStrings.GetString(56453));
    public static readonly Guid AnalogOutput3Value = new(EmbeddedStrings.GetString(56418));
    public static readonly Guid AnalogOutput4Value = new(EmbeddedStrings.GetString(56383));
    /// <summary>
    /// State identifiers for the same four outputs; keep the index in the field name aligned with
    /// the value set above when adding outputs.
    /// </summary>
    public static readonly Guid AnalogOutput1State = new(EmbeddedStrings.GetString(56340));
    public static readonly Guid AnalogOutput2State = new(EmbeddedStrings.GetString(56817));
    public static readonly Guid AnalogOutput3State = new(EmbeddedStrings.GetString(56782));
    public static readonly Guid AnalogOutput4State = new(EmbeddedStrings.GetString(56747));

    /// <summary>
    /// This is a Guid, not a ConfigurationNodeType. The node type with an almost identical name,
    /// Mpc4g2VoltageAndTemperatureProcessingBlock, is a separate field further down, and the two
    /// are not linked here.
    /// </summary>
    public static readonly Guid Mpc4g2VoltagesAndTemperatureProcessingBlock = 
        new(EmbeddedStrings.GetString(56704));
    /// <summary>
    /// Another bare Guid, parsed the same way; it is not used to build any node type in this class.
    /// </summary>
    public static readonly Guid TemperatureDigitalCard =
        new(EmbeddedStrings.GetString(56629));
    /// <summary>
    /// Standard and SIL device types each pass Mpc4g2Device as their only related type, making them
    /// sibling specialisations of one card type.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2StandardDevice = new(
        EmbeddedStrings.GetString(58080), 
        Mpc4g2Device);
    public static readonly ConfigurationNodeType Mpc4g2SilDevice = new(
        EmbeddedStrings.GetString(58025), 
        Mpc4g2Device);
    /// <summary>
    /// Root of the channel chain, tied to the shared Channel type. For example, Mpc4g2TachoChannel
    /// passes Mpc4g2AuxiliaryChannel, which passes Mpc4g2SingleChannel, which passes this field and
    /// SingleChannel, and this field finally reaches ConfigurationNodeTypeProvider.Channel.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2Channel = new(
        EmbeddedStrings.GetString(57550), 
        ConfigurationNodeTypeProvider.Channel);
    /// <summary>
    /// The single and dual variants pass two related types, the Mpc4g2 channel first and the shared
    /// single or dual type second. This links them to both the Mpc4g2 chain and the matching shared
    /// channel type.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2SingleChannel = new(
        EmbeddedStrings.GetString(57407), 
        Mpc4g2Channel, ConfigurationNodeTypeProvider.SingleChannel);
    public static readonly ConfigurationNodeType Mpc4g2DualChannel = new(
        EmbeddedStrings.GetString(60102), 
        Mpc4g2Channel, ConfigurationNodeTypeProvider.DualChannel);

    /// <summary>
    /// Dynamic and auxiliary dual channels pass only Mpc4g2DualChannel, so their sole link to the
    /// shared DualChannel type is through that field.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2DynamicDualChannel =
        new(EmbeddedStrings.GetString(38920), Mpc4g2DualChannel);

    public static readonly ConfigurationNodeType Mpc4g2AuxiliaryDualChannel = 
        new(EmbeddedStrings.GetString(39381), Mpc4g2DualChannel);

    /// <summary>
    /// Dynamic and auxiliary single channels likewise pass only Mpc4g2SingleChannel; they must be
    /// declared after it.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2DynamicChannel =
        new(EmbeddedStrings.GetString(40519), Mpc4g2SingleChannel);

    public static readonly ConfigurationNodeType Mpc4g2AuxiliaryChannel =
        new(EmbeddedStrings.GetString(40465), Mpc4g2SingleChannel);

    /// <summary>
    /// Tacho and quasi-static channels sit one level below the auxiliary channel, three levels
    /// above the shared Channel type.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2TachoChannel = 
        new(EmbeddedStrings.GetString(40907), Mpc4g2AuxiliaryChannel);

    public static readonly ConfigurationNodeType Mpc4g2QuasiStaticChannel = 
        new(EmbeddedStrings.GetString(40864), Mpc4g2AuxiliaryChannel);
        
    /// <summary>
    /// Input channels form a chain separate from the channels above, rooted in the shared
    /// InputChannel type. Nothing here connects an input channel type to a channel type.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2InputChannel =
        new(EmbeddedStrings.GetString(40829), ConfigurationNodeTypeProvider.InputChannel);
    /// <summary>
    /// The dynamic, tacho, DC and reference input channels each pass only Mpc4g2InputChannel, so
    /// they are siblings at one level with no further nesting.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2DynamicInputChannel =
        new(EmbeddedStrings.GetString(40759), 
            Mpc4g2InputChannel);
    public static readonly ConfigurationNodeType Mpc4g2TachoInputChannel =
        new(EmbeddedStrings.GetString(41054), 
            Mpc4g2InputChannel);
    public static readonly ConfigurationNodeType Mpc4g2DcInputChannel =
        new(EmbeddedStrings.GetString(42094), 
            Mpc4g2InputChannel);
    public static readonly ConfigurationNodeType Mpc4g2InputChannelReference =
        new(EmbeddedStrings.GetString(41984), 
            Mpc4g2InputChannel);

    /// <summary>
    /// Common root for the processing-block types in this class, built from both the shared
    /// ProcessingBlock and Point types. Most blocks below pass this field as their last argument,
    /// so moving it lower would hand them null during initialization.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2ProcessingBlock =
        new(EmbeddedStrings.GetString(42426), 
            ConfigurationNodeTypeProvider.ProcessingBlock, 
            ConfigurationNodeTypeProvider.Point);
    /// <summary>
    /// Passes only Mpc4g2ProcessingBlock, with no ProcessingBlocks entry and no shared block type,
    /// unlike the measurement blocks that follow.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2VoltageAndTemperatureProcessingBlock =
        new(EmbeddedStrings.GetString(43772), 
            Mpc4g2ProcessingBlock);
    /// <summary>
    /// Measurement blocks use a four-argument form: the looked-up string, a ProcessingBlocks entry
    /// from the Vm600 localization package, the matching shared block type, then
    /// Mpc4g2ProcessingBlock. Argument order matters for overload resolution, so keep this sequence
    /// when adding blocks.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2BearingAbsoluteVibrationProcessingBlock =
        new(EmbeddedStrings.GetString(43728),
            ProcessingBlocks.BearingAbsoluteVibration_Name,
            ConfigurationNodeTypeProvider.BearingAbsoluteVibrationProcessingBlock,
            Mpc4g2ProcessingBlock);
    /// <summary>
    /// Protection and monitoring sections take only a looked-up string and the shared section type.
    /// They do not pass the block field defined just above, so nothing here connects a block to its
    /// sections.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2BearingAbsoluteVibrationProcessingBlockProtectionSection =
        new(EmbeddedStrings.GetString(43643),
            ConfigurationNodeTypeProvider.BearingAbsoluteVibrationProcessingBlockProtectionSection);
    public static readonly ConfigurationNodeType Mpc4g2BearingAbsoluteVibrationProcessingBlockMonitoringSection =
        new(EmbeddedStrings.GetString(43600),
            ConfigurationNodeTypeProvider.BearingAbsoluteVibrationProcessingBlockMonitoringSection);
    /// <summary>
    /// Shaft relative follows the same four-argument pattern and, like bearing absolute vibration,
    /// has both a protection and a monitoring section.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2ShaftRelativeProcessingBlock =
        new(EmbeddedStrings.GetString(43550), 
            ProcessingBlocks.ShaftRelativeProcessingBlock_Name,
            ConfigurationNodeTypeProvider.ShaftRelativeProcessingBlock,
            Mpc4g2ProcessingBlock);
    public static readonly ConfigurationNodeType Mpc4g2ShaftRelativeProcessingBlockProtectionSection =
        new(EmbeddedStrings.GetString(45012),
            ConfigurationNodeTypeProvider.ShaftRelativeProcessingBlockProtectionSection);
    public static readonly ConfigurationNodeType Mpc4g2ShaftRelativeProcessingBlockMonitoringSection =
        new(EmbeddedStrings.GetString(45517),
            ConfigurationNodeTypeProvider.ShaftRelativeProcessingBlockMonitoringSection);
    /// <summary>
    /// Speed has a protection section but no monitoring section in this class. The same holds for
    /// position, the quasi-static blocks and the axial-position blocks below.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2SpeedProcessingBlock =
        new(EmbeddedStrings.GetString(45447), 
            ProcessingBlocks.SpeedProcessingBlock_Name,
            ConfigurationNodeTypeProvider.SpeedProcessingBlock, 
            Mpc4g2ProcessingBlock);
    public static readonly ConfigurationNodeType Mpc4g2SpeedProcessingBlockProtectionSection =
        new(EmbeddedStrings.GetString(45328), 
            ConfigurationNodeTypeProvider.SpeedProcessingBlockProtectionSection);
    /// <summary>
    /// Gear ratio uses a ProcessingBlocks entry and the shared GearRatio type but does not pass
    /// Mpc4g2ProcessingBlock, so it is not on that chain.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2GearRatio =
        new(EmbeddedStrings.GetString(46794), 
            ProcessingBlocks.GearRatio_Name, 
            ConfigurationNodeTypeProvider.GearRatio);
    /// <summary>
    /// Position block and its protection section repeat the standard block-plus-section pattern.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2PositionProcessingBlock =
        new(EmbeddedStrings.GetString(46716), 
            ProcessingBlocks.PositionProcessingBlock_Name,
            ConfigurationNodeTypeProvider.PositionProcessingBlock, 
            Mpc4g2ProcessingBlock);
    public static readonly ConfigurationNodeType Mpc4g2PositionProcessingBlockProtectionSection =
        new(EmbeddedStrings.GetString(46681), 
            ConfigurationNodeTypeProvider.PositionProcessingBlockProtectionSection);
    /// <summary>
    /// Quasi-static pressure and temperature blocks each pass their own shared block type; they
    /// share nothing with each other beyond Mpc4g2ProcessingBlock.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2QuasiStaticPressureProcessingBlock =
        new(EmbeddedStrings.GetString(46646), 
            ProcessingBlocks.QuasiStaticPressureProcessingBlock_Name,
            ConfigurationNodeTypeProvider.QuasiStaticPressureProcessingBlock, 
            Mpc4g2ProcessingBlock);

    public static readonly ConfigurationNodeType Mpc4g2QuasiStaticPressureProcessingBlockProtectionSection =
        new(EmbeddedStrings.GetString(47080), 
            ConfigurationNodeTypeProvider.QuasiStaticPressureProcessingBlockProtectionSection);

    public static readonly ConfigurationNodeType Mpc4g2QuasiStaticTemperatureProcessingBlock =
        new(EmbeddedStrings.GetString(47045), 
            ProcessingBlocks.QuasiStaticTemperatureProcessingBlock_Name,
            ConfigurationNodeTypeProvider.QuasiStaticTemperatureProcessingBlock, 
            Mpc4g2ProcessingBlock);
    public static readonly ConfigurationNodeType Mpc4g2QuasiStaticTemperatureProcessingBlockProtectionSection =
        new(EmbeddedStrings.GetString(47010),
            ConfigurationNodeTypeProvider.QuasiStaticTemperatureProcessingBlockProtectionSection);

    /// <summary>
    /// Axial position is split into shaft-end and collar variants, each with its own block and
    /// protection section types.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2ShaftAxialPositionShaftEndProcessingBlock =
        new(EmbeddedStrings.GetString(46932), 
            ProcessingBlocks.ShaftAxialPositionShaftEndProcessingBlock_Name,
            ConfigurationNodeTypeProvider.ShaftAxialPositionShaftEndProcessingBlock, 
            Mpc4g2ProcessingBlock);
    public static readonly ConfigurationNodeType Mpc4g2ShaftAxialPositionShaftEndProcessingBlockProtectionSection =
        new(EmbeddedStrings.GetString(46862), 
            ConfigurationNodeTypeProvider.ShaftAxialPositionShaftEndProcessingBlockProtectionSection);

    public static readonly ConfigurationNodeType Mpc4g2ShaftAxialPositionCollarProcessingBlock =
        new(EmbeddedStrings.GetString(46272), 
            ProcessingBlocks.ShaftAxialPositionCollarProcessingBlock_Name,
            ConfigurationNodeTypeProvider.ShaftAxialPositionCollarProcessingBlock, 
            Mpc4g2ProcessingBlock);
    public static readonly ConfigurationNodeType Mpc4g2ShaftAxialPositionCollarProcessingBlockProtectionSection =
        new(EmbeddedStrings.GetString(46202), 
            ConfigurationNodeTypeProvider.ShaftAxialPositionCollarProcessingBlockProtectionSection);

    /// <summary>
    /// Eccentricity and rotor position collar blocks repeat the same pattern; each protection
    /// section passes only its shared section type.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2ShaftEccentricityProcessingBlock =
        new(EmbeddedStrings.GetString(46124), 
            ProcessingBlocks.ShaftEccentricityProcessingBlock_Name,
            ConfigurationNodeTypeProvider.ShaftEccentricityProcessingBlock, 
            Mpc4g2ProcessingBlock);
    public static readonly ConfigurationNodeType Mpc4g2ShaftEccentricityProcessingBlockProtectionSection =
        new(EmbeddedStrings.GetString(46531), 
            ConfigurationNodeTypeProvider.ShaftEccentricityProcessingBlockProtectionSection);

    public static readonly ConfigurationNodeType Mpc4g2RotorPositionCollarProcessingBlock =
        new(EmbeddedStrings.GetString(46453), 
            ProcessingBlocks.RotorPositionCollarProcessingBlock_Name,
            ConfigurationNodeTypeProvider.RotorPositionCollarProcessingBlock, 
            Mpc4g2ProcessingBlock);
    public static readonly ConfigurationNodeType Mpc4g2RotorPositionCollarProcessingBlockProtectionSection =
        new(EmbeddedStrings.GetString(46383), 
            ConfigurationNodeTypeProvider.RotorPositionCollarProcessingBlockProtectionSection);
    /// <summary>
    /// The differential expansion collar block passes Mpc4g2ProcessingBlock directly, unlike the
    /// taper-based expansion blocks further down.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2DifferentialExpansionCollarProcessingBlock =
        new(EmbeddedStrings.GetString(47841), 
            ProcessingBlocks.DifferentialExpansionCollarProcessingBlock_Name,
            ConfigurationNodeTypeProvider.DifferentialExpansionCollarProcessingBlock, 
            Mpc4g2ProcessingBlock);
    public static readonly ConfigurationNodeType Mpc4g2DifferentialExpansionCollarProcessingBlockProtectionSection =
        new(EmbeddedStrings.GetString(47771), 
            ConfigurationNodeTypeProvider.DifferentialExpansionCollarProcessingBlockProtectionSection);
    /// <summary>
    /// Dual proximity sensors and the two taper bases below pass no ProcessingBlocks entry, only
    /// the shared type and Mpc4g2ProcessingBlock.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2DualProximitySensorsQuasiStaticProcessingBlock =
        new(EmbeddedStrings.GetString(47693), 
            ConfigurationNodeTypeProvider.DualProximitySensorsQuasiStaticProcessingBlock,
            Mpc4g2ProcessingBlock);
    public static readonly ConfigurationNodeType Mpc4g2DualProximitySensorsQuasiStaticProcessingBlockProtectionSection =
        new(EmbeddedStrings.GetString(47623),
            ConfigurationNodeTypeProvider.DualProximitySensorsQuasiStaticProcessingBlockProtectionSection);

    /// <summary>
    /// Base for the differential expansion taper blocks; the dual and single taper variants and the
    /// dual collar block pass this field instead of Mpc4g2ProcessingBlock.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2DifferentialExpansionTaperProcessingBlock =
        new(EmbeddedStrings.GetString(48057), 
            ConfigurationNodeTypeProvider.DifferentialExpansionTaperProcessingBlock,
            Mpc4g2ProcessingBlock);
    /// <summary>
    /// Base for the rotor expansion taper blocks, used by the rotor dual and single taper variants.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2RotorExpansionTaperProcessingBlock =
        new(EmbeddedStrings.GetString(47987), 
            ConfigurationNodeTypeProvider.RotorExpansionTaperProcessingBlock,
            Mpc4g2ProcessingBlock);
    /// <summary>
    /// Dual and single taper blocks sit one level below the taper base and two below
    /// Mpc4g2ProcessingBlock.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2DifferentialExpansionDualTaperProcessingBlock =
        new(EmbeddedStrings.GetString(47909), 
            ProcessingBlocks.DifferentialExpansionDualTaperProcessingBlock_Name,
            ConfigurationNodeTypeProvider.DifferentialExpansionDualTaperProcessingBlock,
            Mpc4g2DifferentialExpansionTaperProcessingBlock);
    public static readonly ConfigurationNodeType Mpc4g2DifferentialExpansionSingleTaperProcessingBlock =
        new(EmbeddedStrings.GetString(47298), 
            ProcessingBlocks.DifferentialExpansionSingleTaperProcessingBlock_Name,
            ConfigurationNodeTypeProvider.DifferentialExpansionSingleTaperProcessingBlock,
            Mpc4g2DifferentialExpansionTaperProcessingBlock);
    public static readonly ConfigurationNodeType Mpc4g2DualDifferentialExpansionCollarProcessingBlock =
        new(EmbeddedStrings.GetString(47220), 
            ProcessingBlocks.DualDifferentialExpansionCollarProcessingBlock_Name,
            ConfigurationNodeTypeProvider.DualDifferentialExpansionCollarProcessingBlock,
            Mpc4g2DifferentialExpansionTaperProcessingBlock);

    /// <summary>
    /// The rotor expansion dual taper block passes the rotor taper base, which in turn passes
    /// Mpc4g2ProcessingBlock.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2RotorExpansionDualTaperProcessingBlock =
        new(EmbeddedStrings.GetString(47150), 
            ProcessingBlocks.RotorExpansionDualTaperProcessingBlock_Name,
            ConfigurationNodeTypeProvider.RotorExpansionDualTaperProcessingBlock,
            Mpc4g2RotorExpansionTaperProcessingBlock);
    public static readonly ConfigurationNodeType Mpc4g2DualRotorExpansionCollarProcessingBlock =
        new(EmbeddedStrings.GetString(47584), 
            ProcessingBlocks.DualRotorExpansionCollarProcessingBlock_Name,
            ConfigurationNodeTypeProvider.DualRotorExpansionCollarProcessingBlock,
            Mpc4g2DifferentialExpansionTaperProcessingBlock);


    /// <summary>
    /// The taper protection sections form their own chain. This base section passes only its shared
    /// type, and the dual, single and collar sections pass their shared type followed by this
    /// field, so it must stay declared above them.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2DifferentialExpansionTaperProcessingBlockProtectionSection =
        new(EmbeddedStrings.GetString(47514), 
            ConfigurationNodeTypeProvider.DifferentialExpansionTaperProcessingBlockProtectionSection);
    public static readonly ConfigurationNodeType Mpc4g2DifferentialExpansionDualTaperProcessingBlockProtectionSection =
        new(EmbeddedStrings.GetString(47436),
            ConfigurationNodeTypeProvider.DifferentialExpansionDualTaperProcessingBlockProtectionSection,
            Mpc4g2DifferentialExpansionTaperProcessingBlockProtectionSection);
    public static readonly ConfigurationNodeType Mpc4g2DifferentialExpansionSingleTaperProcessingBlockProtectionSection =
        new(EmbeddedStrings.GetString(47366),
            ConfigurationNodeTypeProvider.DifferentialExpansionSingleTaperProcessingBlockProtectionSection,
            Mpc4g2DifferentialExpansionTaperProcessingBlockProtectionSection);
    public static readonly ConfigurationNodeType Mpc4g2DualDifferentialExpansionCollarProcessingBlockProtectionSection =
        new(EmbeddedStrings.GetString(48676),
            ConfigurationNodeTypeProvider.DualDifferentialExpansionCollarProcessingBlockProtectionSection,
            Mpc4g2DifferentialExpansionTaperProcessingBlockProtectionSection);

    /// <summary>
    /// This block and the dual one below pass the same ProcessingBlocks entry, shared type and base
    /// as the differential single and dual taper blocks above; only the looked-up string differs.
    /// Code that tells them apart must compare the node type fields themselves, not those
    /// arguments.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2ExpansionSingleTaperProcessingBlock =
        new(EmbeddedStrings.GetString(49118), 
            ProcessingBlocks.DifferentialExpansionSingleTaperProcessingBlock_Name,
            ConfigurationNodeTypeProvider.DifferentialExpansionSingleTaperProcessingBlock,
            Mpc4g2DifferentialExpansionTaperProcessingBlock);
    public static readonly ConfigurationNodeType Mpc4g2ExpansionDualTaperProcessingBlock =
        new(EmbeddedStrings.GetString(49040),
            ProcessingBlocks.DifferentialExpansionDualTaperProcessingBlock_Name,
            ConfigurationNodeTypeProvider.DifferentialExpansionDualTaperProcessingBlock,
            Mpc4g2DifferentialExpansionTaperProcessingBlock);
    /// <summary>
    /// Base of the rotor taper section chain; the rotor dual taper section passes it after its own
    /// shared type.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2RotorExpansionTaperProcessingBlockProtectionSection =
        new(EmbeddedStrings.GetString(48970), 
            ConfigurationNodeTypeProvider.RotorExpansionTaperProcessingBlockProtectionSection);
    public static readonly ConfigurationNodeType Mpc4g2RotorExpansionDualTaperProcessingBlockProtectionSection =
        new(EmbeddedStrings.GetString(48379),
            ConfigurationNodeTypeProvider.RotorExpansionDualTaperProcessingBlockProtectionSection,
            Mpc4g2RotorExpansionTaperProcessingBlockProtectionSection);
    /// <summary>
    /// Rotor single taper block passes the rotor taper base, alongside the rotor dual taper block.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2RotorExpansionSingleTaperProcessingBlock =
        new(EmbeddedStrings.GetString(48301), 
            ProcessingBlocks.RotorExpansionSingleTaperProcessingBlock_Name,
            ConfigurationNodeTypeProvider.RotorExpansionSingleTaperProcessingBlock,
            Mpc4g2RotorExpansionTaperProcessingBlock);
    /// <summary>
    /// Reuses the shared differential single taper section type and the differential taper base
    /// section, like the differential single taper section above.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2ExpansionSingleTaperProcessingBlockProtectionSection =
        new(EmbeddedStrings.GetString(48231),
            ConfigurationNodeTypeProvider.DifferentialExpansionSingleTaperProcessingBlockProtectionSection,
            Mpc4g2DifferentialExpansionTaperProcessingBlockProtectionSection);
    /// <summary>
    /// Passes only the expansion single-taper section declared just above, so that field must come
    /// first. Its link to the shared section types runs entirely through that field.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2RotorExpansionSingleTaperProcessingBlockProtectionSection =
        new(EmbeddedStrings.GetString(48153),
            Mpc4g2ExpansionSingleTaperProcessingBlockProtectionSection);
    public static readonly ConfigurationNodeType Mpc4g2DualRotorExpansionCollarProcessingBlockProtectionSection =
        new(EmbeddedStrings.GetString(48595),
            ConfigurationNodeTypeProvider.DualRotorExpansionCollarProcessingBlockProtectionSection,
            Mpc4g2DifferentialExpansionTaperProcessingBlockProtectionSection);

    /// <summary>
    /// Rotor expansion collar passes Mpc4g2ProcessingBlock directly rather than a taper base.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2RotorExpansionCollarProcessingBlock =
        new(EmbeddedStrings.GetString(48517), 
            ProcessingBlocks.RotorExpansionCollarProcessingBlock_Name,
            ConfigurationNodeTypeProvider.RotorExpansionCollarProcessingBlock, 
            Mpc4g2ProcessingBlock);
    public static readonly ConfigurationNodeType Mpc4g2RotorExpansionCollarProcessingBlockProtectionSection =
        new(EmbeddedStrings.GetString(48447), 
            ConfigurationNodeTypeProvider.RotorExpansionCollarProcessingBlockProtectionSection);

    /// <summary>
    /// Housing expansion and the two pendulum blocks below follow the standard four-argument
    /// pattern with protection sections only.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2HousingExpansionProcessingBlock =
        new(EmbeddedStrings.GetString(82673), 
            ProcessingBlocks.HousingExpansionProcessingBlock_Name,
            ConfigurationNodeTypeProvider.HousingExpansionProcessingBlock, 
            Mpc4g2ProcessingBlock);
    public static readonly ConfigurationNodeType Mpc4g2HousingExpansionProcessingBlockProtectionSection =
        new(EmbeddedStrings.GetString(82603), 
            ConfigurationNodeTypeProvider.HousingExpansionProcessingBlockProtectionSection);

    public static readonly ConfigurationNodeType Mpc4g2DifferentialExpansionPendulumProcessingBlock =
        new(EmbeddedStrings.GetString(82741), 
            ProcessingBlocks.DifferentialExpansionPendulumProcessingBlock_Name,
            ConfigurationNodeTypeProvider.DifferentialExpansionPendulumProcessingBlock, 
            Mpc4g2ProcessingBlock);
    public static readonly ConfigurationNodeType Mpc4g2DifferentialExpansionPendulumProcessingBlockProtectionSection =
        new(EmbeddedStrings.GetString(82011),
            ConfigurationNodeTypeProvider.DifferentialExpansionPendulumProcessingBlockProtectionSection);

    public static readonly ConfigurationNodeType Mpc4g2RotorExpansionPendulumProcessingBlock =
        new(EmbeddedStrings.GetString(82354), 
            ProcessingBlocks.RotorExpansionPendulumProcessingBlock_Name,
            ConfigurationNodeTypeProvider.RotorExpansionPendulumProcessingBlock, 
            Mpc4g2ProcessingBlock);
    public static readonly ConfigurationNodeType Mpc4g2RotorExpansionPendulumProcessingBlockProtectionSection =
        new(EmbeddedStrings.GetString(82276),
            ConfigurationNodeTypeProvider.RotorExpansionPendulumProcessingBlockProtectionSection);

    /// <summary>
    /// Combustion dynamics is one of the blocks with both a protection and a monitoring section.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2CombustionDynamicsProcessingBlock =
        new(EmbeddedStrings.GetString(82206), 
            ProcessingBlocks.CombustionDynamics_Name,
            ConfigurationNodeTypeProvider.CombustionDynamicsProcessingBlock, 
            Mpc4g2ProcessingBlock);
    public static readonly ConfigurationNodeType Mpc4g2CombustionDynamicsProcessingBlockProtectionSection =
        new(EmbeddedStrings.GetString(83664), 
            ConfigurationNodeTypeProvider.CombustionDynamicsProcessingBlockProtectionSection);
    public static readonly ConfigurationNodeType Mpc4g2CombustionDynamicsProcessingBlockMonitoringSection =
        new(EmbeddedStrings.GetString(83714), 
            ConfigurationNodeTypeProvider.CombustionDynamicsProcessingBlockMonitoringSection);


    /// <summary>
    /// From here, several blocks take an integer right after the looked-up string. The value
    /// differs per block, and some values are shared: 5 for this block and dual bearing absolute,
    /// 11 for both dual axial-position blocks, and 14 for both custom blocks. These dual blocks
    /// also pass Point after Mpc4g2ProcessingBlock, even though Mpc4g2ProcessingBlock was already
    /// built with Point.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2DualShaftRelativeProcessingBlock =
        new(EmbeddedStrings.GetString(85908), 5, 
            ProcessingBlocks.DualShaftRelativeProcessingBlock_Name,
            ConfigurationNodeTypeProvider.DualShaftRelativeProcessingBlock, 
            Mpc4g2ProcessingBlock, ConfigurationNodeTypeProvider.Point);
    public static readonly ConfigurationNodeType Mpc4g2DualShaftRelativeProcessingBlockProtectionSection =
        new(EmbeddedStrings.GetString(85797),
            ConfigurationNodeTypeProvider.DualShaftRelativeProcessingBlockProtectionSection);
    public static readonly ConfigurationNodeType Mpc4g2DualShaftRelativeProcessingBlockMonitoringSection =
        new(EmbeddedStrings.GetString(85154),
            ConfigurationNodeTypeProvider.DualShaftRelativeProcessingBlockMonitoringSection);

    /// <summary>
    /// Dual shaft absolute uses 6 and, like dual shaft relative, has both protection and monitoring
    /// sections.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2DualShaftAbsoluteProcessingBlock =
        new(EmbeddedStrings.GetString(87562), 6, 
            ProcessingBlocks.DualShaftAbsoluteProcessingBlock_Name,
            ConfigurationNodeTypeProvider.DualShaftAbsoluteProcessingBlock, 
            Mpc4g2ProcessingBlock, ConfigurationNodeTypeProvider.Point);
    public static readonly ConfigurationNodeType Mpc4g2DualShaftAbsoluteProcessingBlockProtectionSection =
        new(EmbeddedStrings.GetString(87509),
            ConfigurationNodeTypeProvider.DualShaftAbsoluteProcessingBlockProtectionSection);
    public static readonly ConfigurationNodeType Mpc4g2DualShaftAbsoluteProcessingBlockMonitoringSection =
        new(EmbeddedStrings.GetString(88166),
            ConfigurationNodeTypeProvider.DualShaftAbsoluteProcessingBlockMonitoringSection);

    /// <summary>
    /// The delta quasi-static blocks use 7 and 8 and have protection sections only.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2DeltaQuasiStaticPressureProcessingBlock =
        new(EmbeddedStrings.GetString(88088), 7, 
            ProcessingBlocks.DeltaQuasiStaticPressureProcessingBlock_Name,
            ConfigurationNodeTypeProvider.DeltaQuasiStaticPressureProcessingBlock, 
            Mpc4g2ProcessingBlock, ConfigurationNodeTypeProvider.Point);
    public static readonly ConfigurationNodeType Mpc4g2DeltaQuasiStaticPressureProcessingBlockProtectionSection =
        new(EmbeddedStrings.GetString(88530),
            ConfigurationNodeTypeProvider.DeltaQuasiStaticPressureProcessingBlockProtectionSection);

    public static readonly ConfigurationNodeType Mpc4g2DeltaQuasiStaticTemperatureProcessingBlock =
        new(EmbeddedStrings.GetString(88452), 8, 
            ProcessingBlocks.DeltaQuasiStaticTemperatureProcessingBlock_Name,
            ConfigurationNodeTypeProvider.DeltaQuasiStaticTemperatureProcessingBlock, 
            Mpc4g2ProcessingBlock, ConfigurationNodeTypeProvider.Point);
    public static readonly ConfigurationNodeType Mpc4g2DeltaQuasiStaticTemperatureProcessingBlockProtectionSection =
        new(EmbeddedStrings.GetString(88382),
            ConfigurationNodeTypeProvider.DeltaQuasiStaticTemperatureProcessingBlockProtectionSection);

    /// <summary>
    /// The dual mathematical function block uses 9; the differential housing expansion block below
    /// uses 10.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2DualMathematicalFunctionProcessingBlock =
        new(EmbeddedStrings.GetString(89840), 9, 
            ProcessingBlocks.DualMathematicalFunctionProcessingBlock_Name,
            ConfigurationNodeTypeProvider.DualMathematicalFunctionProcessingBlock, 
            Mpc4g2ProcessingBlock, ConfigurationNodeTypeProvider.Point);
    public static readonly ConfigurationNodeType Mpc4g2DualMathematicalFunctionProcessingBlockProtectionSection =
        new(EmbeddedStrings.GetString(89770),
            ConfigurationNodeTypeProvider.DualMathematicalFunctionProcessingBlockProtectionSection);

    public static readonly ConfigurationNodeType Mpc4g2DifferentialHousingExpansionProcessingBlock =
        new(EmbeddedStrings.GetString(89692), 10, 
            ProcessingBlocks.DifferentialHousingExpansionProcessingBlock_Name,
            ConfigurationNodeTypeProvider.DifferentialHousingExpansionProcessingBlock, 
            Mpc4g2ProcessingBlock, ConfigurationNodeTypeProvider.Point);
    public static readonly ConfigurationNodeType Mpc4g2DifferentialHousingExpansionProcessingBlockProtectionSection =
        new(EmbeddedStrings.GetString(89622),
            ConfigurationNodeTypeProvider.DifferentialHousingExpansionProcessingBlockProtectionSection);

    /// <summary>
    /// Both dual axial-position blocks use 11, so that integer alone does not tell them apart.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2DualShaftAxialPositionShaftEndProcessingBlock =
        new(EmbeddedStrings.GetString(90056), 11, 
            ProcessingBlocks.DualShaftAxialPositionShaftEndProcessingBlock_Name,
            ConfigurationNodeTypeProvider.DualShaftAxialPositionShaftEndProcessingBlock, 
            Mpc4g2ProcessingBlock, ConfigurationNodeTypeProvider.Point);
    public static readonly ConfigurationNodeType Mpc4g2DualShaftAxialPositionShaftEndProcessingBlockProtectionSection =
        new(EmbeddedStrings.GetString(89986),
            ConfigurationNodeTypeProvider.DualShaftAxialPositionShaftEndProcessingBlockProtectionSection);
    public static readonly ConfigurationNodeType Mpc4g2DualShaftAxialPositionCollarProcessingBlock =
        new(EmbeddedStrings.GetString(89908), 11, 
            ProcessingBlocks.DualShaftAxialPositionCollarProcessingBlock_Name,
            ConfigurationNodeTypeProvider.DualShaftAxialPositionCollarProcessingBlock, 
            Mpc4g2ProcessingBlock, ConfigurationNodeTypeProvider.Point);
    public static readonly ConfigurationNodeType Mpc4g2DualShaftAxialPositionCollarProcessingBlockProtectionSection =
        new(EmbeddedStrings.GetString(91979),
            ConfigurationNodeTypeProvider.DualShaftAxialPositionCollarProcessingBlockProtectionSection);

    /// <summary>
    /// Air gap, magnetic flux and the custom blocks use the integer form but, unlike the dual
    /// blocks, do not pass Point after Mpc4g2ProcessingBlock.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2AirGapProcessingBlock =
        new(EmbeddedStrings.GetString(91936), 12, 
            ProcessingBlocks.AirGapProcessingBlock_Name,
            ConfigurationNodeTypeProvider.AirGapProcessingBlock, 
            Mpc4g2ProcessingBlock);
    public static readonly ConfigurationNodeType Mpc4g2AirGapProcessingBlockProtectionSection =
        new(EmbeddedStrings.GetString(91386), 
            ConfigurationNodeTypeProvider.AirGapProcessingBlockProtectionSection);
    public static readonly ConfigurationNodeType Mpc4g2AirGapProcessingBlockMonitoringSection =
        new(EmbeddedStrings.GetString(91528),
            ConfigurationNodeTypeProvider.AirGapProcessingBlockMonitoringSection);

    /// <summary>
    /// Dual bearing absolute reuses 5, the same integer as dual shaft relative.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2DualBearingAbsoluteProcessingBlock =
        new(EmbeddedStrings.GetString(91434), 5, 
            ProcessingBlocks.DualBearingAbsoluteProcessingBlock_Name,
            ConfigurationNodeTypeProvider.DualBearingAbsoluteProcessingBlock, 
            Mpc4g2ProcessingBlock, ConfigurationNodeTypeProvider.Point);
    public static readonly ConfigurationNodeType Mpc4g2DualBearingAbsoluteProcessingBlockProtectionSection =
        new(EmbeddedStrings.GetString(94087),
            ConfigurationNodeTypeProvider.DualBearingAbsoluteProcessingBlockProtectionSection);
    public static readonly ConfigurationNodeType Mpc4g2DualBearingAbsoluteProcessingBlockMonitoringSection =
        new(EmbeddedStrings.GetString(94009),
            ConfigurationNodeTypeProvider.DualBearingAbsoluteProcessingBlockMonitoringSection);

    public static readonly ConfigurationNodeType Mpc4g2MagneticFluxProcessingBlock =
        new(EmbeddedStrings.GetString(93427), 13, 
            ProcessingBlocks.Magnetic_Flux_Name,
            ConfigurationNodeTypeProvider.MagneticFluxProcessingBlock, 
            Mpc4g2ProcessingBlock);
    public static readonly ConfigurationNodeType Mpc4g2MagneticFluxProcessingBlockProtectionSection =
        new(EmbeddedStrings.GetString(93349), 
            ConfigurationNodeTypeProvider.MagneticFluxProcessingBlockProtectionSection);
    public static readonly ConfigurationNodeType Mpc4g2MagneticFluxProcessingBlockMonitoringSection =
        new(EmbeddedStrings.GetString(93279), 
            ConfigurationNodeTypeProvider.MagneticFluxProcessingBlockMonitoringSection);

    /// <summary>
    /// The dynamic and quasi-static custom blocks both use 14.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2DynamicCustomProcessingBlock =
        new(EmbeddedStrings.GetString(93201), 14, 
            ProcessingBlocks.Dynamic_Custom_Name,
            ConfigurationNodeTypeProvider.DynamicCustomProcessingBlock, 
            Mpc4g2ProcessingBlock);
    /// <summary>
    /// The shared section types here put Custom before Dynamic or QuasiStatic, the reverse of the
    /// Mpc4g2 field names, so a search by name needs both orders.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2DynamicCustomProcessingBlockProtectionSection =
        new(EmbeddedStrings.GetString(93643), 
            ConfigurationNodeTypeProvider.CustomDynamicProcessingBlockProtectionSection);
    public static readonly ConfigurationNodeType Mpc4g2DynamicCustomProcessingBlockMonitoringSection =
        new(EmbeddedStrings.GetString(93565), 
            ConfigurationNodeTypeProvider.CustomDynamicProcessingBlockMonitoringSection);

    public static readonly ConfigurationNodeType Mpc4g2QuasiStaticCustomProcessingBlock =
        new(EmbeddedStrings.GetString(93495), 14, 
            ProcessingBlocks.QuasiStaticCustomProcessingBlock_Name,
            ConfigurationNodeTypeProvider.QuasiStaticCustomProcessingBlock, 
            Mpc4g2ProcessingBlock);
    public static readonly ConfigurationNodeType Mpc4g2QuasiStaticCustomProcessingBlockProtectionSection =
        new(EmbeddedStrings.GetString(94953),
            ConfigurationNodeTypeProvider.CustomQuasiStaticProcessingBlockProtectionSection);
    public static readonly ConfigurationNodeType Mpc4g2QuasiStaticCustomProcessingBlockMonitoringSection =
        new(EmbeddedStrings.GetString(94883), 
            ConfigurationNodeTypeProvider.CustomQuasiStaticProcessingBlockMonitoringSection);

    /// <summary>
    /// Logical function passes only the shared LogicalFunction type.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2LogicalFunction =
        new(EmbeddedStrings.GetString(94257), 
            ConfigurationNodeTypeProvider.LogicalFunction);

    /// <summary>
    /// Data entities split in two. The static chain holds Mpc4g2StaticDataEntity and the types
    /// built on it. Waveform, spectrum, orbit and the SMax and VMax types pass Mpc4g2DataEntity
    /// directly.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2DataEntity =
        new(EmbeddedStrings.GetString(94699),
            ConfigurationNodeTypeProvider.DataEntity);
    public static readonly ConfigurationNodeType Mpc4g2StaticDataEntity =
        new(EmbeddedStrings.GetString(94621), Mpc4g2DataEntity, 
            ConfigurationNodeTypeProvider.StaticDataEntity);
    /// <summary>
    /// Scalar and device scalar entities pass exactly the same two related types; only the
    /// looked-up string distinguishes them.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2ScalarDataEntity =
        new(EmbeddedStrings.GetString(94551),
            Mpc4g2StaticDataEntity, 
            ConfigurationNodeTypeProvider.ScalarDataEntity);
    public static readonly ConfigurationNodeType Mpc4g2DeviceScalarDataEntity =
        new(EmbeddedStrings.GetString(96259),
            Mpc4g2StaticDataEntity, 
            ConfigurationNodeTypeProvider.ScalarDataEntity);
    public static readonly ConfigurationNodeType Mpc4g2VectorDataEntity =
        new(EmbeddedStrings.GetString(96728), Mpc4g2StaticDataEntity, 
            ConfigurationNodeTypeProvider.VectorDataEntity);
    public static readonly ConfigurationNodeType Mpc4g2EccentricityDataEntity =
        new(EmbeddedStrings.GetString(96655), Mpc4g2StaticDataEntity, 
            ConfigurationNodeTypeProvider.EccentricityDataEntity);
    public static readonly ConfigurationNodeType Mpc4g2PhasorDataEntity =
        new(EmbeddedStrings.GetString(96612), 
            Mpc4g2StaticDataEntity, 
            ConfigurationNodeTypeProvider.PhasorDataEntity);
    public static readonly ConfigurationNodeType Mpc4g2FrequencyLineDataEntity =
        new(EmbeddedStrings.GetString(66520), 
            Mpc4g2StaticDataEntity, 
            ConfigurationNodeTypeProvider.FrequencyLineDataEntity);
    public static readonly ConfigurationNodeType Mpc4g2CartesianPairDataEntity =
        new(EmbeddedStrings.GetString(66450), Mpc4g2StaticDataEntity, 
            ConfigurationNodeTypeProvider.CartesianDataEntity);
    /// <summary>
    /// Shaft centerline passes only the Cartesian pair entity, so it reaches the shared Cartesian
    /// type through that field.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2ShaftCenterlineDataEntity =
        new(EmbeddedStrings.GetString(66372), Mpc4g2CartesianPairDataEntity);
    public static readonly ConfigurationNodeType Mpc4g2WaveformDataEntity =
        new(EmbeddedStrings.GetString(65790), 
            Mpc4g2DataEntity, 
            ConfigurationNodeTypeProvider.WaveformDataEntity);
    public static readonly ConfigurationNodeType Mpc4g2SpectrumDataEntity =
        new(EmbeddedStrings.GetString(65747), 
            Mpc4g2DataEntity, 
            ConfigurationNodeTypeProvider.SpectrumDataEntity);
    public static readonly ConfigurationNodeType Mpc4g2OrbitDataEntity =
        new(EmbeddedStrings.GetString(65687), 
            Mpc4g2DataEntity, 
            ConfigurationNodeTypeProvider.OrbitDataEntity);
    /// <summary>
    /// Filtered orbit passes Mpc4g2OrbitDataEntity instead of a shared type, so it reaches
    /// Mpc4g2DataEntity both directly and through the orbit entity.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2FilteredOrbitDataEntity =
        new(EmbeddedStrings.GetString(65628), 
            Mpc4g2DataEntity,
            Mpc4g2OrbitDataEntity);
    /// <summary>
    /// Full spectrum passes the same related types as Mpc4g2SpectrumDataEntity; only the looked-up
    /// string differs.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2FullSpectrumDataEntity =
        new(EmbeddedStrings.GetString(65562), 
            Mpc4g2DataEntity, 
            ConfigurationNodeTypeProvider.SpectrumDataEntity);
    /// <summary>
    /// SMax and VMax entities pass Mpc4g2DataEntity, not the static chain, although they pair with
    /// the same shared scalar and vector types that the static chain uses.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2SMaxScalarDataEntity =
        new(EmbeddedStrings.GetString(67040), 
            Mpc4g2DataEntity, 
            ConfigurationNodeTypeProvider.ScalarDataEntity);
    public static readonly ConfigurationNodeType Mpc4g2SMaxVectorDataEntity =
        new(EmbeddedStrings.GetString(67005), 
            Mpc4g2DataEntity, 
            ConfigurationNodeTypeProvider.VectorDataEntity);
    public static readonly ConfigurationNodeType Mpc4g2VMaxScalarDataEntity =
        new(EmbeddedStrings.GetString(66899), 
            Mpc4g2DataEntity, 
            ConfigurationNodeTypeProvider.ScalarDataEntity);
    public static readonly ConfigurationNodeType Mpc4g2VMaxVectorDataEntity =
        new(EmbeddedStrings.GetString(68391), 
            Mpc4g2DataEntity, 
            ConfigurationNodeTypeProvider.VectorDataEntity);
    /// <summary>
    /// Passes Mpc4g2ScalarDataEntity and also the shared ScalarDataEntity, which
    /// Mpc4g2ScalarDataEntity already references.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2MathFunctionDataEntity =
        new(EmbeddedStrings.GetString(67748), 
            Mpc4g2ScalarDataEntity, 
            ConfigurationNodeTypeProvider.ScalarDataEntity);
    /// <summary>
    /// Direct entity pairs Mpc4g2DataEntity with the shared waveform type, as
    /// Mpc4g2WaveformDataEntity does.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2DirectDataEntity =
        new(EmbeddedStrings.GetString(67678), 
            Mpc4g2DataEntity, 
            ConfigurationNodeTypeProvider.WaveformDataEntity);
    
    /// <summary>
    /// Amplitude, phase and frequency alarms and the adaptive monitoring limit all pass this field,
    /// which passes the shared Alarm type.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2FixedLimitAlarm =
        new(EmbeddedStrings.GetString(68088), 
            ConfigurationNodeTypeProvider.Alarm);
    public static readonly ConfigurationNodeType Mpc4g2AmplitudeFixedLimitAlarm =
        new(EmbeddedStrings.GetString(68042), 
            Mpc4g2FixedLimitAlarm);
    public static readonly ConfigurationNodeType Mpc4g2PhaseFixedLimitAlarm =
        new(EmbeddedStrings.GetString(67980), 
            Mpc4g2FixedLimitAlarm);
    public static readonly ConfigurationNodeType Mpc4g2FrequencyFixedLimitAlarm =
        new(EmbeddedStrings.GetString(67926), 
            Mpc4g2FixedLimitAlarm);
    
    public static readonly ConfigurationNodeType Mpc4g2AdaptiveMonitoringLimit =
        new(EmbeddedStrings.GetString(69332), 
            Mpc4g2FixedLimitAlarm);
    /// <summary>
    /// Built from the looked-up string alone, so it has no related node type at all in this class.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2AdaptiveMonitoringTripMultiplierMatrix =
        new(EmbeddedStrings.GetString(69278));
    
    /// <summary>
    /// Standard, SIL and fault relays each pass only Mpc4g2Relay, which passes the shared Relay
    /// type.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2Relay =
        new(EmbeddedStrings.GetString(69224), ConfigurationNodeTypeProvider.Relay);
    public static readonly ConfigurationNodeType Mpc4g2StandardRelay =
        new(EmbeddedStrings.GetString(69129), Mpc4g2Relay);
    public static readonly ConfigurationNodeType Mpc4g2SilRelay =
        new(EmbeddedStrings.GetString(69590), Mpc4g2Relay);
    public static readonly ConfigurationNodeType Mpc4g2FaultRelay =
        new(EmbeddedStrings.GetString(69539), Mpc4g2Relay);
    
    public static readonly ConfigurationNodeType Mpc4g2AnalogOutput =
        new(EmbeddedStrings.GetString(69482), ConfigurationNodeTypeProvider.AnalogOutput);
    
    /// <summary>
    /// Boolean entities have two levels. Alarm and bad-data-quality flags pass
    /// Mpc4g2MeasurementInputBooleanEntity, which passes this field. Every other Boolean entity
    /// below passes this field directly.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2BooleanEntity =
        new(EmbeddedStrings.GetString(69425), ConfigurationNodeTypeProvider.BooleanEntity);
    public static readonly ConfigurationNodeType Mpc4g2MeasurementInputBooleanEntity =
        new(EmbeddedStrings.GetString(69378), Mpc4g2BooleanEntity);
    public static readonly ConfigurationNodeType Mpc4g2AlarmBooleanEntity =
        new(EmbeddedStrings.GetString(68819), Mpc4g2MeasurementInputBooleanEntity);
    public static readonly ConfigurationNodeType Mpc4g2BadDataQualityFlagBooleanEntity =
        new(EmbeddedStrings.GetString(68762), Mpc4g2MeasurementInputBooleanEntity);
    public static readonly ConfigurationNodeType Mpc4g2DsiBooleanEntity =
        new(EmbeddedStrings.GetString(68705), Mpc4g2BooleanEntity);
    public static readonly ConfigurationNodeType Mpc4g2LogicalFunctionBooleanEntity =
        new(EmbeddedStrings.GetString(68670), Mpc4g2BooleanEntity);
    public static readonly ConfigurationNodeType Mpc4g2OperatingModeBooleanEntity =
        new(EmbeddedStrings.GetString(68635), Mpc4g2BooleanEntity);
    public static readonly ConfigurationNodeType Mpc4g2NotRunningBooleanEntity =
        new(EmbeddedStrings.GetString(69104), Mpc4g2BooleanEntity);
    public static readonly ConfigurationNodeType Mpc4g2SensorNokCheckBooleanEntity =
        new(EmbeddedStrings.GetString(69069), Mpc4g2BooleanEntity);
    public static readonly ConfigurationNodeType Mpc4g2DualSensorNokCheckBooleanEntity =
        new(EmbeddedStrings.GetString(69034), Mpc4g2BooleanEntity);
    public static readonly ConfigurationNodeType Mpc4g2CardLockedBooleanEntity =
        new(EmbeddedStrings.GetString(68933), Mpc4g2BooleanEntity);
    public static readonly ConfigurationNodeType Mpc4g2InputChannelBypassBooleanEntity =
        new(EmbeddedStrings.GetString(71296), Mpc4g2BooleanEntity);
    public static readonly ConfigurationNodeType Mpc4g2CommonBooleanEntity =
        new(EmbeddedStrings.GetString(73306), Mpc4g2BooleanEntity);
    
    /// <summary>
    /// Scalar component passes only the shared ScalarComponent type.
    /// </summary>
    public static readonly ConfigurationNodeType Mpc4g2ScalarComponent = new(
        EmbeddedStrings.GetString(74009), 
        ConfigurationNodeTypeProvider.ScalarComponent);

    /// <summary>
    /// Contextual point names wrap a Guid parsed from looked-up text. As with the Guid fields
    /// above, a malformed string fails type initialization for the whole class.
    /// </summary>
    public static readonly ContextualPointName AbsoluteShaftRelativeContextualPointName =
        new(new Guid(EmbeddedStrings.GetString(75495)));
    public static readonly ContextualPointName AbsoluteShaftAbsoluteContextualPointName =
        new(new Guid(EmbeddedStrings.GetString(75454)));
    public static readonly ContextualPointName XProcessingBlockContextualPointName =
        new(new Guid(EmbeddedStrings.GetString(75401)));
    public static readonly ContextualPointName YProcessingBlockContextualPointName =
        new(new Guid(EmbeddedStrings.GetString(76552)));
    public static readonly ContextualPointName AProcessingBlockContextualPointName =
        new(new Guid(EmbeddedStrings.GetString(75976)));
    public static readonly ContextualPointName BProcessingBlockContextualPointName =
        new(new Guid(EmbeddedStrings.GetString(75912)));

    /// <summary>
    /// Runs once, after every field initializer above has completed, because C# executes static
    /// field initializers in textual order just before the static constructor body. Registration
    /// therefore happens only after all fields exist, so nothing done while building them can rely
    /// on these registrations.
    /// </summary>
    static Mpc4g2ConfigurationNodeTypeProvider()
    {
        // ResourceManager(Type) looks for resources named after the type's full name in that
        // type's assembly. This single instance is shared by all three registrations below.
        ResourceManager resourceManager = new(typeof(Mpc4g2ConfigurationNodeTypeProvider));
        // Each call registers the same manager under a different looked-up key. How a repeated key
        // is treated is up to LantariaResourceHelper.
        LantariaResourceHelper.RegisterResourceProvider(
            EmbeddedStrings.GetString(75877), resourceManager);
        LantariaResourceHelper.RegisterResourceProvider(
            EmbeddedStrings.GetString(75869), resourceManager);
        LantariaResourceHelper.RegisterResourceProvider(
            EmbeddedStrings.GetString(75778), resourceManager);
    }

    /// <summary>
    /// Because the class has an explicit static constructor, calling any static member, even this
    /// empty method, first runs the type initializer. Callers can therefore use it to build every
    /// field and register the resource providers at a chosen moment instead of on first field
    /// access. Later calls do nothing further.
    /// </summary>
    internal static void Register()
    {
    }

}

/*
 * Holds the protection settings for a two-probe axial position block that both sensor chains
 * share: a voting method and a signal-inversion flag, both persisted. It keeps a single data
 * entity, and its display limits are taken from the X and Y blocks' own protection sections, using
 * the wider of the two. Validation adds an activation-error rule requiring the two sensor chains'
 * measurement ranges to overlap. A parameterless construction seeds a zero DC data entity and
 * Average voting, while construction with an id only forwards the id to the base.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.QuasiStatic;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

public abstract class Mpc4g2DualShaftAxialPositionProcessingBlockProtectionSectionBase :
    Mpc4g2DualQuasiStaticProcessingBlockProtectionSection
{
    #region Constructors

    protected Mpc4g2DualShaftAxialPositionProcessingBlockProtectionSectionBase()
    {
        // The default data entity is created here, so a section built without an id always starts
        // with one.
        AddDefaultDataEntity();
        VotingLogic = VotingLogicMethod.Average;
    }


    /// <summary>
    /// Neither the default data entity nor the voting method is set on this path; they must arrive
    /// by other means, such as the persisted properties.
    /// </summary>
    protected Mpc4g2DualShaftAxialPositionProcessingBlockProtectionSectionBase(Guid id) : base(id) { }


    #endregion

    #region Public Properties

    /// <summary>
    /// The two properties are persisted through getter and setter lambdas, and the inherited
    /// quasi-static definition is chained after them.
    /// </summary>
    public new static readonly PersistedElementDefinition<Mpc4g2DualShaftAxialPositionProcessingBlockProtectionSectionBase>
        PersistanceDefinition =
            new PersistedElementDefinition<Mpc4g2DualShaftAxialPositionProcessingBlockProtectionSectionBase>(
                "Mpc4g2DualShaftAxialPositionProcessingBlockProtectionSectionBase",
                new IPropertyDefinition<Mpc4g2DualShaftAxialPositionProcessingBlockProtectionSectionBase>[]
                {
                    new ObjectDefinition<Mpc4g2DualShaftAxialPositionProcessingBlockProtectionSectionBase,
                        VotingLogicMethod>
                    (
                        "VotingLogic",
                        section => section.VotingLogic,
                        (section, votingLogic) => section.VotingLogic = votingLogic),
                    new ObjectDefinition<Mpc4g2DualShaftAxialPositionProcessingBlockProtectionSectionBase, bool>
                    (
                        "SignalInverted",
                        section => section.SignalInverted,
                        (section, signalInverted) => section.SignalInverted = signalInverted)
                },
                Mpc4g2DualQuasiStaticProcessingBlockProtectionSection.PersistanceDefinition);

    public override IElementDefinition ElementDefinition => PersistanceDefinition;

    #endregion

    #region DataEntities

    [System.Xml.Serialization.XmlAttribute]
    [LocalizedDisplayName(typeof(ProcessingBlocks), nameof(ProcessingBlocks.VotingLogic))]
    public VotingLogicMethod VotingLogic
    {
        get => GetValue<VotingLogicMethod>();
        set => SetValue(value);
    }

    //It makes sense for this axial processing block to have common configuration for both sensor chains
    [LocalizedDisplayName(typeof(ProcessingBlocks), nameof(ProcessingBlocks.RangeInverted))]
    public bool SignalInverted
    {
        get => GetValue<bool>();
        set => SetValue(value);
    }

    /// <summary>
    /// Yields null if either block, its protection section or data entity is missing, or if its
    /// domain parameters are not DC.
    /// </summary>
    public DcDomainParameters XDcDomainParameters => XProcessingBlock?.Protection?.DataEntity?.DomainParameters as DcDomainParameters;
    public DcDomainParameters YDcDomainParameters => YProcessingBlock?.Protection?.DataEntity?.DomainParameters as DcDomainParameters;

    /// <summary>
    /// A new collection is built on every read and holds only this section's DataEntity, so adding
    /// to the result does not change the section.
    /// </summary>
    public override Collections.LantariaObservableCollection<IDataEntity> StaticDataEntities
    {
        get
        {
            var dataEntities = new Collections.LantariaObservableCollection<IDataEntity>();
            dataEntities.Add(DataEntity);
            return dataEntities;
        }
    }

    #endregion

    #region Public methods

    /// <summary>
    /// The base rules are kept, and this section's overlap rule is added on top of them at
    /// activation-error level, with the Y block as the checked value.
    /// </summary>
    public override ValidationRuleSet GetValidationRules()
    {
        var baseValidationRules = base.GetValidationRules();

        var ownValidationRules = new List<IValidationRule>
        {
            new
                GenericRule<Mpc4g2DualShaftAxialPositionProcessingBlockProtectionSectionBase,
                    Mpc4g2QuasiStaticProcessingBlock>
                (
                    ValidationResultLevel.ActivationError,
                    _ => Base.TheMeasurementRangeOfTheTwoSensorChainsMustOverlap,
                    x => x.YProcessingBlock,
                    ValidateXAndYProcessingBlocksSensorChainRange,
                    null, x => x.DataEntity)
        };
        return new ValidationRuleSet(GetType(), ownValidationRules, baseValidationRules);
    }

    #endregion

    /// <summary>
    /// Null whenever either block is missing; otherwise the larger of the two maxima, e.g. X 2 mm
    /// and Y 3 mm gives 3 mm.
    /// </summary>
    public override PhysicalValue GetMaxFullDisplayValue(
        IDataEntity dataEntity,
        bool useAcMeasurementRange = true,
        bool convertToEngineeringUnit = true)
    {
        if (XProcessingBlock is null || YProcessingBlock is null)
            return null;

        return PhysicalValue.Max(
            XProcessingBlock.Protection.GetMaxFullDisplayValue(dataEntity, useAcMeasurementRange,
                convertToEngineeringUnit),
            YProcessingBlock.Protection.GetMaxFullDisplayValue(dataEntity, useAcMeasurementRange,
                convertToEngineeringUnit));
    }

    /// <summary>
    /// Mirrors the maximum: null without both blocks, else the smaller minimum, e.g. X -1 mm and Y
    /// 0.5 mm gives -1 mm.
    /// </summary>
    public override PhysicalValue GetMinFullDisplayValue(
        IDataEntity dataEntity,
        Rectifier rectifier,
        bool useAcMeasurementRange = true,
        bool convertToEngineeringUnit = true)
    {
        if (XProcessingBlock is null || YProcessingBlock is null)
            return null;

        return PhysicalValue.Min(
            XProcessingBlock.Protection.GetMinFullDisplayValue(dataEntity, rectifier, useAcMeasurementRange,
                convertToEngineeringUnit),
            YProcessingBlock.Protection.GetMinFullDisplayValue(dataEntity, rectifier, useAcMeasurementRange,
                convertToEngineeringUnit));
    }

    private void AddDefaultDataEntity()
    {
        // A position quantity whose zero value is expressed in the gap quantity's default unit.
        var defaultDc = new DcDomainParameters(SystemUnitsProvider.PhysicalQuantities.Position, new PhysicalValue(0,
            SystemUnitsProvider.PhysicalQuantities.Gap.DefaultUnit));

        DataEntity = new Mpc4g2ScalarDomainDataEntity(defaultDc){IsAutoNaming = true};
    }

    /// <summary>
    /// Both ranges are converted to the gap default unit, then any endpoint of one range lying
    /// inside the other counts as overlap. X 0–2 and Y 1.5–4 pass because X's end is in Y; X 0–5
    /// and Y 1–2 pass because Y sits inside X; X 0–1 and Y 2–3 fail.
    /// </summary>
    private static bool ValidateXAndYProcessingBlocksSensorChainRange(
        Mpc4g2DualShaftAxialPositionProcessingBlockProtectionSectionBase protectionSection,
        Mpc4g2QuasiStaticProcessingBlock processingBlock)
    {
        var xDcParameters =
            protectionSection.XProcessingBlock.Protection.DataEntity.DomainParameters as DcDomainParameters;
        var yDcParameters =
            protectionSection.YProcessingBlock.Protection.DataEntity.DomainParameters as DcDomainParameters;

        var xSensorChainRange =
            xDcParameters?.PositionRangeInGapUnit?.ConvertTo(SystemUnitsProvider.PhysicalQuantities.Gap
                .DefaultUnit);

        var ySensorChainRange =
            yDcParameters?.PositionRangeInGapUnit?.ConvertTo(SystemUnitsProvider.PhysicalQuantities.Gap
                .DefaultUnit);

        // A missing DC parameter set or position range on either chain makes the rule fail.
        if (xSensorChainRange is null || ySensorChainRange is null)
            return false;

        var xStartInYChain = ySensorChainRange.IsPhysicalValueInRange(xSensorChainRange.MinimumPhysicalValue);
        var xEndInYChain = ySensorChainRange.IsPhysicalValueInRange(xSensorChainRange.MaximumPhysicalValue);
        var yStartInXChain = xSensorChainRange.IsPhysicalValueInRange(ySensorChainRange.MinimumPhysicalValue);
        var yEndInXChain = xSensorChainRange.IsPhysicalValueInRange(ySensorChainRange.MaximumPhysicalValue);


        return xStartInYChain || xEndInYChain || yStartInXChain || yEndInXChain;
    }
}

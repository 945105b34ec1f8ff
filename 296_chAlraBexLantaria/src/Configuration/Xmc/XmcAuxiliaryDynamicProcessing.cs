/*
 * Holds the settings for an auxiliary dynamic processing mode and also acts as a demodulation
 * provider whose method is always the Hilbert transform. Each setting is stored under a string key
 * through GetValue and SetValue. The static constructor builds a persistence definition that uses
 * the same keys, and it creates loaded instances through the protected id constructor. Clone
 * registers the new instance with the clone manager and then calls CopyFrom, which clones the
 * child entities through that manager. GetChildren and GetEntities list the owned entities,
 * RemoveReference drops deleted demodulation entities, and ValidateNode checks the waveform, input
 * unit and bandwidth whenever demodulation output is enabled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Demodulation;
using ch.AlraBex.Lantaria.Demodulation.Configuration;
using ch.AlraBex.Lantaria.Model;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using JetBrains.Annotations;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
  public class XmcAuxiliaryDynamicProcessing : XmcDynamicProcessing,
                                               IDemodulationProvider
  {
    /// <summary>
    /// Shared by every instance: it is created once in the static constructor, and the
    /// DemodulationMethodParameters setter refuses any replacement.
    /// </summary>
    private static readonly IDemodulationMethodParameters _demodulationMethodParameters;

    /// <summary>
    /// Holds the stored element name, one property definition per persisted key, a factory that
    /// builds an instance from an id, and the base class definition.
    /// </summary>
    public static readonly PersistedElementDefinition<XmcAuxiliaryDynamicProcessing> PersistanceDefinition;

    internal override PhysicalQuantity FrequencyDomainPhysicalQuantity
    {
      get { return ProcessingBlock.GetTimeDomainPhysicalQuantity(); }
    }

    protected override ConfigurationNodeType NodeType
    {
      get { return XmcConfigurationNodeTypeProvider.XmcAuxiliaryAcquisitionMode; }
    }

    /// <summary>
    /// The name is fixed: the setter throws away whatever is assigned. GetDefaultName builds a
    /// separate name from the processing block.
    /// </summary>
    public override string Name
    {
      get => "Auxiliary";
      set
      {
      }
    }

    public override IElementDefinition ElementDefinition
    {
      get { return PersistanceDefinition; }
    }

    public override XmcMeasurementMode MeasurementMode
    {
      get { return XmcMeasurementMode.Auxiliary; }
    }

    #region IDemodulationProvider

    /// <summary>
    /// Reports true only when a demodulation spectrum exists and is active. The setter only flips
    /// IsDisabled on that spectrum, so setting true when there is no spectrum changes nothing and
    /// IsEnabled stays false.
    /// </summary>
    bool IDemodulationProvider.IsEnabled
    {
      get
      {
        var demodulationSpectrum = DemodulationSpectrum;
        return demodulationSpectrum != null && demodulationSpectrum.IsActive;
      }
      set
      {
        if (DemodulationSpectrum != null)
        {
          DemodulationSpectrum.IsDisabled = !value;
        }
      }
    }

    /// <summary>
    /// The method cannot be changed; assigning any value throws NotSupportedException, so generic
    /// code that copies provider settings must skip this property.
    /// </summary>
    public DemodulationMethod DemodulationMethod
    {
      get { return DemodulationMethod.HilbertTransform; }
      set { throw new NotSupportedException(); }
    }

    public IDemodulationMethodParameters DemodulationMethodParameters
    {
      get { return _demodulationMethodParameters; }
      set { throw new NotSupportedException(); }
    }

    /// <summary>
    /// The constructor sets this to 2 kHz. It serves as the cutoff reported by CutoffFrequencies
    /// and as the value the source waveform bandwidth must exceed in ValidateNode.
    /// </summary>
    public PhysicalValue DemodulationHighPassFilter
    {
      get { return GetValue<PhysicalValue>("DemodulationHighPassFilter"); }
      set { SetValue(value, "DemodulationHighPassFilter"); }
    }

    /// <summary>
    /// A new parameters object is built on every read. The first pair enables the high-pass value,
    /// and the second pair is turned off with a null value.
    /// </summary>
    CutoffFrequenciesParameters IDemodulationProvider.CutoffFrequencies
    {
      get { return new CutoffFrequenciesParameters(true, DemodulationHighPassFilter, false, null); }
    }

    /// <summary>
    /// This mode has no demodulation waveform entity, so provider consumers always get null here.
    /// </summary>
    DemodulationWaveformDataEntity IDemodulationProvider.Waveform
    {
      get { return null; }
    }

    public DemodulationSpectrumDataEntity DemodulationSpectrum
    {
      get { return GetValue<DemodulationSpectrumDataEntity>("DemodulationSpectrum"); }
      set { SetValue(value, "DemodulationSpectrum"); }
    }

    DemodulationSpectrumDataEntity IDemodulationProvider.Spectrum
    {
      get { return DemodulationSpectrum; }
    }

    public ItemCollection<DemodulationExtractionScalarDataEntity> DemodulationExtractedDataEntities
    {
      get
      {
        return GetValue<ItemCollection<DemodulationExtractionScalarDataEntity>>(
          "DemodulationExtractedDataEntities");
      }
      set { SetValue(value, "DemodulationExtractedDataEntities"); }
    }

    IEnumerable<DemodulationExtractionScalarDataEntity> IDemodulationProvider.ExtractedDataEntities
    {
      get { return DemodulationExtractedDataEntities; }
    }

    public ItemCollection<IDemodulationConditionIndicatorDataEntity> ConditionIndicatorDataEntities
    {
      get
      {
        return GetValue<ItemCollection<IDemodulationConditionIndicatorDataEntity>>(
          "ConditionIndicatorDataEntities");
      }
      set { SetValue(value, "ConditionIndicatorDataEntities"); }
    }

    /// <summary>
    /// Built lazily on each enumeration. Union removes duplicates, and if DemodulationSpectrum is
    /// null the sequence contains a null entry, so consumers must tolerate nulls.
    /// </summary>
    public IEnumerable<IDataEntity> DemodulationDataEntities
    {
      get { return DemodulationExtractedDataEntities.Cast<IDataEntity>().Union(new[] {DemodulationSpectrum}); }
    }

    /// <summary>
    /// Because Union is used, an entity found both among the demodulation entities and the
    /// condition indicators appears only once.
    /// </summary>
    public IEnumerable<IDataEntity> AllDataEntities
    {
      get { return DemodulationDataEntities.Union(ConditionIndicatorDataEntities); }
    }

    #endregion

    public TimeSpan UpdateRate
    {
      get { return GetValue<TimeSpan>("UpdateRate"); }
      set { SetValue(value, "UpdateRate"); }
    }

    public XmcWaveformDataEntity Waveform
    {
      get { return GetValue<XmcWaveformDataEntity>("Waveform"); }
      set { SetValue(value, "Waveform"); }
    }

    public XmcSpectrumDataEntity Spectrum
    {
      get { return GetValue<XmcSpectrumDataEntity>("Spectrum"); }
      set { SetValue(value, "Spectrum"); }
    }

    public bool SignalInverted
    {
      get { return GetValue<bool>("SignalInverted"); }
      set { SetValue(value, "SignalInverted"); }
    }

    public XmcDynamicProcessingAveragingType AveragingType
    {
      get { return GetValue<XmcDynamicProcessingAveragingType>("AveragingType"); }
      set { SetValue(value, "AveragingType"); }
    }

    public float AveragingParameter
    {
      get { return GetValue<float>("AveragingParameter"); }
      set { SetValue(value, "AveragingParameter"); }
    }

    public bool PhaseInverted
    {
      get { return GetValue<bool>("PhaseInverted"); }
      set { SetValue(value, "PhaseInverted"); }
    }

    public XmcDynamicProcessingWindowType WindowType
    {
      get { return GetValue<XmcDynamicProcessingWindowType>("WindowType"); }
      set { SetValue(value, "WindowType"); }
    }

    /// <summary>
    /// Returns null when either the processing block or its input channel is missing; in that case
    /// ValidateNode skips the acceleration-unit check.
    /// </summary>
    public Unit SensitivityPhysicalUnit
    {
      get { return ProcessingBlock?.InputChannel?.SensitivityPhysicalUnit; }
    }

    /// <summary>
    /// Gives provider code access to Waveform; ValidateNode reads the sampling bandwidth through
    /// this property.
    /// </summary>
    public IWaveformDataEntity SourceWaveform
    {
      get { return Waveform; }
    }

    #region Overrides of IDemodulationProvider

    ProcessingBlock IDemodulationProvider.ProcessingBlock
    {
      get { return ProcessingBlock; }
    }

    /// <summary>
    /// The demodulated output is always reported as enveloping acceleration, no matter what unit
    /// the input channel uses.
    /// </summary>
    public PhysicalQuantity PhysicalQuantity
    {
      get { return SystemUnitsProvider.PhysicalQuantities.EnvelopingAcceleration; }
    }

    /// <summary>
    /// Converts the channel's maximum full measurement value to its reference unit and keeps only
    /// the number. That number is then wrapped in the reference unit of enveloping acceleration,
    /// converted to its default unit and rounded to significant digits. Because only the number
    /// carries over, the two reference units are treated as equal. The property returns null when
    /// there is no processing block or no input channel.
    /// </summary>
    PhysicalValue IDemodulationProvider.MaxFullDisplayValue
    {
      get
      {
        var inputChannel = ProcessingBlock?.InputChannel;
        if (inputChannel != null)
        {
          var displayUnit = PhysicalQuantity.DefaultUnit;
          var referenceUnit = PhysicalQuantity.ReferenceUnit;
          return new PhysicalValue(
              inputChannel.MaxFullMeasurementValue.ConvertToReference().Value,
              referenceUnit,
              true).
            ConvertTo(displayUnit).RoundSignificantDigits();
        }

        return null;
      }
    }

    #endregion

    public IScalarDataEntity SpeedReference
    {
      get { return ProcessingBlock?.SpeedReference; }
    }

    /// <summary>
    /// Used by the persistence factory. It only creates the empty collections and leaves every
    /// other value for the loader to fill in.
    /// </summary>
    protected XmcAuxiliaryDynamicProcessing(Guid id)
      : base(id)
    {
      Initialize();
    }

    /// <summary>
    /// Defaults are hourly updates, a 1024-sample waveform, no averaging with a parameter of 3, a
    /// rectangular window and a 2 kHz high-pass filter. Every child entity starts disabled.
    /// Initialize must run first, because later code reads the collections.
    /// </summary>
    public XmcAuxiliaryDynamicProcessing()
    {
      Initialize();

      UpdateRate = TimeSpan.FromHours(1);

      Waveform = new XmcWaveformDataEntity() {IsDisabled = true};
      WaveformSize = 1024;

      AveragingType = XmcDynamicProcessingAveragingType.None;
      AveragingParameter = 3.0f;

      Spectrum = new XmcSpectrumDataEntity() {IsDisabled = true};

      WindowType = XmcDynamicProcessingWindowType.Rectangular;

      DemodulationHighPassFilter = new PhysicalValue(2f,
                                                     SystemUnitsProvider.Units.Kilohertz,
                                                     true);

      DemodulationSpectrum =
        new DemodulationSpectrumDataEntity() {IsDisabled = true};
    }

    /// <summary>
    /// The default constructor gives the clone empty collections, which CopyFrom then fills. Its
    /// default child entities are replaced during the copy. The pair is registered with the clone
    /// manager before CopyFrom runs, so the mapping exists while the children are being cloned.
    /// </summary>
    public override object Clone(ConfigCloneManager cloneManager)
    {
      var clone = new XmcAuxiliaryDynamicProcessing();

      cloneManager.Add(this, clone);

      clone.CopyFrom(this, cloneManager);

      return clone;
    }

    /// <summary>
    /// Adds the demodulation spectrum, spectrum and waveform in that order, skipping any that is
    /// null, and then adds every extracted scalar and condition indicator. The two collections must
    /// not be null, which Initialize ensures.
    /// </summary>
    protected override void GetChildren(List<IConfigurationNode> children)
    {
      if (DemodulationSpectrum != null)
      {
        children.Add(DemodulationSpectrum);
      }

      if (Spectrum != null)
      {
        children.Add(Spectrum);
      }

      if (Waveform != null)
      {
        children.Add(Waveform);
      }

      children.AddRange(DemodulationExtractedDataEntities);
      children.AddRange(ConditionIndicatorDataEntities);
    }

    /// <summary>
    /// Spectrum and Waveform are added without a key check, so Add throws if the dictionary already
    /// holds their Ids. Entities from AllDataEntities are checked with ContainsKey first, and the
    /// type pattern skips null entries before Id is read.
    /// </summary>
    public override void GetEntities<TEntityType>(Dictionary<Guid, TEntityType> entities)
    {
      if (Spectrum is TEntityType spectrum)
      {
        entities.Add(Spectrum.Id, spectrum);
      }

      if (Waveform is TEntityType waveform)
      {
        entities.Add(Waveform.Id, waveform);
      }

      foreach (var dataEntity in AllDataEntities)
      {
        if (dataEntity is TEntityType typedEntity && !entities.ContainsKey(dataEntity.Id))
        {
          entities.Add(dataEntity.Id, typedEntity);
        }
      }
    }

    /// <summary>
    /// Without a processing block the result is " Auxiliary", because concatenating null yields an
    /// empty string.
    /// </summary>
    public override string GetDefaultName()
    {
      return ProcessingBlock?.Name + " Auxiliary";
    }

    /// <summary>
    /// Returns true only for an XmcProcessingBlock whose device type equals one of the two listed
    /// XMC device types. A null node or any other node type gives false.
    /// </summary>
    public static bool IsCardCompatible([CanBeNull] IConfigurationNode node)
    {
      var processingBlock = node as XmcProcessingBlock;

      return processingBlock != null && (
               processingBlock.DeviceType.Equals(XmcGlobalProvider.XmcvDeviceType)
               || processingBlock.DeviceType.Equals(XmcGlobalProvider.XmcvsDeviceType));
    }

    /// <summary>
    /// Plain values are copied directly. Child entities go through cloneManager.GetClone so that a
    /// shared source maps to a single clone. The filter value is cloned with its own Clone, and a
    /// null value stays null. Entities are appended to the collections, so the target's collections
    /// must start empty, which Clone ensures. Name is not copied because it is fixed.
    /// </summary>
    protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
    {
      base.CopyFrom(sourceNode, cloneManager);

      var node = sourceNode as XmcAuxiliaryDynamicProcessing;

      if (node != null)
      {
        UpdateRate = node.UpdateRate;
        SignalInverted = node.SignalInverted;
        AveragingType = node.AveragingType;
        AveragingParameter = node.AveragingParameter;
        PhaseInverted = node.PhaseInverted;
        WindowType = node.WindowType;

        Spectrum = cloneManager.GetClone(node.Spectrum);
        Waveform = cloneManager.GetClone(node.Waveform);

        DemodulationHighPassFilter = node.DemodulationHighPassFilter?.Clone();
        DemodulationSpectrum = cloneManager.GetClone(node.DemodulationSpectrum);

        foreach (var demodulationExtractionDataEntity in
                 node.DemodulationExtractedDataEntities)
        {
          DemodulationExtractedDataEntities.Add(
            cloneManager.GetClone(demodulationExtractionDataEntity));
        }

        foreach (var conditionIndicatorDataEntity in
                 node.ConditionIndicatorDataEntities)
        {
          ConditionIndicatorDataEntities.Add(
            cloneManager.GetClone(conditionIndicatorDataEntity));
        }
      }
    }

    /// <summary>
    /// Only extraction scalars and condition indicators are removed here. An object that is both
    /// types is handled only by the first branch. This node is added to modifiedObjects at most
    /// once, and only when a removal actually happened. The base method always runs afterwards.
    /// </summary>
    public override void RemoveReference(ConfigurationNode objToRemove,
                                         List<ConfigurationNode> modifiedObjects)
    {
      bool removedObject = false;
      IDemodulationConditionIndicatorDataEntity conditionIndicatorDataEntity;
      if (objToRemove is DemodulationExtractionScalarDataEntity)
      {
        removedObject = DemodulationExtractedDataEntities.Remove(
          (DemodulationExtractionScalarDataEntity)objToRemove);
      }
      else if ((conditionIndicatorDataEntity =
                  objToRemove as IDemodulationConditionIndicatorDataEntity) != null)
      {
        removedObject = ConditionIndicatorDataEntities.Remove(conditionIndicatorDataEntity);
      }

      if (removedObject && !modifiedObjects.Contains(this))
      {
        modifiedObjects.Add(this);
      }

      base.RemoveReference(objToRemove, modifiedObjects);
    }

    /// <summary>
    /// Runs the base checks first, then up to three activation checks that depend on whether the
    /// demodulation spectrum and the condition indicators are enabled.
    /// </summary>
    protected override void ValidateNode(ValidationResultCollection results)
    {
      base.ValidateNode(results);

      // An enabled demodulation spectrum or any enabled condition indicator needs the source
      // waveform to be active.
      if (!DemodulationSpectrum.IsDisabled ||
          ConditionIndicatorDataEntities.Any(e => !e.IsDisabled))
      {
        this.ValidateProperty(
          p => p.Waveform.IsActive,
          ValidationResultLevel.ActivationError,
          XmcValidationResultMessageProvider.AuxiliaryWaveformMustBeEnabled,
          "AuxiliaryDynamicProcessing",
          new ComparisonValidator<XmcAuxiliaryDynamicProcessing, bool>(
            ComparisonOperator.Equal,
            true),
          results);
      }

      // Demodulation expects acceleration input. The check is skipped when no input unit can be
      // resolved.
      if (!DemodulationSpectrum.IsDisabled && SensitivityPhysicalUnit != null)
      {
        this.ValidateProperty(
          p => p.SensitivityPhysicalUnit.UnitsGroup,
          ValidationResultLevel.ActivationError,
          XmcValidationResultMessageProvider.InputUnitMustBeAcceleration,
          "SensitivityPhysicalUnit",
          new EquatableValidator<XmcAuxiliaryDynamicProcessing, UnitsGroup>(
            SystemUnitsProvider.UnitsGroups.Acceleration),
          results);
      }

      // If the sampling bandwidth is not a frequency, only the fixed-frequency error is reported,
      // because comparing it with the kilohertz filter would not be meaningful.
      if (!DemodulationSpectrum.IsDisabled)
      {
        if (!SourceWaveform.Sampling.BandwidthPhysicalValue.Unit.UnitsGroup.Equals(
          SystemUnitsProvider.UnitsGroups.Frequency))
        {
          this.ValidateProperty(
            p => p.SourceWaveform.Sampling.BandwidthPhysicalValue.Unit.UnitsGroup,
            ValidationResultLevel.ActivationError,
            DemodulationValidationResultMessageProvider
              .ProcessingBlockMustBeInFixedFrequency,
            "AuxiliaryDynamicProcessing",
            new EquatableValidator<XmcAuxiliaryDynamicProcessing, UnitsGroup>(
              SystemUnitsProvider.UnitsGroups.Frequency),
            results);
        }
        else
        {
          // The bandwidth must be strictly greater than DemodulationHighPassFilter. For example, a
          // 1 kHz bandwidth fails against the default 2 kHz filter, and a bandwidth exactly equal
          // to the filter also fails.
          this.ValidateProperty(
            p => p.SourceWaveform.Sampling.BandwidthPhysicalValue,
            ValidationResultLevel.ActivationError,
            DemodulationValidationResultMessageProvider
              .InputWaveformBandwidthTooLow,
            "AuxiliaryDynamicProcessing",
            new ComparisonWithValidator<XmcAuxiliaryDynamicProcessing, PhysicalValue>(
              ComparisonOperator.Greater,
              de => de.DemodulationHighPassFilter,
              "DemodulationHighPassFilter"),
            results);
        }
      }
    }


    /// <summary>
    /// Both constructors call this so the collections are never null. GetChildren, CopyFrom,
    /// RemoveReference and the persistence add and remove delegates all rely on that.
    /// </summary>
    private void Initialize()
    {
      DemodulationExtractedDataEntities =
        new ItemCollection<DemodulationExtractionScalarDataEntity>();

      ConditionIndicatorDataEntities =
        new ItemCollection<IDemodulationConditionIndicatorDataEntity>();
    }


    /// <summary>
    /// Runs once, before the type is first used. Each definition name matches the key used with
    /// GetValue and SetValue. The two collections are persisted through add and remove delegates
    /// instead of setters, which relies on Initialize having created them. The element name
    /// "XmcAuxiliaryPerformance" is stored as written and differs from the class name.
    /// </summary>
    static XmcAuxiliaryDynamicProcessing()
    {
      _demodulationMethodParameters = new HilbertTransformParameters();

      PersistanceDefinition = new PersistedElementDefinition<XmcAuxiliaryDynamicProcessing>(
        "XmcAuxiliaryPerformance",
        new IPropertyDefinition<XmcAuxiliaryDynamicProcessing>[]
        {
          new ObjectDefinition<XmcAuxiliaryDynamicProcessing, TimeSpan>(
            "UpdateRate",
            n => n.UpdateRate,
            (n,
             v) => n.UpdateRate = v,
            true),
          new ObjectDefinition<XmcAuxiliaryDynamicProcessing, XmcWaveformDataEntity>(
            "Waveform",
            n => n.Waveform,
            (n,
             v) => n.Waveform = v,
            true),
          new ObjectDefinition<XmcAuxiliaryDynamicProcessing, bool>(
            "SignalInverted",
            n => n.SignalInverted,
            (n,
             v) => n.SignalInverted = v,
            true),
          new ObjectDefinition<XmcAuxiliaryDynamicProcessing, XmcDynamicProcessingAveragingType>(
            "AveragingType",
            n => n.AveragingType,
            (n,
             v) => n.AveragingType = v,
            true),
          new ObjectDefinition<XmcAuxiliaryDynamicProcessing, float>(
            "AveragingParameter",
            n => n.AveragingParameter,
            (n,
             v) => n.AveragingParameter = v,
            true),
          new ObjectDefinition<XmcAuxiliaryDynamicProcessing, XmcSpectrumDataEntity>(
            "Spectrum",
            n => n.Spectrum,
            (n,
             v) => n.Spectrum = v,
            true),
          new ObjectDefinition<XmcAuxiliaryDynamicProcessing, bool>(
            "PhaseInverted",
            n => n.PhaseInverted,
            (n,
             v) => n.PhaseInverted = v,
            true),
          new ObjectDefinition<XmcAuxiliaryDynamicProcessing, XmcDynamicProcessingWindowType>(
            "WindowType",
            n => n.WindowType,
            (n,
             v) => n.WindowType = v,
            true),
          new ObjectDefinition<XmcAuxiliaryDynamicProcessing, PhysicalValue>(
            "DemodulationHighPassFilter",
            n => n.DemodulationHighPassFilter,
            (n,
             v) => n.DemodulationHighPassFilter = v,
            true),
          new ObjectDefinition<XmcAuxiliaryDynamicProcessing, DemodulationSpectrumDataEntity>(
            "DemodulationSpectrum",
            n => n.DemodulationSpectrum,
            (n,
             v) => n.DemodulationSpectrum = v,
            true),
          new CollectionDefinition<XmcAuxiliaryDynamicProcessing, DemodulationExtractionScalarDataEntity>(
            "DemodulationExtractedDataEntities",
            n => n.DemodulationExtractedDataEntities,
            (n,
             v) => n.DemodulationExtractedDataEntities.Add(v),
            (n,
             v) => n.DemodulationExtractedDataEntities.Remove(v),
            true),
          new CollectionDefinition<XmcAuxiliaryDynamicProcessing, IDemodulationConditionIndicatorDataEntity>(
            "ConditionIndicatorDataEntities",
            n => n.ConditionIndicatorDataEntities,
            (n,
             v) => n.ConditionIndicatorDataEntities.Add(v),
            (n,
             v) => n.ConditionIndicatorDataEntities.Remove(v),
            true)
        },
        id => new XmcAuxiliaryDynamicProcessing(id),
        XmcDynamicProcessing.PersistanceDefinition,
        null);
    }
  }
}

/*
 * Configures a time-domain extraction for an Xtran channel: the extraction type, a rectifier,
 * decay and response times, a rotation count and a trigger phase angle. Output counts, output
 * texts, measured values and measured rectifiers all come from the selected
 * DmsXtranTimeDomainExtractionType, so changing that type changes which outputs exist. The
 * Rectifier and TriggerPhaseAngle getters replace unusable stored values with fallbacks, and
 * persistence and validation both read through these getters. Validation checks the decay time or
 * the response time, chosen by the same type and rectifier test. It also checks the trigger
 * angle's unit and range, the rotation count, and whether any output is active.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Persistance.Definitions;


namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
  public abstract class DmsXtranTimeDomainExtractionBase : DmsXtranExtraction
  {
    /// <summary>
    /// Chains onto the base extraction definition so inherited properties persist as well.
    /// Rectifier and TriggerPhaseAngle are read through their public getters, so saving writes the
    /// effective fallback value, not the raw stored field.
    /// </summary>
    public static readonly PersistedElementDefinition<DmsXtranTimeDomainExtractionBase> PersistanceDefinition = new PersistedElementDefinition<DmsXtranTimeDomainExtractionBase>(PersistancePropertyNames.XtranTimeDomainExtractionBase, new ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition.IPropertyDefinition<DmsXtranTimeDomainExtractionBase>[]
    {
      new ObjectDefinition<DmsXtranTimeDomainExtractionBase, DmsXtranTimeDomainExtractionType>(PersistancePropertyNames.ExtractionType, extractionBase => extractionBase.ExtractionType, (extractionBase, value) => extractionBase.ExtractionType = value),
      new ObjectDefinition<DmsXtranTimeDomainExtractionBase, Rectifier>(PersistancePropertyNames.Rectifier, extractionBase => extractionBase.Rectifier, (extractionBase, value) => extractionBase.Rectifier = value),
      new ObjectDefinition<DmsXtranTimeDomainExtractionBase, TimeSpan>(PersistancePropertyNames.DecayTime, extractionBase => extractionBase.DecayTime, (extractionBase, value) => extractionBase.DecayTime = value),
      new ObjectDefinition<DmsXtranTimeDomainExtractionBase, TimeSpan>(PersistancePropertyNames.ResponseTime, extractionBase => extractionBase.ResponseTime, (extractionBase, value) => extractionBase.ResponseTime = value),
      new ObjectDefinition<DmsXtranTimeDomainExtractionBase, int>(PersistancePropertyNames.RotationCount, extractionBase => extractionBase.RotationCount, (extractionBase, value) => extractionBase.RotationCount = value),
      new ObjectDefinition<DmsXtranTimeDomainExtractionBase, PhysicalValue>(PersistancePropertyNames.TriggerPhaseAngle, extractionBase => extractionBase.TriggerPhaseAngle, (extractionBase, value) => extractionBase.TriggerPhaseAngle = value)
    }, DmsXtranExtraction.PersistanceDefinition);
    /// <summary>
    /// The constructor assigns the literal 1 rather than this constant; the value matches the only
    /// entry in SupportedRotationCount.
    /// </summary>
    private const int DEFAULT_ROTATION_COUNT = 1;
    private static readonly TimeSpan m_defaultDecayTime = TimeSpan.FromMilliseconds(200.0);
    private static readonly TimeSpan m_defaultResponseTime = TimeSpan.FromMilliseconds(10.0);
    private static readonly PhysicalValue m_defaultTriggerPhaseAngle = new PhysicalValue(0f, SystemUnitsProvider.Units.Degree);
    public static readonly DmsXtranTimeDomainExtractionType[] SupportedRectifiers = new DmsXtranTimeDomainExtractionType[1];
    /// <summary>
    /// The only rotation count the EnumerationValidator in ValidateNode accepts.
    /// </summary>
    public static readonly int[] SupportedRotationCount = new int[1] { 1 };
    /// <summary>
    /// Decay and response limits are inclusive at both ends, as the true flags passed to
    /// RangeValidator show.
    /// </summary>
    public static readonly TimeSpan MinInclusiveDecayTime = TimeSpan.FromMilliseconds(0.1);
    public static readonly TimeSpan MinInclusiveResponseTime = TimeSpan.FromMilliseconds(0.01);
    public static readonly TimeSpan MaxInclusiveDecayTime = TimeSpan.FromSeconds(20.0);
    public static readonly TimeSpan MaxInclusiveResponseTime = TimeSpan.FromSeconds(20.0);
    public static readonly PhysicalValue MinInclusiveTriggerPhaseAngle = new PhysicalValue(0f, SystemUnitsProvider.Units.Degree);
    /// <summary>
    /// The upper bound stops just below a full turn, so 360 degrees fails validation while 0
    /// degrees passes.
    /// </summary>
    public static readonly PhysicalValue MaxInclusiveTriggerPhaseAngle = new PhysicalValue(359.9f, SystemUnitsProvider.Units.Degree);
    /// <summary>
    /// Raw stored value; it may be null or incompatible with the current ExtractionType, and the
    /// Rectifier getter corrects for that.
    /// </summary>
    private Rectifier _rectifier;
    /// <summary>
    /// Raw stored value; it may be null or have a non-angle unit, and the TriggerPhaseAngle getter
    /// corrects for that.
    /// </summary>
    private PhysicalValue _triggerPhaseAngle;

    protected override ConfigurationNodeType NodeType
    {
      get
      {
        return DmsConfigurationNodeTypeProvider.DmsXtranTimeDomainExtraction;
      }
    }

    public override int AmplitudeOutputNumber
    {
      get
      {
        // The amplitude, phase and frequency output numbers are all looked up on the extraction
        // type, so they follow any change to ExtractionType.
        return this.ExtractionType.GetAmplitudeOutputNumber();
      }
    }

    public override IElementDefinition ElementDefinition
    {
      get
      {
        return PersistanceDefinition;
      }
    }

    public override int PhaseOutputNumber
    {
      get
      {
        return this.ExtractionType.GetPhaseOutputNumber();
      }
    }

    public override int FrequencyOutputNumber
    {
      get
      {
        return this.ExtractionType.GetFrequencyOutputNumber();
      }
    }

    public DmsXtranTimeDomainExtractionType ExtractionType { get; set; }

    public Rectifier Rectifier
    {
      get
      {
        // If nothing is stored, or the stored rectifier is not among the current type's compatible
        // rectifiers, the first compatible one is returned instead. If the type lists none,
        // FirstOrDefault yields null. The stored field is left untouched, so switching back to a
        // compatible type restores the earlier choice.
        if (this._rectifier == null || !this.ExtractionType.GetCompatibleRectifiers().Contains<Rectifier>(this._rectifier))
          return this.ExtractionType.GetCompatibleRectifiers().FirstOrDefault<Rectifier>();
        return this._rectifier;
      }
      set
      {
        this._rectifier = value;
      }
    }

    public TimeSpan DecayTime { get; set; }

    public TimeSpan ResponseTime { get; set; }

    public int RotationCount { get; set; }

    [NotNullValidation(ValidationResultLevel.ActivationError)]
    public PhysicalValue TriggerPhaseAngle
    {
      get
      {
        // A null value, or one whose unit is outside the Angle units group, is reported as the 0
        // degree default. Callers and validators therefore never see null from this getter.
        if (this._triggerPhaseAngle == null || !this._triggerPhaseAngle.Unit.UnitsGroup.Equals(SystemUnitsProvider.UnitsGroups.Angle))
          return DmsXtranTimeDomainExtractionBase.m_defaultTriggerPhaseAngle;
        return this._triggerPhaseAngle;
      }
      set
      {
        this._triggerPhaseAngle = value;
      }
    }

    /// <summary>
    /// Seeds the defaults: a 200 ms decay time, a 10 ms response time, one rotation and a 0 degree
    /// trigger angle. ExtractionType and the rectifier keep their type defaults, so the Rectifier
    /// getter supplies the first compatible rectifier.
    /// </summary>
    protected DmsXtranTimeDomainExtractionBase()
    {
      this.DecayTime = DmsXtranTimeDomainExtractionBase.m_defaultDecayTime;
      this.ResponseTime = DmsXtranTimeDomainExtractionBase.m_defaultResponseTime;
      this.RotationCount = 1;
      this._triggerPhaseAngle = DmsXtranTimeDomainExtractionBase.m_defaultTriggerPhaseAngle;
    }

    /// <summary>
    /// Assigns no defaults. DecayTime and ResponseTime stay at TimeSpan.Zero and RotationCount
    /// stays at 0 unless they are assigned afterwards, for instance through the setters in
    /// PersistanceDefinition. The angle falls back through its getter.
    /// </summary>
    protected DmsXtranTimeDomainExtractionBase(Guid id)
      : base(id)
    {
    }

    /// <summary>
    /// Builds the consecutive range from 0 to the output count minus one. For example, a type
    /// reporting 3 outputs gives [0, 1, 2]. This matches the range IsCurrentlyAvailableOutputNumber
    /// accepts.
    /// </summary>
    public override int[] GetCurrentlyAvailableOutputNumbers()
    {
      int[] numArray = new int[this.ExtractionType.GetOutputCount()];
      for (int index = 0; index < numArray.Length; ++index)
        numArray[index] = index;
      return numArray;
    }

    public override string GetOutputNumberText(int outputNumber)
    {
      return this.ExtractionType.GetOutputNumberText(outputNumber);
    }

    public override bool IsCurrentlyAvailableOutputNumber(int outputNumber)
    {
      if (outputNumber >= 0)
        return outputNumber < this.ExtractionType.GetOutputCount();
      return false;
    }

    public override Rectifier GetMeasuredDataRectifier(int outputNumber)
    {
      // Passes the effective rectifier (after fallback), so the extraction type can derive each
      // output's measured rectifier from it.
      return this.ExtractionType.GetMeasuredRectifier(outputNumber, this.Rectifier);
    }

    public override float GetValue(ILantariaStaticDataItem item, int outputNumber)
    {
      return this.ExtractionType.GetValue(item, outputNumber);
    }

    public override Rectifier GetPreferredDataRectifier(int outputNumber)
    {
      // Only output 0 prefers the configured rectifier; every other output uses the base class
      // choice.
      if (outputNumber == 0)
        return this.Rectifier;
      return base.GetPreferredDataRectifier(outputNumber);
    }

    protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
    {
      base.CopyFrom(sourceNode, cloneManager);
      if (!(sourceNode is DmsXtranTimeDomainExtractionBase timeDomainExtractionBase))
        return;
      this.ExtractionType = timeDomainExtractionBase.ExtractionType;
      // Copies the raw field, not the Rectifier getter, so the clone keeps the exact stored
      // choice, including null. The fallback is then worked out again against the clone's own
      // ExtractionType.
      this._rectifier = timeDomainExtractionBase._rectifier;
      this.DecayTime = timeDomainExtractionBase.DecayTime;
      this.ResponseTime = timeDomainExtractionBase.ResponseTime;
      this.RotationCount = timeDomainExtractionBase.RotationCount;
      // The angle is cloned rather than shared, so editing the copy's PhysicalValue cannot change
      // the source node.
      this._triggerPhaseAngle = timeDomainExtractionBase._triggerPhaseAngle != null ? timeDomainExtractionBase._triggerPhaseAngle.Clone() : null;
    }

    protected override void ValidateNode(ValidationResultCollection results)
    {
      base.ValidateNode(results);
      // Decay time and response time are checked in turn, never both: decay time is checked when
      // ShouldDisplayDecayTime is true, and response time otherwise.
      if (this.ShouldDisplayDecayTime())
      {
        this.ValidateProperty<DmsXtranTimeDomainExtractionBase, TimeSpan>(e => e.DecayTime, ValidationResultLevel.ActivationError, (Guid?) DmsValidationResultMessageProvider.TimeDomainExtractionDecayTimeOutofRange, StringTable.Get(30205), new RangeValidator<DmsXtranTimeDomainExtractionBase, TimeSpan>(DmsXtranTimeDomainExtractionBase.MinInclusiveDecayTime, true, DmsXtranTimeDomainExtractionBase.MaxInclusiveDecayTime, true), results);
        // A TimeSpan tick is 100 ns, so a remainder of zero modulo 1,000,000 ticks means a whole
        // multiple of 100 ms. For example, the 200 ms default is 2,000,000 ticks, which leaves
        // remainder 0 and passes; 250 ms is 2,500,000 ticks, which leaves 500,000 and is reported.
        this.ValidateProperty<DmsXtranTimeDomainExtractionBase, long>(e => e.DecayTime.Ticks % 1000000L, ValidationResultLevel.ActivationError, (Guid?) DmsValidationResultMessageProvider.TimeDomainExtractionDecayTimeNotInStep, StringTable.Get(30205), new ComparisonValidator<DmsXtranTimeDomainExtractionBase, long>(ComparisonOperator.Equal, 0L), results);
      }
      else
      {
        // Response time is checked against its own inclusive range, then against the same 100 ms
        // step test applied to decay time.
        this.ValidateProperty<DmsXtranTimeDomainExtractionBase, TimeSpan>(e => e.ResponseTime, ValidationResultLevel.ActivationError, (Guid?) DmsValidationResultMessageProvider.TimeDomainExtractionDecayTimeOutofRange, StringTable.Get(30151), new RangeValidator<DmsXtranTimeDomainExtractionBase, TimeSpan>(DmsXtranTimeDomainExtractionBase.MinInclusiveResponseTime, true, DmsXtranTimeDomainExtractionBase.MaxInclusiveResponseTime, true), results);
        this.ValidateProperty<DmsXtranTimeDomainExtractionBase, long>(e => e.ResponseTime.Ticks % 1000000L, ValidationResultLevel.ActivationError, (Guid?) DmsValidationResultMessageProvider.TimeDomainExtractionDecayTimeNotInStep, StringTable.Get(30151), new ComparisonValidator<DmsXtranTimeDomainExtractionBase, long>(ComparisonOperator.Equal, 0L), results);
      }
      // These four checks run on the getter's result, so a null or non-angle stored value is
      // judged as the 0 degree default.
      this.ValidateProperty<DmsXtranTimeDomainExtractionBase, PhysicalValue>(e => e.TriggerPhaseAngle, ValidationResultLevel.ActivationError, StringTable.Get(30117), Singleton<NotNullValidator<DmsXtranTimeDomainExtractionBase, PhysicalValue>>.Instance, results);
      this.ValidateProperty<DmsXtranTimeDomainExtractionBase, PhysicalValue>(e => e.TriggerPhaseAngle, ValidationResultLevel.ActivationError, StringTable.Get(30117), new PhysicalValueUnitsGroupValidator<DmsXtranTimeDomainExtractionBase>(SystemUnitsProvider.PhysicalQuantities.Phase), results);
      this.ValidateProperty<DmsXtranTimeDomainExtractionBase, PhysicalValue>(e => e.TriggerPhaseAngle, ValidationResultLevel.ActivationError, StringTable.Get(30117), new ComparisonValidator<DmsXtranTimeDomainExtractionBase, PhysicalValue>(ComparisonOperator.GreaterOrEquals, DmsXtranTimeDomainExtractionBase.MinInclusiveTriggerPhaseAngle), results);
      this.ValidateProperty<DmsXtranTimeDomainExtractionBase, PhysicalValue>(e => e.TriggerPhaseAngle, ValidationResultLevel.ActivationError, StringTable.Get(30117), new ComparisonValidator<DmsXtranTimeDomainExtractionBase, PhysicalValue>(ComparisonOperator.LessOrEqual, DmsXtranTimeDomainExtractionBase.MaxInclusiveTriggerPhaseAngle), results);
      this.ValidateProperty<DmsXtranTimeDomainExtractionBase, int>(e => e.RotationCount, ValidationResultLevel.ActivationError, StringTable.Get(29260), new EnumerationValidator<DmsXtranTimeDomainExtractionBase, int>(SupportedRotationCount), results);
      // Warning level only: the node is flagged when none of its data entities is active, but this
      // does not count as an activation error.
      this.ValidateProperty<DmsXtranExtraction, bool>(p => p.DataEntities.Any<DmsXtranStaticDataEntity>(e => e.IsActive), ValidationResultLevel.Warning, (Guid?) LantariaValidationResultMessageProvider.ExtractionsHasNotActiveOutputs, StringTable.Get(29247), new ComparisonValidator<DmsXtranExtraction, bool>(ComparisonOperator.Equal, true), results);
    }

    private bool ShouldDisplayDecayTime()
    {
      // True only for the Waveform type when the effective rectifier is compatible with the
      // true-peak or true-peak-peak rectifier families. Because the Rectifier getter can fall
      // back, a change to ExtractionType alone can switch which time property ValidateNode checks.
      if (this.ExtractionType == DmsXtranTimeDomainExtractionType.Waveform && (SystemRectifierProvider.TimeDomain.TruePeak.Peak.CompatibleRectifiers.Contains<Rectifier>(this.Rectifier) || SystemRectifierProvider.TimeDomain.TruePeakPeak.PeakPeak.CompatibleRectifiers.Contains<Rectifier>(this.Rectifier)))
        return true;
      return false;
    }
  }
}

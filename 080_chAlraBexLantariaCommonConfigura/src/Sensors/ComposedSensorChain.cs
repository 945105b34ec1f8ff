/*
 * Defines the abstract base for a sensor chain built from three component configurations:
 * transducer, conditioner and galvanic separator. Each is held in the base class's value store,
 * and the persistence definition lists them alongside the inherited SensorChain entries. Range,
 * offset, sensitivity and power-supply values are not stored. They are derived on demand through
 * TransferFunctionExecutionEngine.Instance, either over the whole chain or over single component
 * parameters. Both constructors run Initialize, and every configuration assignment passes through
 * HandleAfterNewValueSet, which keeps each component's SensorChain back-reference and its
 * PropertyChanged subscription in step. CopyFrom copies the base state first, then copies the
 * three configurations, and only then recalculates the stored sensitivity.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors.ComponentConfiguration;
using ch.AlraBex.Lantaria.Common.Sensors;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.TransferFunctions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Sensors
{
  public abstract class ComposedSensorChain : SensorChain
  {
    /// <summary>
    /// Each ObjectDefinition pairs a getter and a setter lambda over the public properties, so
    /// loading assigns through the same SetValue path that ordinary code uses.
    /// SensorChain.PersistanceDefinition is passed last, so the inherited persisted members are
    /// included as well.
    /// </summary>
    public static readonly PersistedElementDefinition<ComposedSensorChain> PersistanceDefinition = new PersistedElementDefinition<ComposedSensorChain>
                                                                                                   (
                                                                                                    nameof (ComposedSensorChain),
                                                                                                    new ObjectDefinition<ComposedSensorChain, TransducerConfiguration>(n => n.TransducerConfiguration,
                                                                                                                                                                       (
                                                                                                                                                                        o,
                                                                                                                                                                        v) => o.TransducerConfiguration = v),
                                                                                                    new ObjectDefinition<ComposedSensorChain, ConditionerConfiguration>(n => n.ConditionerConfiguration,
                                                                                                                                                                        (
                                                                                                                                                                         o,
                                                                                                                                                                         v) => o.ConditionerConfiguration = v),
                                                                                                    new ObjectDefinition<ComposedSensorChain, GalvanicSeparatorConfiguration>(n => n.GalvanicSeparatorConfiguration,
                                                                                                                                                                              (
                                                                                                                                                                               o,
                                                                                                                                                                               v) => o.GalvanicSeparatorConfiguration = v),
                                                                                                    SensorChain.PersistanceDefinition
                                                                                                   );

    /// <summary>
    /// Returns the composed definition rather than the base one, so the three configurations are
    /// persisted together with the inherited members.
    /// </summary>
    public override ch.AlraBex.Lantaria.Persistance.Definitions.IElementDefinition ElementDefinition => PersistanceDefinition;

    /// <summary>
    /// The family can only be changed by changing the transducer; the setter throws whenever it is
    /// called.
    /// </summary>
    public override SensorFamily SensorFamily
                                 {
                                   // There is no null check on the transducer, so reading this
                                   // requires a transducer to be selected.
                                   get => TransducerConfiguration.Transducer.SensorFamily;
                                   set => throw new InvalidOperationException(ResourceStrings.Get(6009));
                                 }

    /// <summary>
    /// Held in the base value store. HandleAfterNewValueSet matches this property name to swap
    /// change subscriptions when a new configuration is assigned.
    /// </summary>
    public ConditionerConfiguration ConditionerConfiguration
                                    {
                                      get => GetValue<ConditionerConfiguration>();
                                      set => SetValue(value);
                                    }

    public TransducerConfiguration TransducerConfiguration
                                   {
                                     get => GetValue<TransducerConfiguration>();
                                     set => SetValue(value);
                                   }

    public GalvanicSeparatorConfiguration GalvanicSeparatorConfiguration
                                          {
                                            get => GetValue<GalvanicSeparatorConfiguration>();
                                            set => SetValue(value);
                                          }

    /// <summary>
    /// Its stored value is never changed in this class, but a change notification for it is raised
    /// whenever the transducer or galvanic separator configuration reports a change.
    /// </summary>
    public bool SensorChainExpertMode
                {
                  get => GetValue<bool>();
                  set => SetValue(value);
                }

    /// <summary>
    /// A change notification for this is raised whenever the conditioner configuration reports a
    /// property change.
    /// </summary>
    public Duration UpdateTime
                {
                  get => GetValue<Duration>();
                  set => SetValue(value);
                }

    public override bool IsGeneric => false;

    /// <summary>
    /// Null when either the transducer configuration or its transducer is missing.
    /// </summary>
    public override Uri ImageUri => TransducerConfiguration?.Transducer?.ProductImageUri;

    /// <summary>
    /// Maps both ends of the system input range through the whole chain in Offsets mode. Both calls
    /// share one results list, so an Error-level result from either end yields null; results below
    /// Error level are tolerated. An inverting chain yields a reversed pair. For example, 0 bar →
    /// 20 mA and 10 bar → 4 mA would give min 20 and max 4, which the final branch swaps into a
    /// 4..20 mA range.
    /// </summary>
    public override PhysicalValueRange SensorSystemRange
                                       {
                                         get
                                         {
                                           var sensorSystemInputRange = SensorSystemInputRange;

                                           if (sensorSystemInputRange == null)
                                             return null;

                                           var results = new List<TransferFunctionResultInfo> ();

                                           var minOutPhysicalValue = TransferFunctionExecutionEngine.Instance.CalculateOutputValue(sensorSystemInputRange.MinimumPhysicalValue,
                                                                                                                                   this,
                                                                                                                                   TransferFunctionCalculationMode.Offsets,
                                                                                                                                   ref results);
                                           var maxOutPhysicalValue = TransferFunctionExecutionEngine.Instance.CalculateOutputValue(sensorSystemInputRange.MaximumPhysicalValue,
                                                                                                                                   this,
                                                                                                                                   TransferFunctionCalculationMode.Offsets,
                                                                                                                                   ref results);

                                           if (results.Any(r => r.ErrorLevel.Equals(TransferFunctionErrorLevels.Error)))
                                             return null;

                                           // Brings the minimum into the maximum's unit so the
                                           // comparison and the resulting range use one unit; for
                                           // example, 500 mV against 2 V becomes 0.5 V.
                                           minOutPhysicalValue = minOutPhysicalValue.ConvertTo(maxOutPhysicalValue.Unit);

                                           // Equal endpoints fall through to the second
                                           // constructor, which gives the same values in either
                                           // order.
                                           if (minOutPhysicalValue < maxOutPhysicalValue)
                                             return new PhysicalValueRange(minOutPhysicalValue.Value,
                                                                           maxOutPhysicalValue.Value,
                                                                           maxOutPhysicalValue.Unit);

                                           return new PhysicalValueRange(maxOutPhysicalValue.Value,
                                                                         minOutPhysicalValue.Value,
                                                                         maxOutPhysicalValue.Unit);
                                         }
                                       }

    /// <summary>
    /// Resolved in priority order: a selected galvanic separator makes this null, then the
    /// conditioner's range applies, and only without a conditioner does the transducer option's
    /// range apply. GetSensorPowerSupplyPossibleValues depends on this, so with a separator present
    /// it offers no values.
    /// </summary>
    public PhysicalValueRange PowerSupplyRange
                              {
                                get
                                {
                                  if (GalvanicSeparatorConfiguration?.GalvanicSeparator != null)
                                    return null;
                                  if (ConditionerConfiguration?.Conditioner == null)
                                    return TransducerConfiguration?.TransducerOption.PowerSupplyRange;

                                  return ConditionerConfiguration.Conditioner.PowerSupplyRange;
                                }
                              }

    /// <summary>
    /// Resolved in priority order: the separator option's range first, then the separator's own
    /// range, then the same conditioner-then-transducer fallback used by PowerSupplyRange. Without
    /// a separator, the result therefore equals PowerSupplyRange.
    /// </summary>
    public PhysicalValueRange ExternalPowerSupplyRange
                              {
                                get
                                {
                                  var powerSupplyRange = GalvanicSeparatorConfiguration?.GalvanicSeparatorOption?.PowerSupplyRange;

                                  if (powerSupplyRange == null)
                                  {
                                    if (GalvanicSeparatorConfiguration?.GalvanicSeparator == null)
                                    {
                                      if (ConditionerConfiguration?.Conditioner == null)
                                        return TransducerConfiguration?.TransducerOption.PowerSupplyRange;

                                      return ConditionerConfiguration.Conditioner.PowerSupplyRange;
                                    }

                                    // Reached only when a separator is selected but its option
                                    // gives no range.
                                    powerSupplyRange = GalvanicSeparatorConfiguration?.GalvanicSeparator.PowerSupplyRange;
                                  }

                                  return powerSupplyRange;
                                }
                              }

    /// <summary>
    /// ConditionerConfiguration is read without a null check; Initialize assigns one at
    /// construction.
    /// </summary>
    public override SensorComponentSignalConverterParameters TransmissionParameters => ConditionerConfiguration.ConditionerParameters;

    public override SensorOutputType SensorOutputType => TransducerConfiguration?.Transducer?.SensorOutputType;

    public override string SignalSourceName => TransducerConfiguration?.Transducer?.Name;

    /// <summary>
    /// The hard cast requires the transducer parameters to be LinearSignalConverterInputParameters.
    /// The chain counts as integrated exactly when a preferred unit sensitivity ratio is set.
    /// </summary>
    public bool IsIntegrated => ((LinearSignalConverterInputParameters)TransducerConfiguration.TransducerParameters).PreferredUnitSensitivityRatio.HasValue;

    /// <summary>
    /// Null when the input range is null. Exceptions thrown by SensorSystemInputRange pass through
    /// here into TryGetSensorSystemOutputOffset and DebugInfo.
    /// </summary>
    public override PhysicalValue SensorSystemInputOffset =>  SensorSystemInputRange?.MinimumPhysicalValue;

    /// <summary>
    /// A non-integrated chain returns the transducer's declared input range unchanged. An
    /// integrated chain instead works backwards from the conditioner's output range to the physical
    /// input.
    /// </summary>
    public PhysicalValueRange SensorSystemInputRange
                              {
                                get
                                {
                                  if (!IsIntegrated)
                                    return TransducerConfiguration.TransducerParameters.InputRange;

                                  if (ConditionerConfiguration.ConditionerParameters.OutputRange == null)
                                    return null;

                                  var results = new List<TransferFunctionResultInfo>();

                                  // The inverse is applied conditioner first and transducer
                                  // second, which walks the chain backwards from the conditioner's
                                  // output to the transducer's input.
                                  var minInPhysicalValue = TransferFunctionExecutionEngine.Instance.CalculateInputValue(ConditionerConfiguration.ConditionerParameters.OutputRange.MinimumPhysicalValue,
                                                                                                                        ConditionerConfiguration.ConditionerParameters,
                                                                                                                        TransferFunctionCalculationMode.Offsets,
                                                                                                                        ref results);
                                  minInPhysicalValue = TransferFunctionExecutionEngine.Instance.CalculateInputValue(minInPhysicalValue,
                                                                                                                    TransducerConfiguration.TransducerParameters,
                                                                                                                    TransferFunctionCalculationMode.Offsets,
                                                                                                                    ref results);

                                  var maxInPhysicalValue = TransferFunctionExecutionEngine.Instance.CalculateInputValue(ConditionerConfiguration.ConditionerParameters.OutputRange.MaximumPhysicalValue,
                                                                                                                        ConditionerConfiguration.ConditionerParameters,
                                                                                                                        TransferFunctionCalculationMode.Offsets,
                                                                                                                        ref results);
                                  maxInPhysicalValue = TransferFunctionExecutionEngine.Instance.CalculateInputValue(maxInPhysicalValue,
                                                                                                                    TransducerConfiguration.TransducerParameters,
                                                                                                                    TransferFunctionCalculationMode.Offsets,
                                                                                                                    ref results);

                                  // Stricter than SensorSystemRange: any result at all, including
                                  // one below Error level, aborts with an exception.
                                  if (results.Any())
                                    throw new InvalidOperationException("The calculation of the expert default parameters failed.");

                                  // Both endpoints must come back in the same unit, because the
                                  // range is built using only the minimum's unit.
                                  if (minInPhysicalValue.Unit != maxInPhysicalValue.Unit)
                                    throw new NotSupportedException("We do not support the case where the transducer input has a different unit than the conditioner output.");

                                  return new PhysicalValueRange(minInPhysicalValue.Value,
                                                                maxInPhysicalValue.Value,
                                                                minInPhysicalValue.Unit);
                                }
                              }

    /// <summary>
    /// The transducer option is dereferenced without a null check, while the conditioner and
    /// separator options are null-conditional and print empty when missing.
    /// </summary>
    public String DebugInfo
                      {
                        get
                        {
                          // The boolean result is ignored, so the offset is printed even when the
                          // calculation reported results.
                          TryGetSensorSystemOutputOffset(out var sensorSystemOutputOffset);

                          return $@"SensorChain: {Name}{Environment.NewLine}Transducer: {TransducerConfiguration.TransducerOption.DefaultParameters.Name}{Environment.NewLine}Conditioner: {ConditionerConfiguration.ConditionerOption?.DefaultParameters.Name}{Environment.NewLine}GalvanicSeparator: {GalvanicSeparatorConfiguration.GalvanicSeparatorOption?.DefaultParameters.Name}{Environment.NewLine}SensorSystemSensitivity: {SensorSystemSensitivity}{Environment.NewLine}SensorSystemInputOffset: {SensorSystemInputOffset}{Environment.NewLine}SensorSystemOutputOffset: {sensorSystemOutputOffset}{Environment.NewLine}";
                        }
                      }

    /// <summary>
    /// Both constructors run Initialize, so all three configurations exist as soon as the object is
    /// built.
    /// </summary>
    protected ComposedSensorChain()
    {
      Initialize();
    }

    protected ComposedSensorChain(Guid id) : base(id)
    {
      Initialize();
    }

    /// <summary>
    /// Maps the input offset through the whole chain in SensitivityOnly mode. The method returns
    /// true only when the engine reported no results at all. The out value is assigned either way.
    /// </summary>
    public override bool TryGetSensorSystemOutputOffset(out PhysicalValue sensorSystemOutputOffset)
    {
      var results = new List<TransferFunctionResultInfo>();
      sensorSystemOutputOffset = TransferFunctionExecutionEngine.Instance.CalculateOutputValue(SensorSystemInputOffset,
                                                                                               this,
                                                                                               TransferFunctionCalculationMode.SensitivityOnly,
                                                                                               ref results);

      return !results.Any();
    }

    /// <summary>
    /// Keeps only the device values whose unit belongs to the same units group as the supply range
    /// and that fall inside it. With a galvanic separator selected, PowerSupplyRange is null and
    /// the result is empty.
    /// </summary>
    public override IEnumerable<PhysicalValue> GetSensorPowerSupplyPossibleValues(IEnumerable<PhysicalValue> sensorPowerSupplyDevicePossibleValues)
    {
      if (PowerSupplyRange == null)
        return Enumerable.Empty<PhysicalValue>();

      return sensorPowerSupplyDevicePossibleValues.Where(r => PowerSupplyRange.Unit.UnitsGroup.Equals(r.Unit.UnitsGroup)
                                               && PowerSupplyRange.IsPhysicalValueInRange(r));
    }

    /// <summary>
    /// Joins the component names with "-" and skips any component that is not selected. For
    /// example, transducer T1 with separator G3 gives "T1-G3". A missing transducer name appends
    /// nothing, so a conditioner C2 alone gives "-C2".
    /// </summary>
    public override string GetDefaultName()
    {
      var stringBuilder = new StringBuilder();
      stringBuilder.Append(TransducerConfiguration?.Transducer?.Name);

      if (ConditionerConfiguration?.Conditioner != null)
      {
        stringBuilder.Append("-");
        stringBuilder.Append(ConditionerConfiguration.Conditioner.Name);
      }

      if (GalvanicSeparatorConfiguration?.GalvanicSeparator != null)
      {
        stringBuilder.Append("-");
        stringBuilder.Append(GalvanicSeparatorConfiguration.GalvanicSeparator.Name);
      }

      return stringBuilder.ToString();
    }

    /// <summary>
    /// Adds one entry per selected component, in transducer, conditioner, separator order.
    /// Inclusion depends on the component being set, not merely on its configuration existing.
    /// </summary>
    public override ReadOnlyCollection<ITransferFunctionInputParameters> GetTransferFunctions()
    {
      var tfList = new List<ITransferFunctionInputParameters>();

      if (TransducerConfiguration?.Transducer != null)
        tfList.Add(TransducerConfiguration.TransducerParameters);

      if (ConditionerConfiguration?.Conditioner != null)
        tfList.Add(ConditionerConfiguration.ConditionerParameters);

      if (GalvanicSeparatorConfiguration?.GalvanicSeparator != null)
        tfList.Add(GalvanicSeparatorConfiguration.GalvanicSeparatorParameters);

      return new ReadOnlyCollection<ITransferFunctionInputParameters>(tfList);
    }

    /// <summary>
    /// Defines sensitivity as the chain's output for one unit of transducer input, computed in
    /// SensitivityOnly mode. For example, 1 bar producing 0.002 V is converted and stored as 1 bar
    /// to 2 mV.
    /// </summary>
    public void CalculateSensorSystemSensitivity()
    {
      var results = new List<TransferFunctionResultInfo>();
      var inputValue = new PhysicalValue(1,
                                         TransducerConfiguration.TransducerParameters.InputUnit);

      // We determine the output value for the defined input value.
      var outputValue = TransferFunctionExecutionEngine.Instance.CalculateOutputValue(inputValue,
                                                                                      this,
                                                                                      TransferFunctionCalculationMode.SensitivityOnly,
                                                                                      ref results);

      // When any Error-level result occurs, SensorSystemSensitivity keeps its previous value and
      // nothing else happens.
      if (!results.Any(r => r.ErrorLevel.Equals(TransferFunctionErrorLevels.Error)))
      {
        // Only an exact Volt output is rescaled to millivolts; every other unit is stored as
        // returned.
        if (outputValue.Unit == SystemUnitsProvider.Units.Volt)
          outputValue = outputValue.ConvertTo(SystemUnitsProvider.Units.Millivolt);

        SensorSystemSensitivity = new Sensitivity(inputValue.Value,
                                                  TransducerConfiguration.TransducerParameters.InputUnit,
                                                  outputValue.Value,
                                                  outputValue.Unit);
      }
    }

    /// <summary>
    /// The inherited state is copied before the type check. A non-composed source therefore throws
    /// after the base copy has already been applied.
    /// </summary>
    public override void CopyFrom(SensorChain originalSensorChain)
    {
      base.CopyFrom(originalSensorChain);

      if (!(originalSensorChain is ComposedSensorChain aComposedSensorChain))
        throw new InvalidOperationException("TODO");

      // Now the configurations.
      ConditionerConfiguration = (ConditionerConfiguration)aComposedSensorChain.ConditionerConfiguration.Copy();
      // Each copied configuration is pointed back at this chain rather than at the source chain.
      ConditionerConfiguration.SensorChain = this;

      TransducerConfiguration = (TransducerConfiguration)aComposedSensorChain.TransducerConfiguration.Copy();
      TransducerConfiguration.SensorChain = this;

      GalvanicSeparatorConfiguration = (GalvanicSeparatorConfiguration)aComposedSensorChain.GalvanicSeparatorConfiguration.Copy();
      GalvanicSeparatorConfiguration.SensorChain =this;

      // Runs last because the calculation reads the transducer parameters and the whole chain,
      // which are complete only after all three configurations are in place.
      CalculateSensorSystemSensitivity();
    }

    /// <summary>
    /// Runs after each stored value changes. Base handling comes first, then the component
    /// back-references are moved, and finally the change subscription for the affected
    /// configuration property is swapped.
    /// </summary>
    protected override void HandleAfterNewValueSet<T>(string propertyName,
                                                      T previousValue,
                                                      T newValue)
    {
      base.HandleAfterNewValueSet(propertyName,
                                  previousValue,
                                  newValue);

      // Clearing the old back-reference before setting the new one means that reassigning the same
      // instance still leaves it attached to this chain.
      if (previousValue is SensorComponentConfiguration previousSensorComponentConfiguration)
        previousSensorComponentConfiguration.SensorChain = null;

      if (newValue is SensorComponentConfiguration newSensorComponentConfiguration)
        newSensorComponentConfiguration.SensorChain = this;

      switch (propertyName)
      {
        case nameof(TransducerConfiguration):
          // Unsubscribing the old configuration stops a replaced configuration from still raising
          // notifications on this chain. When the same instance is reassigned, the -= followed by
          // += leaves exactly one subscription.
          if (previousValue is TransducerConfiguration previousTransducerConfiguration)
            previousTransducerConfiguration.PropertyChanged -= OnTransducerConfigurationPropertyChanged;

          if (newValue is TransducerConfiguration newTransducerConfiguration)
            newTransducerConfiguration.PropertyChanged += OnTransducerConfigurationPropertyChanged;

          // Replacing any of the three configurations changes the chain, so the derived system
          // range is announced as changed.
          RaisePropertyChanged(nameof(SensorSystemRange));

          break;

        case nameof(ConditionerConfiguration):
          if (previousValue is ConditionerConfiguration previousConditionerConfiguration)
            previousConditionerConfiguration.PropertyChanged -= OnConditionerConfigurationPropertyChanged;

          if (newValue is ConditionerConfiguration newConditionerConfiguration)
            newConditionerConfiguration.PropertyChanged += OnConditionerConfigurationPropertyChanged;

          RaisePropertyChanged(nameof(SensorSystemRange));

          break;

        case nameof(GalvanicSeparatorConfiguration):
          if (previousValue is GalvanicSeparatorConfiguration previousGalvanicSeparatorConfiguration)
            previousGalvanicSeparatorConfiguration.PropertyChanged -= OnGalvanicSeparatorConfigurationPropertyChanged;

          if (newValue is GalvanicSeparatorConfiguration newGalvanicSeparatorConfiguration)
            newGalvanicSeparatorConfiguration.PropertyChanged += OnGalvanicSeparatorConfigurationPropertyChanged;

          RaisePropertyChanged(nameof(SensorSystemRange));

          break;
      }
    }

    /// <summary>
    /// Assigns through the property setters so the change handlers are subscribed from the start.
    /// The object initializers also set the back-reference before assignment.
    /// </summary>
    private void Initialize()
    {
      TransducerConfiguration = new TransducerConfiguration
                                {
                                  SensorChain = this
                                };

      ConditionerConfiguration = new ConditionerConfiguration
                                 {
                                   SensorChain = this
                                 };

      GalvanicSeparatorConfiguration = new GalvanicSeparatorConfiguration
                                       {
                                         SensorChain = this
                                       };
    }

    /// <summary>
    /// Only forwards change notifications; no derived value is recalculated here.
    /// </summary>
    private void OnTransducerConfigurationPropertyChanged(object sender,
                                                          PropertyChangedEventArgs e)
    {
      RaisePropertyChanged(nameof(SensorChainExpertMode));
      RaisePropertyChanged(nameof(SensorSystemRange));
    }

    /// <summary>
    /// Raises notifications for UpdateTime and SensorSystemSensitivity but not for
    /// SensorSystemRange, and it does not recalculate the stored sensitivity. A call to
    /// CalculateSensorSystemSensitivity is still needed to update that value.
    /// </summary>
    private void OnConditionerConfigurationPropertyChanged(object sender,
                                                           PropertyChangedEventArgs e)
    {
      RaisePropertyChanged(nameof(UpdateTime));
      RaisePropertyChanged(nameof(SensorSystemSensitivity));
    }

    /// <summary>
    /// Forwards the same two notifications as the transducer handler.
    /// </summary>
    private void OnGalvanicSeparatorConfigurationPropertyChanged(object sender,
                                                                 PropertyChangedEventArgs e)
    {
      RaisePropertyChanged(nameof(SensorChainExpertMode));
      RaisePropertyChanged(nameof(SensorSystemRange));
    }

  }
}

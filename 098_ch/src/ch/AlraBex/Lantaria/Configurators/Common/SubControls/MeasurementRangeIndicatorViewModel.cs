/*
 * View model behind MeasurementRangeIndicator that turns a DcDomainParameters model into two
 * display strings. One is the model's position range in the gap unit, scaled by GapRatio; the
 * other is the sensor system range of the input channel reached through the model. Changes arrive
 * from the model's PropertyChanged event and from an ObjectWatcher on the input channel, and both
 * re-raise the two text properties. Setting Model derives InputChannel, and setting InputChannel
 * replaces the watcher in HandleAfterNewValueSet.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.NotifyPropertyChange;
using ch.AlraBex.Lantaria.Wpf.Structure;
using JetBrains.Annotations;
using System;
using System.Windows;

namespace ch.AlraBex.Lantaria.Configurators.Common.SubControls;

public class MeasurementRangeIndicatorViewModel : LantariaViewModelWithDependencies<DcDomainParameters>
{
  public const float DEFAULT_GAP_RATIO = 1f;

  [CanBeNull]
  public IInputChannel InputChannel
  {
    get => GetValue<IInputChannel>();
    set => SetValue(value);
  }

  private ObjectWatcher _inputChannelWatcher;

  public override DcDomainParameters Model
  {
    get => GetValue<DcDomainParameters>();
    set
    {
      // Detaching from the old model before storing the new one stops a replaced model from
      // re-raising this view model's texts.
      if (Model != null)
        Model.PropertyChanged -= OnDcDomainParametersPropertyChanged;
      SetValue(value);
      // When the new model is null, InputChannel is not written and keeps the previous channel.
      if (Model != null)
      {
        InputChannel = Model.StaticDataEntityWithInputProvider?.InputProvider?.InputChannel;
        Model.PropertyChanged += OnDcDomainParametersPropertyChanged;
      }
    }
  }

  [DependsOnProperty(nameof(InputChannel))]
  [DependsOnProperty(nameof(GapRatio))]
  [CanBeNull]
  public string RangeInGapUnitText
  {
    get
    {
      var rangeInGapUnit = Model?.PositionRangeInGapUnit?.ConvertTo(SystemUnitsProvider.PhysicalQuantities.Gap.DefaultUnit);
      if (rangeInGapUnit == null)
        return null;
      // Both ends are scaled, not just the width: a range of 2 to 6 in the gap unit with GapRatio
      // 0.5 becomes 1 to 3.
      rangeInGapUnit = new PhysicalValueRange(rangeInGapUnit.MinimumValue * GapRatio, rangeInGapUnit.MaximumValue * GapRatio, rangeInGapUnit.Unit);
      return rangeInGapUnit.ToString(false);
    }
  }

  [DependsOnProperty(nameof(InputChannel))]
  [CanBeNull]
  public string SensorRangeText
  {
    get
    {
      var sensorChain = InputChannel?.SensorChain;
      if (sensorChain == null || sensorChain.SensorSystemRange == null)
        return null;
      // Only the out flag of this call is used, and it is passed to ToString. The text itself
      // comes from SensorSystemRange converted by ConvertToReference.
      sensorChain.GetPhysicalValueRange(Lantaria.TransferFunctions.TransferFunctionCalculationMode.RangeCalculation, sensorChain.SensorSystemRange, out var hasUncertaintyBeenApplied);
      return sensorChain.SensorSystemRange.ConvertToReference().ToString(hasUncertaintyBeenApplied);
    }
  }

  public float GapRatio
  {
    get => GetValue<float>();
    set => SetValue(value);
  }

  public MeasurementRangeIndicatorViewModel()
  {
    // Without this, the float default of 0 would scale every range in RangeInGapUnitText to 0 to
    // 0.
    GapRatio = DEFAULT_GAP_RATIO;
  }

  protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
  {
    base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
    switch (propertyName)
    {
      // A null channel matches no case, so the existing watcher stays registered.
      case nameof(InputChannel) when newValue is IInputChannel inputChannel:
        UnregisterInputChannelWatcher();
        RegisterInputChannelWatcher(inputChannel);
        break;
    }
  }

  private void RegisterInputChannelWatcher(IInputChannel inputChannel)
  {
    if (inputChannel == null)
      throw new InvalidOperationException($"The current context is not initialized with a {nameof(IInputChannel)}");

    _inputChannelWatcher = new ObjectWatcher(inputChannel);
    // WeakEventManager keeps the watcher's event from holding this view model alive;
    // UnregisterInputChannelWatcher removes the handler again before the watcher is disposed.
    WeakEventManager<ObjectWatcher, ObjectChangedEventArgs>.AddHandler(_inputChannelWatcher, nameof(ObjectWatcher.ObjectChanged), OnInputChannelWatcherObjectChanged);
  }

  private void UnregisterInputChannelWatcher()
  {
    if (_inputChannelWatcher != null)
    {
      WeakEventManager<ObjectWatcher, ObjectChangedEventArgs>.RemoveHandler(_inputChannelWatcher, nameof(ObjectWatcher.ObjectChanged), OnInputChannelWatcherObjectChanged);
      _inputChannelWatcher.Dispose();
      _inputChannelWatcher = null;
    }
  }

  private void OnInputChannelWatcherObjectChanged(object sender, ObjectChangedEventArgs args)
  {
    RaisePropertyChanged(nameof(SensorRangeText));
    RaisePropertyChanged(nameof(RangeInGapUnitText));
  }

  private void OnDcDomainParametersPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
  {
    RaisePropertyChanged(nameof(RangeInGapUnitText));
    RaisePropertyChanged(nameof(SensorRangeText));
  }
}

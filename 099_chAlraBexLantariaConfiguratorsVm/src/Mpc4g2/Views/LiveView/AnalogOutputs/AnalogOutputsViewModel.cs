using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Client.DataInterfaces.LiveData;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Localization.Packages.Common;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Wpf.Structure;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.LiveView.AnalogOutputs;

/// <summary>
/// Represents the view model for managing analog outputs in the application.
/// </summary>
public class AnalogOutputsViewModel : LantariaViewModelWithDependencies<Mpc4g2AnalogOutput>
{
    /// <summary>
    /// The fallback major interval count when no range division fits between the minimum and
    /// maximum counts.
    /// </summary>
    private const int DEFAULT_INTERVAL_COUNT = 5;
    private const int MINOR_INTERVAL_COUNT = 2;
    private const int MINIMUM_INTERVAL_COUNT = 4;
    private const int MAXIMUM_INTERVAL_COUNT = 7;

    private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(AnalogOutputsViewModel).Name);

    /// <summary>
    /// Serialises subscribing and unsubscribing, because each change runs as its own background
    /// task and two may overlap.
    /// </summary>
    private readonly object _syncLock = new();
    private System.Guid _liveDataGroupId;
    private bool _statusWatcherRunning;
    private ILantariaDataEntityIdentifier? _inputIdentifier;
    private ILantariaDataEntityIdentifier? _valueIdentifier;
    private ILantariaDataEntityIdentifier? _stateIdentifier;

    /// <summary>
    ///     Gets or sets the model for the analog output.
    /// </summary>
    public override Mpc4g2AnalogOutput? Model
    {
        get => GetValue<Mpc4g2AnalogOutput>();
        set => SetValue(value);
    }

    /// <summary>
    ///     Gets or sets the interface for accessing and managing device data.
    /// </summary>
    public DevicesDataInterface? DevicesDataInterface
    {
        get => GetValue<DevicesDataInterface>();
        set => SetValue(value);
    }

    /// <summary>
    ///     Gets or sets the minimum value for the gauge.
    /// </summary>
    public int GaugeMinValue
    {
        get => GetValue<int>();
        set => SetValue(value);
    }

    /// <summary>
    ///     Gets the maximum value for the gauge.
    /// </summary>
    public int GaugeMaxValue
    {
        get => GetValue<int>();
        set => SetValue(value);
    }

    /// <summary>
    ///     Gets or sets the number of major intervals for the gauge.
    /// </summary>
    public int MajorIntervalCount
    {
        get => GetValue<int>();
        set => SetValue(value);
    }

    /// <summary>
    ///     Gets or sets the number of minor intervals for the gauge.
    /// </summary>
    public int MinorIntervalCount
    {
        get => GetValue<int>();
        set => SetValue(value);
    }

    /// <summary>
    ///     Gets or sets the status of the analog output.
    /// </summary>
    public AnalogOutputStatus AnalogOutputStatus
    {
        get => GetValue<AnalogOutputStatus>();
        set => SetValue(value);
    }

    /// <summary>
    ///     Gets or sets the output value.
    /// </summary>
    public double OutputValue
    {
        get => GetValue<double>();
        set => SetValue(value);
    }

    /// <summary>
    ///     Gets or sets the output value as a string.
    /// </summary>
    public string OutputValueDisplayText
    {
        get => GetValue<string>();
        private set => SetValue(value);
    }

    /// <summary>
    ///     Gets the input value as a string.
    /// </summary>
    public string InputValueText
    {
        get => GetValue<string>();
        private set => SetValue(value);
    }


    /// <summary>
    /// Initializes a new instance of the <see cref="AnalogOutputsViewModel"/> class.
    /// </summary>
    public AnalogOutputsViewModel()
    {
        // The status stays Unknown until the first state sample arrives, so the needle starts grey
        // and the flag starts visible.
        AnalogOutputStatus = AnalogOutputStatus.Unknown;
    }

    /// <summary>
    /// Handles changes to newly set properties and performs necessary actions based on the property name and values.
    /// Overrides the base implementation to include specific handling for 'DevicesDataInterface' and 'Model' properties.
    /// </summary>
    /// <typeparam name="TFieldType">The type of the property that was changed.</typeparam>
    /// <param name="propertyName">The name of the property that was changed.</param>
    /// <param name="previousValue">The previous value of the property.</param>
    /// <param name="newValue">The new value of the property.</param>
    protected override void HandleAfterNewValueSet<TFieldType>(string propertyName,
                                                               TFieldType previousValue,
                                                               TFieldType newValue)
    {
        base.HandleAfterNewValueSet(propertyName, previousValue, newValue);

        switch (propertyName)
        {
            case "DevicesDataInterface":
                _logger.Debug($"DevicesDataInterface property changed from {previousValue} to {newValue}");
                // Unsubscribes from the old interface and subscribes to the new one, so events
                // from the previous device stop reaching this view.
                SetupChannelOverwatch(previousValue as DevicesDataInterface, newValue as DevicesDataInterface);
                break;

            case "Model":
                _logger.Debug($"Model property changed from {previousValue} to {newValue}");
                // The interface itself is unchanged, so the same instance is passed twice; this
                // drops the old group and builds one for the new model's entities.
                SetupChannelOverwatch(DevicesDataInterface, DevicesDataInterface);

                if (Model != null)
                {
                    // The gauge range comes from the model, so it can only be set up once a model
                    // exists.
                    ConfigureGauge();
                }

                break;
            default:
                return;
        }
    }

    /// <summary>
    /// Handles changes to the model's properties by invoking appropriate actions.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The event data containing the name of the property that changed.</param>
    protected override void OnModelPropertyChanged(object? sender, PropertyChangedEventArgs e)
    {
        base.OnModelPropertyChanged(sender, e);

        switch (e.PropertyName)
        {
            case nameof(Model.MinimumElectricalOutput):
            case nameof(Model.MaximumElectricalOutput):
            case nameof(Model.SignalTransmissionMode):
                // Either range bound changing alters the gauge span, so the scale and interval
                // count are recomputed.
                ConfigureGauge();
                break;

            default:
                break;
        }
    }

    private void ConfigureGauge()
    {
        // The range bounds are truncated to whole numbers for the gauge, so 4.9 becomes 4.
        GaugeMinValue = (int)Model.MinimumElectricalOutput.Value;
        GaugeMaxValue = (int)Model.MaximumElectricalOutput.Value;
        // Must follow the two bound assignments, because the interval count is derived from their
        // difference.
        MajorIntervalCount = GetOptimalIntervalCount();
        MinorIntervalCount = MINOR_INTERVAL_COUNT;
    }

    /// <summary>
    /// Sets up the channel overwatch to monitor and handle data interface changes.
    /// </summary>
    /// <param name="previousDataInterface">The previous data interface instance. Can be null if no previous interface exists.</param>
    /// <param name="newDataInterface">The new data interface instance to monitor. Can be null if no new interface is provided.</param>
    private void SetupChannelOverwatch(DevicesDataInterface previousDataInterface,
                                       DevicesDataInterface newDataInterface)
    {
        // Runs off the calling thread; failures are reported through the given message instead of
        // reaching the property setter.
        MonitoredTask.ExecuteTask(() =>
                                  {
                                      lock (_syncLock)
                                      {
                                          // Dispose previous
                                          DisposeChannelOverwatch(previousDataInterface);

                                          // Set up and hook to new instance
                                          if (Model != null && newDataInterface != null)
                                          {
                                              _logger.Debug("Setup new channel overwatch");

                                              // Setup channel for group
                                              List<IStaticDataEntity> dataEntities = new();

                                              // Each entity the model lacks is left out of the
                                              // group; its stored identifier then keeps any
                                              // earlier value.
                                              IStaticDataEntity? inDataEntity = Model.InputDataEntity;

                                              if (inDataEntity != null)
                                              {
                                                  _inputIdentifier = inDataEntity.Identifier;
                                                  dataEntities.Add(inDataEntity);
                                              }

                                              IStaticDataEntity? valueDataEntity = Model.ValueDataEntity;

                                              if (valueDataEntity != null)
                                              {
                                                  _valueIdentifier = valueDataEntity.Identifier;
                                                  dataEntities.Add(valueDataEntity);
                                              }


                                              IStaticDataEntity? stateDataEntity = Model.StateDataEntity;

                                              if (stateDataEntity != null)
                                              {
                                                  _stateIdentifier = stateDataEntity.Identifier;
                                                  dataEntities.Add(stateDataEntity);
                                              }

                                              // A fresh group id per setup lets the received-data
                                              // handler ignore samples from other groups on the
                                              // same provider.
                                              _liveDataGroupId = newDataInterface.LiveDataProvider.AddGroup();

                                              newDataInterface.LiveDataProvider.AddLiveIdentifiers(
                                                  _liveDataGroupId,
                                                  dataEntities.Select(d => d.Identifier));

                                              // The subscribed values refresh once per second.
                                              newDataInterface.LiveDataProvider.ChangeUpdateRate(
                                                  _liveDataGroupId,
                                                  TimeSpan.FromSeconds(1));

                                              newDataInterface.LiveDataProvider.TryStartLiveGroup(_liveDataGroupId);
                                              // The handler is attached after the group starts;
                                              // samples delivered in between are not seen here.
                                              newDataInterface.LiveDataProvider.LiveDataReceived += OnLiveDataReceived;
                                              // Marks that a group and handler exist, so the next
                                              // teardown knows there is something to remove.
                                              _statusWatcherRunning = true;
                                          }
                                      }
                                  },
                                  "SetupChannelOverwatch failed!");
    }

    private void DisposeChannelOverwatch(DevicesDataInterface devicesDataInterface)
    {
        // Without a running group there is neither a handler nor a group to remove, so teardown is
        // skipped.
        if (!_statusWatcherRunning)
        {
            return;
        }

        _logger.Debug("Dispose previous channel overwatch");

        if (devicesDataInterface != null)
        {
            // Unsubscribing comes first, so no sample from the group is handled while it is being
            // stopped and removed.
            devicesDataInterface.LiveDataProvider.LiveDataReceived -= OnLiveDataReceived;

            devicesDataInterface.LiveDataProvider.TryStopLiveGroup(_liveDataGroupId);
            devicesDataInterface.LiveDataProvider.RemoveGroup(_liveDataGroupId);
        }

        // Cleared even when no interface was given, so a later setup starts from a clean state.
        _statusWatcherRunning = false;
    }


    private void OnLiveDataReceived(object? sender, LiveDataReceivedEventArgs e)
    {
        // The provider raises this event for all groups, so only samples from this view's group
        // are processed.
        if (e.GroupId == _liveDataGroupId)
        {
            foreach (ILantariaStaticDataItem staticDataItem in e.DataItems.OfType<ILantariaStaticDataItem>())
            {
                if (_inputIdentifier != null && staticDataItem.EntityIdentifier.Id == _inputIdentifier.Id)
                {
                    InputValueText =
                        $@"{AnalogOutput.InputValue}: {staticDataItem.GetTextRepresentation()}";
                }

                if (_valueIdentifier != null && staticDataItem.EntityIdentifier.Id == _valueIdentifier.Id)
                {
                    // Only scalar samples are shown, and only when the range has a unit, since the
                    // value is converted from the reference unit into the unit of the range
                    // maximum.
                    if (staticDataItem is ILantariaScalarDataItem scalarDataItem &&
                        Model?.MaximumElectricalOutput?.Unit != null)
                    {
                        OutputValue = Model.MaximumElectricalOutput.Unit.ConvertFromReference(scalarDataItem.Value);
                        OutputValueDisplayText = scalarDataItem.GetTextRepresentation(
                            Model.MaximumElectricalOutput.Unit);
                    }
                }

                if (_stateIdentifier != null && staticDataItem.EntityIdentifier.Id == _stateIdentifier.Id)
                {
                    // The state arrives as an amplitude and is truncated to an integer status
                    // code.
                    var status = (int)staticDataItem.GetAmplitude();

                    // Codes that are not defined in the enum are shown as Unknown instead of an
                    // undefined status.
                    AnalogOutputStatus = Enum.IsDefined(typeof(AnalogOutputStatus), status)
                                             ? (AnalogOutputStatus)status
                                             : AnalogOutputStatus.Unknown;
                }
            }
        }
    }

    /// <summary>
    /// Returns the quotient range / i, not the divisor i, for the first i from 2 upwards that
    /// divides the range exactly with a quotient between 4 and 7. For example, a range of 20 gives
    /// 5 (i = 4) and a range of 10 gives 5 (i = 2). The loop runs only while i is below range / 2,
    /// so a range of 3 or less returns the default of 5.
    /// </summary>
    private int GetOptimalIntervalCount()
    {
        var range = GaugeMaxValue - GaugeMinValue;

        // Try to find a clean divisor in the desired range
        for (var i = MINOR_INTERVAL_COUNT; i < range / MINOR_INTERVAL_COUNT; i++)
        {
            var intervalSize = range / i;

            // If we find a clean division with a reasonable number of intervals
            if (range % i == 0 && intervalSize >= MINIMUM_INTERVAL_COUNT && intervalSize <= MAXIMUM_INTERVAL_COUNT)
            {
                return intervalSize;
            }
        }

        // If no clean division is found, fall back to 5 intervals
        return DEFAULT_INTERVAL_COUNT;
    }
}

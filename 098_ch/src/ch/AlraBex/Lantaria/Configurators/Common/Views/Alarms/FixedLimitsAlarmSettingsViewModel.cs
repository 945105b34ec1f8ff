/*
 * Backs a dialog that edits an alarm entity's fixed-limit amplitude alarm, including its optional
 * adaptive monitoring limits, source input and trip multiplier. The constructor copies the alarm's
 * state into bindable properties. It also attaches weak PropertyChanged handlers to each adaptive
 * monitoring limit and a CollectionChanged handler to the limit list, and starts an ObjectWatcher
 * on the alarm. Changes the watcher reports flow back into the view model: the trip multiplier,
 * the descriptor image, the source and its units, and the enabled flag are refreshed. The OK
 * command then re-checks whether validation still allows closing. Dispose detaches the watcher and
 * the collection handler.
 */
namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Alarms
{
   using System;
   using System.Collections.Generic;
   using System.ComponentModel;
   using System.Linq;
   using System.Windows;

   using ch.AlraBex.Lantaria.Collections;
   using ch.AlraBex.Lantaria.Common.Configuration;
   using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
   using ch.AlraBex.Lantaria.Common.Configuration.Alarms.Validation;
   using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
   using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
   using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
   using ch.AlraBex.Lantaria.Common.Configuration.Validation;
   using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework;
   using ch.AlraBex.Lantaria.Common.Windows.Service;
   using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.AdaptiveMonitoringLimit;
   using ch.AlraBex.Lantaria.Localization.Packages.Common;
   using ch.AlraBex.Lantaria.NotifyPropertyChange;
   using ch.AlraBex.Lantaria.Wpf.Services.Dialogs;
   using ch.AlraBex.Lantaria.Wpf.Structure;

   using Prism.Commands;

   public class FixedLimitsAlarmSettingsViewModel : LantariaViewModel, ICustomDialogViewModel, INotifyPropertyChanged, IDisposable
   {
      /// <summary>
      /// Watches the alarm object for the whole dialog lifetime; OnObjectWatcherObjectChanged
      /// reacts to its events, and Dispose unsubscribes and disposes it.
      /// </summary>
      private readonly ObjectWatcher _objectWatcher;
      /// <summary>
      /// Resolved at the end of the constructor and used only by HandleAddAdaptiveMonitoringLimit
      /// to build new limits.
      /// </summary>
      private readonly IAdaptiveMonitoringLimitService _adaptiveMonitoringLimitService;

      /// <summary>
      /// HandleOk sets this to true; no code in this class assigns false.
      /// </summary>
      public bool? DialogResult
      {
         get => GetValue<bool?>();
         set => SetValue(value);
      }

      public IAlarmStaticDataEntity StaticDataEntity
      {
         get => GetValue<IAlarmStaticDataEntity>();
         set => SetValue(value);
      }

      /// <summary>
      /// Filled by an 'as' cast in the constructor, so it is null when the alarm is not an adaptive
      /// monitoring alarm; many members below depend on that null state.
      /// </summary>
      public IAdaptiveMonitoringFixedLimitAlarm AdaptiveMonitoringFixedLimitAlarm
      {
         get => GetValue<IAdaptiveMonitoringFixedLimitAlarm>();
         set => SetValue(value);
      }

      /// <summary>
      /// Also filled by an 'as' cast; when non-null, CanHandleOk validates its trip multiplier
      /// matrix as well.
      /// </summary>
      public IAdaptiveMonitoringTripMultiplierMatrixFixedLimitAlarm AdaptiveMonitoringTripMultiplierMatrixFixedLimitAlarm
      {
         get => GetValue<IAdaptiveMonitoringTripMultiplierMatrixFixedLimitAlarm>();
         set => SetValue(value);
      }

      /// <summary>
      /// Gets or sets the adaptive monitoring unit.
      /// This is necessary, since we may also have valid trip multiplier sets in which we do not have any adaptive monitoring limits.
      /// In that case only the Trip multiplier can be set, input is disabled and the collection of limits is empty.
      /// </summary>
      public Unit AdaptiveMonitoringUnit
      {
         get => GetValue<Unit>();
         set => SetValue(value);
      }

      /// <summary>
      /// Initialised from the unit of the first fixed limit, so the constructor requires the alarm
      /// to have at least one fixed limit or First() throws.
      /// </summary>
      public Unit SelectedUnit
      {
         get => GetValue<Unit>();
         set => SetValue(value);
      }

      /// <summary>
      /// Recomputed by GetImage at construction and whenever the watcher reports a change to either
      /// disable flag.
      /// </summary>
      public AdaptiveMonitoringAlarmMultiplierDescriptor AdaptiveMonitoringMultiplierDescriptor
      {
         get => GetValue<AdaptiveMonitoringAlarmMultiplierDescriptor>();
         set => SetValue(value);
      }

      public IAdaptiveMonitoringLimit SelectedAdaptiveMonitoringLimit
      {
         get => GetValue<IAdaptiveMonitoringLimit>();
         set => SetValue(value);
      }

      /// <summary>
      /// Set from the alarm's adaptive monitoring input data entity in the constructor and again
      /// when the watcher reports that the input changed; a null value disables the limit grid and
      /// both add and remove commands.
      /// </summary>
      [AdaptiveMonitoringInputSetValidation(nameof(AdaptiveMonitoringFixedLimitAlarm))]
      public IStaticDataEntity AdaptiveMonitoringSource
      {
         get => GetValue<IScalarDataEntity>();
         set => SetValue(value);
      }

      public bool Enabled
      {
         get => GetValue<bool>();
         set => SetValue(value);
      }

      /// <summary>
      /// Accepts a configuration node only if it is a scalar data entity with at least one scalar
      /// component that the adaptive alarm reports as a supported input.
      /// </summary>
      public Func<IConfigurationNode, bool> AdaptiveMonitoringSourceNodeSelector { get; set; }

      public IDevice ParentDevice
      {
         get => GetValue<IDevice>();
         set => SetValue(value);
      }

      /// <summary>
      /// GetImage returns the first descriptor whose IsApplicable accepts the pair of enabled
      /// flags, or null if neither does.
      /// </summary>
      private static readonly List<AdaptiveMonitoringAlarmMultiplierDescriptor> _adaptiveMonitoringAlarmImages = new List<AdaptiveMonitoringAlarmMultiplierDescriptor>
                                                                                                                    {
                                                                                                                       new AdaptiveMonitoringAlarmMultiplierDescriptor("/VM.LANTARIA;component/Common/Views/Alarms/FixedLimitsAlarmSettingsView/Resources/VelocityWithAdaptiveMonitoring.png", Alarms.SpeedText, true, false),
                                                                                                                       new AdaptiveMonitoringAlarmMultiplierDescriptor("/VM.LANTARIA;component/Common/Views/Alarms/FixedLimitsAlarmSettingsView/Resources/VelocityWithAdaptiveMonitoringReference.png", Alarms.AdaptiveReference, false, true),
                                                                                                                    };


      public AdaptiveMonitoringMode AdaptiveMonitoringMode
      {
         get
         {
            // Cases are tried top-down, so an alarm implementing several interfaces gets the first
            // mode whose flag is not disabled. For example, TripMultiplierDisabled true with
            // AdaptiveMonitoringDisabled false falls through to TripMultiplierBands.
            switch (StaticDataEntity.AmplitudeFixedLimitsAlarm)
            {
                  case ITripMultiplierFixedLimitAlarm { TripMultiplierDisabled: false }:
                     return AdaptiveMonitoringMode.SingleTripMultiplier;

                  case IAdaptiveMonitoringFixedLimitAlarm { AdaptiveMonitoringDisabled: false }:
                     return AdaptiveMonitoringMode.TripMultiplierBands;

                  // The extended property pattern matches only when the matrix is non-null and its
                  // disabled flag is false; a null matrix falls through to Disabled.
                  case IAdaptiveMonitoringTripMultiplierMatrixFixedLimitAlarm { AdaptiveMonitoringTripMultiplierMatrix.TripMultiplierMatrixDisabled: false }:
                     return AdaptiveMonitoringMode.TripMultiplierMatrix;

                  default:
                     return AdaptiveMonitoringMode.Disabled;
            }
         }

         set => SetValue(value);
      }

      /// <summary>
      /// These attributes check the limit list as a whole: no overlapping ranges, coefficient
      /// range, level consistency and a minimum count.
      /// </summary>
      [AdaptiveMonitoringAlarmLimitsNotOverlappingValidation]
      [AdaptiveMonitoringCoefficientRangeValidation]
      [AdaptiveMonitoringAlarmLimitLevelsValidation]
      [AdaptiveMonitoringMinNumberOfLimitsValidation]
      public LantariaObservableCollection<IAdaptiveMonitoringLimit> AdaptiveMonitoringLimits
      {
         get => GetValue<LantariaObservableCollection<IAdaptiveMonitoringLimit>>();

         set => SetValue(value);
      }

      [TripMultiplierRangeValidation(nameof(AdaptiveMonitoringFixedLimitAlarm))]
      public decimal TripMultiplier
      {
         get => GetValue<decimal>();

         set => SetValue(value);
      }

      public bool TripMultiplierDisabled
      {
         get => GetValue<bool>();

         set => SetValue(value);
      }

      public DelegateCommand OkCommand { get; }

      public DelegateCommand AddAdaptiveMonitoringLimitCommand { get; }

      public DelegateCommand RemoveAdaptiveMonitoringLimitCommand { get; }

      [DependsOnProperty(nameof(AdaptiveMonitoringLimits))]
      [DependsOnProperty(nameof(AdaptiveMonitoringSource))]
      public bool IsAdaptiveMonitoringGridEnabled => AdaptiveMonitoringLimits is { Count: > 0 } && AdaptiveMonitoringSource != null;

      public bool IsMonitoringAlarmLevelsVisible { get; }

      public bool IsNonEditable { get; }

      public bool IsLatchedColumnVisible { get; }

      public bool IsTimeDelayColumnVisible { get; }

      public bool IsHysteresisColumnVisible { get; }

      public bool IsAdaptiveMonitoringVisible { get; }

      /// <summary>
      /// Re-raised whenever SelectedUnit changes, so the view re-reads the filtered limits.
      /// </summary>
      [DependsOnProperty(nameof(SelectedUnit))]
      public IEnumerable<IFixedLimitsAlarmLimit> FilteredFixedLimitsAlarmLimits
      {
         get
         {
            // When monitoring levels are hidden, limits with severity 0 or 2 of either sign are
            // removed and all other levels are kept.
            if (!IsMonitoringAlarmLevelsVisible)
            {
               return StaticDataEntity.AmplitudeFixedLimitsAlarm.FixedLimitsAlarmLimits.Where(al =>
                                                                                                    al.SeverityLevel != SeverityLevel.NegativeSeverity2
                                                                                                    && al.SeverityLevel != SeverityLevel.Severity2
                                                                                                    && al.SeverityLevel != SeverityLevel.NegativeSeverity0
                                                                                                    && al.SeverityLevel != SeverityLevel.Severity0);
            }

            return StaticDataEntity.AmplitudeFixedLimitsAlarm.FixedLimitsAlarmLimits;
         }
      }

      public FixedLimitsAlarmSettingsViewModel(IAlarmStaticDataEntity staticDataEntity,
                                               bool isMonitoringAlarmLevelsVisible,
                                               bool isNonEditable,
                                               bool isLatchedColumnVisible,
                                               bool isTimeDelayColumnVisible,
                                               bool isHysteresisColumnVisible,
                                               bool isAdaptiveMonitoringVisible)
      {
         // The selector reads AdaptiveMonitoringFixedLimitAlarm only when invoked, so building it
         // before that property is assigned is harmless.
         this.CreateAdaptiveMonitoringSourceNodeSelector();
         this.StaticDataEntity = staticDataEntity;

         this.SelectedUnit = this.StaticDataEntity.AmplitudeFixedLimitsAlarm.FixedLimitsAlarmLimits.First().Limit.Unit;

         // Looks up the nearest device ancestor in the hardware view of the configuration tree.
         this.ParentDevice = this.StaticDataEntity.FindClosestParentOfType<IDevice>(ConfigurationView.Hardware);

         this.Enabled = !this.StaticDataEntity.AmplitudeFixedLimitsAlarm.IsDisabled;

         this.AdaptiveMonitoringFixedLimitAlarm = this.StaticDataEntity.AmplitudeFixedLimitsAlarm as IAdaptiveMonitoringFixedLimitAlarm;
         this.AdaptiveMonitoringTripMultiplierMatrixFixedLimitAlarm = this.StaticDataEntity.AmplitudeFixedLimitsAlarm as IAdaptiveMonitoringTripMultiplierMatrixFixedLimitAlarm;
         
         // Stays null for non-adaptive alarms, which skips the subscription block below.
         this.AdaptiveMonitoringLimits = this.AdaptiveMonitoringFixedLimitAlarm?.AdaptiveMonitoringLimits;
         this.AdaptiveMonitoringSource = this.AdaptiveMonitoringFixedLimitAlarm?.AdaptiveMonitoringInput?.DataEntity as IScalarDataEntity;
         
         // Copies the trip multiplier value and its disabled flag, or 0 and disabled for alarms
         // without a trip multiplier.
         this.SetTripMultiplierFixedLimitAlarm();

         this.OkCommand = new DelegateCommand(this.HandleOk, this.CanHandleOk);
         this.AddAdaptiveMonitoringLimitCommand = new DelegateCommand(this.HandleAddAdaptiveMonitoringLimit, this.CanHandleAddAdaptiveMonitoringLimit);
         this.RemoveAdaptiveMonitoringLimitCommand = new DelegateCommand(this.HandleRemoveAdaptiveMonitoringLimit, this.CanHandleRemoveAdaptiveMonitoringLimit);

         if (this.AdaptiveMonitoringLimits != null)
         {
            // WeakEventManager holds the handler weakly, so the limits do not keep this view model
            // alive; any edit to a limit re-runs validation.
            this.AdaptiveMonitoringLimits.ForEach(aml => WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.AddHandler(aml, nameof(aml.PropertyChanged), this.OnAdaptiveMonitoringLimitsPropertyChanged));
            this.AdaptiveMonitoringLimits.CollectionChanged += this.OnAdaptiveMonitoringLimitsCollectionChanged;
            // Only reached when the list is non-null, which means the adaptive alarm is non-null
            // and can be dereferenced here.
            this.UpdateAdaptiveMonitoringUnit();
         }

         // Created after the initial values are copied, so it only reports changes made after
         // construction.
         this._objectWatcher = new ObjectWatcher(this.StaticDataEntity.AmplitudeFixedLimitsAlarm);
         this._objectWatcher.ObjectChanged += this.OnObjectWatcherObjectChanged;

         this.AdaptiveMonitoringMultiplierDescriptor = this.GetImage();

         this._adaptiveMonitoringLimitService = PrismServiceProvider.Instance.GetService<IAdaptiveMonitoringLimitService>();

         this.IsMonitoringAlarmLevelsVisible = isMonitoringAlarmLevelsVisible;
         this.IsNonEditable = isNonEditable;
         this.IsLatchedColumnVisible = isLatchedColumnVisible;
         this.IsTimeDelayColumnVisible = isTimeDelayColumnVisible;
         this.IsHysteresisColumnVisible = isHysteresisColumnVisible;
         // Adaptive monitoring is shown only when the caller asks for it and the alarm actually
         // supports it.
         this.IsAdaptiveMonitoringVisible = isAdaptiveMonitoringVisible && this.AdaptiveMonitoringFixedLimitAlarm != null; 
      }

      /// <summary>
      /// Removes the watcher and collection subscriptions made in the constructor.
      /// </summary>
      public void Dispose()
      {
         this._objectWatcher.ObjectChanged -= this.OnObjectWatcherObjectChanged;
         this._objectWatcher.Dispose();
         if (this.AdaptiveMonitoringLimits != null)
         {
            this.AdaptiveMonitoringLimits.CollectionChanged -= this.OnAdaptiveMonitoringLimitsCollectionChanged;
         }
      }

      private void CreateAdaptiveMonitoringSourceNodeSelector()
      {
         this.AdaptiveMonitoringSourceNodeSelector = (node) =>
            {
               if (node is IScalarDataEntity staticDataEntity)
               {
                  return staticDataEntity.ScalarComponents.Any(c => this.AdaptiveMonitoringFixedLimitAlarm.IsAdaptiveMonitoringInputSupported(c));
               }

               return false;
            };
      }

      private void HandleOk()
      {
         this.DialogResult = true;
      }

      private bool CanHandleOk()
      {
         // Validates the alarm itself; the matrix alarm's matrix is validated separately below.
         var validationResults = ConfigurationValidator.Instance.Validate(this.StaticDataEntity.AmplitudeFixedLimitsAlarm).ToList();

         if (this.AdaptiveMonitoringTripMultiplierMatrixFixedLimitAlarm != null)
         {
            // Union merges the two result sets and drops results that compare equal.
            validationResults = validationResults.Union(ConfigurationValidator.Instance.Validate(this.AdaptiveMonitoringTripMultiplierMatrixFixedLimitAlarm.AdaptiveMonitoringTripMultiplierMatrix)).ToList();
         }

         // Only an ActivationError on an active node blocks OK; warnings, other levels and results
         // on inactive nodes pass, and an empty result list allows OK.
         return validationResults.All(r => !r.IsOnActiveNode || (r.IsOnActiveNode && r.Level != ValidationResultLevel.ActivationError));
      }

      private void UpdateAdaptiveMonitoringUnit()
      {
         // Becomes null when there is no input or the input has no physical quantity.
         // HandleAddAdaptiveMonitoringLimit then leaves new limits with the values the service
         // gave them.
         this.AdaptiveMonitoringUnit = this.AdaptiveMonitoringFixedLimitAlarm.AdaptiveMonitoringInput?.PhysicalQuantity?.DefaultUnit;
      }

      /// <summary>
      /// Moves every limit onto the current input's default unit, or NoUnit when there is none. A
      /// missing bound is created as 0 in that unit. For example, a limit with lower bound null and
      /// upper bound 5 in unit A gets an upper bound of 5 in unit B and a new lower bound of 0 in
      /// unit B. Existing numeric values are kept; only their unit changes.
      /// </summary>
      private void UpdateAdaptiveMonitoringLimitsUnit()
      {
         this.AdaptiveMonitoringFixedLimitAlarm.AdaptiveMonitoringLimits.ForEach(aml =>
            {
               if (aml.UpperLimit != null)
               {
                  aml.UpperLimit.Unit = this.AdaptiveMonitoringFixedLimitAlarm.AdaptiveMonitoringInput?.PhysicalQuantity?.DefaultUnit ?? SystemUnitsProvider.Units.NoUnit;
               }
               else
               {
                  aml.UpperLimit = new PhysicalValue(0.0f, this.AdaptiveMonitoringFixedLimitAlarm.AdaptiveMonitoringInput?.PhysicalQuantity?.DefaultUnit ?? SystemUnitsProvider.Units.NoUnit);
               }

               if (aml.LowerLimit != null)
               {
                  aml.LowerLimit.Unit = this.AdaptiveMonitoringFixedLimitAlarm.AdaptiveMonitoringInput?.PhysicalQuantity?.DefaultUnit ?? SystemUnitsProvider.Units.NoUnit;
               }
               else
               {
                  aml.LowerLimit = new PhysicalValue(0.0f, this.AdaptiveMonitoringFixedLimitAlarm.AdaptiveMonitoringInput?.PhysicalQuantity?.DefaultUnit ?? SystemUnitsProvider.Units.NoUnit);
               }
            });
      }

      /// <summary>
      /// Creates the limit through the service, then overrides both bounds with 0 in the adaptive
      /// unit when one is known. The weak handler is subscribed before the limit is added, so
      /// validation tracks the new limit from the start. Adding raises CollectionChanged, which
      /// refreshes both commands. The explicit notifications afterwards update the grid state and
      /// mode.
      /// </summary>
      private void HandleAddAdaptiveMonitoringLimit()
      {
         var limit = this._adaptiveMonitoringLimitService.CreateAdaptiveMonitoringLimit(this.StaticDataEntity);
         if (this.AdaptiveMonitoringUnit != null)
         {
            limit.LowerLimit = new PhysicalValue(0.0f, this.AdaptiveMonitoringUnit);
            limit.UpperLimit = new PhysicalValue(0.0f, this.AdaptiveMonitoringUnit);
         }
         WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.AddHandler(limit, nameof(limit.PropertyChanged), this.OnAdaptiveMonitoringLimitsPropertyChanged);
         this.AdaptiveMonitoringLimits.Add(limit);

         this.AddAdaptiveMonitoringLimitCommand.RaiseCanExecuteChanged();
         this.RaisePropertyChanged(nameof(this.IsAdaptiveMonitoringGridEnabled));
         this.RaisePropertyChanged(nameof(this.AdaptiveMonitoringMode));
      }

      /// <summary>
      /// Adding is allowed only while the list is below MaxNumberOfLimits and a source is chosen.
      /// For example, with a maximum of 4 and 4 limits present, the command is disabled.
      /// </summary>
      private bool CanHandleAddAdaptiveMonitoringLimit()
      {
         return this.AdaptiveMonitoringFixedLimitAlarm != null
                && this.AdaptiveMonitoringFixedLimitAlarm.AdaptiveMonitoringLimits.Count < this.AdaptiveMonitoringFixedLimitAlarm.MaxNumberOfLimits
                && this.AdaptiveMonitoringSource != null;
      }

      /// <summary>
      /// Removal needs at least one limit and a chosen source; the selection itself is checked
      /// inside the handler.
      /// </summary>
      private bool CanHandleRemoveAdaptiveMonitoringLimit()
      {
         return this.AdaptiveMonitoringFixedLimitAlarm != null
                && this.AdaptiveMonitoringFixedLimitAlarm.AdaptiveMonitoringLimits.Count > 0
                && this.AdaptiveMonitoringSource != null;
      }

      private void HandleRemoveAdaptiveMonitoringLimit()
      {
         // With nothing selected, only the grid state and mode notifications are raised.
         if (this.SelectedAdaptiveMonitoringLimit != null)
         {
            WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.RemoveHandler(this.SelectedAdaptiveMonitoringLimit, nameof(this.SelectedAdaptiveMonitoringLimit.PropertyChanged), this.OnAdaptiveMonitoringLimitsPropertyChanged);
            // Removes from the alarm's list, which the constructor bound to
            // AdaptiveMonitoringLimits; the handler is detached first so the removed limit no
            // longer triggers validation.
            this.AdaptiveMonitoringFixedLimitAlarm.AdaptiveMonitoringLimits.Remove(this.SelectedAdaptiveMonitoringLimit);
            this.AddAdaptiveMonitoringLimitCommand.RaiseCanExecuteChanged();
         }

         this.RaisePropertyChanged(nameof(this.IsAdaptiveMonitoringGridEnabled));
         this.RaisePropertyChanged(nameof(this.AdaptiveMonitoringMode));
      }

      private void DisableTripMultiplierBands(bool disabled)
      {
         if (StaticDataEntity.AmplitudeFixedLimitsAlarm is IAdaptiveMonitoringFixedLimitAlarm adaptiveMonitoringFixedLimitAlarm)
         {
            adaptiveMonitoringFixedLimitAlarm.AdaptiveMonitoringDisabled = disabled;
         }
      }

      private void DisableSingleTripMultiplier(bool disabled)
      {
         this.TripMultiplierDisabled = disabled;
      }

      private void DisableTripMultiplierMatrix(bool disabled)
      {
         if (StaticDataEntity.AmplitudeFixedLimitsAlarm is IAdaptiveMonitoringTripMultiplierMatrixFixedLimitAlarm adaptiveMonitoringFixedLimitAlarm)
         {
            adaptiveMonitoringFixedLimitAlarm.AdaptiveMonitoringTripMultiplierMatrix.TripMultiplierMatrixDisabled = disabled;
         }
      }

      /// <summary>
      /// Any property change on a single limit triggers a full ValidateProperties pass rather than
      /// checking only that limit.
      /// </summary>
      private void OnAdaptiveMonitoringLimitsPropertyChanged(object sender, PropertyChangedEventArgs e)
      {
         this.ValidateProperties();
      }

      /// <summary>
      /// Each flag defaults to disabled when the alarm lacks the matching interface, and the
      /// descriptor is matched on the inverted, enabled flags. For example, trip multiplier enabled
      /// with adaptive monitoring disabled calls IsApplicable(true, false).
      /// </summary>
      private AdaptiveMonitoringAlarmMultiplierDescriptor GetImage()
      {
         bool tripMultiplierDisabled = true;
         if (this.StaticDataEntity.AmplitudeFixedLimitsAlarm is ITripMultiplierFixedLimitAlarm tripMultiplierFixedLimitAlarm)
         {
            tripMultiplierDisabled = tripMultiplierFixedLimitAlarm.TripMultiplierDisabled;
         }

         bool adaptiveMonitoringDisabled = true;
         if (this.StaticDataEntity.AmplitudeFixedLimitsAlarm is IAdaptiveMonitoringFixedLimitAlarm adaptiveMonitoringFixedLimitAlarm)
         {
            adaptiveMonitoringDisabled = adaptiveMonitoringFixedLimitAlarm.AdaptiveMonitoringDisabled;
         }

         return _adaptiveMonitoringAlarmImages.FirstOrDefault(amai => amai.IsApplicable(!tripMultiplierDisabled, !adaptiveMonitoringDisabled));
      }

      private void OnObjectWatcherObjectChanged(ObjectWatcher objectWatcher, ObjectChangedEventArgs args)
      {
         // Only property changes are routed by name; other change kinds go straight to the OK
         // command refresh.
         if (args.ChangedEventArgs is PropertyChangedEventArgs propertyChangedEventArgs)
         {
            switch (propertyChangedEventArgs.PropertyName)
            {
               case nameof(ITripMultiplierFixedLimitAlarm.TripMultiplier):
                  this.SetTripMultiplierFixedLimitAlarm();
                  break;
               case nameof(IAdaptiveMonitoringFixedLimitAlarm.AdaptiveMonitoringDisabled):
               case nameof(ITripMultiplierFixedLimitAlarm.TripMultiplierDisabled):
                  this.AdaptiveMonitoringMultiplierDescriptor = this.GetImage();
                  break;
               // This case dereferences AdaptiveMonitoringFixedLimitAlarm directly. It refreshes
               // the source, then the adaptive unit, then the units on every existing limit.
               case nameof(this.AdaptiveMonitoringFixedLimitAlarm.AdaptiveMonitoringInput):
                  this.AdaptiveMonitoringSource = this.AdaptiveMonitoringFixedLimitAlarm.AdaptiveMonitoringInput?.DataEntity;
                  this.UpdateAdaptiveMonitoringUnit();
                  this.UpdateAdaptiveMonitoringLimitsUnit();
                  break;
               case nameof(IFixedLimitsAlarm.IsDisabled):
                  this.Enabled = !this.StaticDataEntity.AmplitudeFixedLimitsAlarm.IsDisabled;
                  break;
            }
         }

         // Runs after every watcher event, so any change to the alarm re-runs the validation
         // behind CanHandleOk.
         this.OkCommand.RaiseCanExecuteChanged();
      }

      /// <summary>
      /// Mirrors the alarm's trip multiplier into this view model. Alarms without one show 0 and
      /// disabled.
      /// </summary>
      private void SetTripMultiplierFixedLimitAlarm()
      {
         if (this.StaticDataEntity.AmplitudeFixedLimitsAlarm is ITripMultiplierFixedLimitAlarm tripMultiplierFixedLimitAlarm)
         {
            this.TripMultiplier = tripMultiplierFixedLimitAlarm.TripMultiplier;
            this.TripMultiplierDisabled = tripMultiplierFixedLimitAlarm.TripMultiplierDisabled;
         }
         else
         {
            this.TripMultiplier = 0;
            this.TripMultiplierDisabled = true;
         }
      }

      /// <summary>
      /// Any add or remove changes the list count, which both commands' CanExecute checks depend
      /// on.
      /// </summary>
      private void OnAdaptiveMonitoringLimitsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
      {
         this.AddAdaptiveMonitoringLimitCommand.RaiseCanExecuteChanged();
         this.RemoveAdaptiveMonitoringLimitCommand.RaiseCanExecuteChanged();
      }
   }
}

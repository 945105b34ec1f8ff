/*
 * Wraps one fixed-limit alarm entry for editing. It copies the entry's time delay, limit, enabled
 * flag and hysteresis into bindable properties and writes any edit back to the entry. Setting
 * FixedLimitsAlarmLimit also subscribes weakly to the entry's PropertyChanged, so later hysteresis
 * and time-delay changes on the entry flow back into this view model. Setting
 * FixedLimitsAlarmLimits hooks the list's CollectionChanged. Both setters then look up the nearest
 * enabled, non-normal limits before and after this entry, which feed the Limit comparison and the
 * hysteresis upper bound. FixedLimitsAlarmLimit must be set before Limit, Hysteresis, TimeDelay or
 * IsEnabled are assigned, because their handlers write straight into it.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Validation;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Alarms
{
    public class FixedLimitsAlarmLimitViewModel : LantariaViewModel
    {
        public IFixedLimitsAlarmLimit FixedLimitsAlarmLimit
        {
            get { return GetValue<IFixedLimitsAlarmLimit>("FixedLimitsAlarmLimit"); }
            set { SetValue(value, "FixedLimitsAlarmLimit"); }
        }

        public Collections.PropertyChangedAwareObservableCollection<IFixedLimitsAlarmLimit>
            FixedLimitsAlarmLimits
        {
            get
            {
                return
                    GetValue<Collections.PropertyChangedAwareObservableCollection<IFixedLimitsAlarmLimit>>(
                        "FixedLimitsAlarmLimits");
            }
            set { SetValue(value, "FixedLimitsAlarmLimits"); }
        }

        public TimeSpan TimeDelay
        {
            get { return GetValue<TimeSpan>("TimeDelay"); }
            set { SetValue(value, "TimeDelay"); }
        }

        /// <summary>
        /// Limit must stay above the next enabled limit, which comes lower in the list; the check
        /// only applies while NextEnabledLimitDefined is true, i.e. a next enabled limit exists.
        /// </summary>
        [ComparePhysicalValueValidation("NextEnabledLimitValue", ValueComparisonType.Greater,
            isApplicableProperty: "NextEnabledLimitDefined")]
        public PhysicalValue Limit
        {
            get { return GetValue<PhysicalValue>("Limit"); }
            set { SetValue(value, "Limit"); }
        }

        [PhysicalValueIsInRangeValidation("HysteresisMaxValue", "HysteresisMinValue", false, true,
            isApplicableProperty: "IsEnabled")]
        public PhysicalValue Hysteresis
        {
            get { return GetValue<PhysicalValue>("Hysteresis"); }
            set { SetValue(value, "Hysteresis"); }
        }

        /// <summary>
        /// Lower bound used by the Hysteresis range check: zero in the hysteresis's own unit, or
        /// null while no hysteresis is set.
        /// </summary>
        public PhysicalValue HysteresisMinValue
        {
            get { return Hysteresis == null ? null : new PhysicalValue(0, Hysteresis.Unit, true); }
        }

        /// <summary>
        /// Upper bound for hysteresis: the gap to the neighbouring enabled limit on the side the
        /// hysteresis reaches toward.
        /// </summary>
        public PhysicalValue HysteresisMaxValue
        {
            get
            {
                if (Hysteresis == null)
                {
                    return null;
                }
                // For a plus alarm with Limit 80 and next enabled limit 60, the bound is 80 - 60 =
                // 20. Without a next limit, float.MaxValue in the hysteresis unit leaves it
                // practically open.
                if (IsPositiveAlarm)
                {
                    if (NextEnabledLimitValue == null)
                    {
                        return new PhysicalValue(float.MaxValue, Hysteresis.Unit, true);
                    }
                    return Limit - NextEnabledLimitValue;
                }

                // For a minus alarm the neighbour is the previous one: previous limit 40 and Limit
                // 20 give 40 - 20 = 20.
                if (PreviousEnabledLimitValue == null)
                {
                    return new PhysicalValue(float.MaxValue, Hysteresis.Unit, true);
                }
                return PreviousEnabledLimitValue - Limit;
            }
        }

        /// <summary>
        /// True only for the four plus-limit types. Any other type yields false, and so does a null
        /// FixedLimitsAlarmLimit, since the null-conditional gives null and no case matches.
        /// </summary>
        [DependsOnProperty("FixedLimitsAlarmLimit")]
        public bool IsPositiveAlarm
        {
            get
            {
                switch (FixedLimitsAlarmLimit?.EntityLimitType)
                {
                    case AlarmBooleanEntityLimit.AlertPlusLimit:
                    case AlarmBooleanEntityLimit.DangerPlusLimit:
                    case AlarmBooleanEntityLimit.OutOfRangePlusLimit:
                    case AlarmBooleanEntityLimit.InformationPlusLimit:
                        return true;
                }

                return false;
            }
        }

        public PhysicalValue PreviousEnabledLimitValue
        {
            get { return GetValue<PhysicalValue>("PreviousEnabledLimitValue"); }
            set { SetValue(value, "PreviousEnabledLimitValue"); }
        }

        public PhysicalValue NextEnabledLimitValue
        {
            get { return GetValue<PhysicalValue>("NextEnabledLimitValue"); }
            set { SetValue(value, "NextEnabledLimitValue"); }
        }

        /// <summary>
        /// Read by the Limit validation to skip its comparison when nothing enabled follows this
        /// entry.
        /// </summary>
        public Boolean NextEnabledLimitDefined
        {
            get { return NextEnabledLimitValue != null; }
        }

        public Boolean IsEnabled
        {
            get { return GetValue<bool>("IsEnabled"); }
            set { SetValue(value, "IsEnabled"); }
        }

        public TimeSpan MaxDelay
        {
            get { return GetValue<TimeSpan>("MaxDelay"); }
            set { SetValue(value, "MaxDelay"); }
        }

        public Boolean IsLatchedColumnVisible
        {
            get { return GetValue<bool>("IsLatchedColumnVisible"); }
            set { SetValue(value, "IsLatchedColumnVisible"); }
        }

        public Boolean IsTimeDelayColumnVisible
        {
            get { return GetValue<bool>("IsTimeDelayColumnVisible"); }
            set { SetValue(value, "IsTimeDelayColumnVisible"); }
        }

        public Boolean IsHysteresisDelayColumnVisible
        {
            get { return GetValue<bool>("IsHysteresisDelayColumnVisible"); }
            set { SetValue(value, "IsHysteresisDelayColumnVisible"); }
        }

        /// <summary>
        /// Runs after each stored value changes and keeps the wrapped entry, the event
        /// subscriptions and the neighbouring limits in step with the new value.
        /// </summary>
        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
            switch (propertyName)
            {
                case nameof(FixedLimitsAlarmLimit):
                {
                    var oldObservableAlarmLimit = previousValue as IFixedLimitsAlarmLimit;
                    if (oldObservableAlarmLimit != null)
                    {
                        // Detaches from the old entry so its later changes no longer overwrite
                        // this view model.
                        WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.RemoveHandler(
                            oldObservableAlarmLimit, "PropertyChanged",
                            OnFixedLimitsAlarmLimitPropertyChanged);
                    }

                    var newObservableAlarmLimit = newValue as IFixedLimitsAlarmLimit;

                    if (newObservableAlarmLimit != null)
                    {
                        // Each assignment goes through its setter and re-enters this method, which
                        // writes the value back into the new entry. IsEnabled is the inverse of
                        // the entry's IsDisabled.
                        TimeDelay = newObservableAlarmLimit.TimeDelay;
                        MaxDelay = newObservableAlarmLimit.TimeDelayMaxValue;
                        Limit = newObservableAlarmLimit.Limit;
                        IsEnabled = !newObservableAlarmLimit.IsDisabled;
                        Hysteresis = newObservableAlarmLimit.Hysteresis;
                        // The weak subscription keeps the entry from holding a strong reference to
                        // this view model.
                        WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.AddHandler(
                                newObservableAlarmLimit, "PropertyChanged",
                                OnFixedLimitsAlarmLimitPropertyChanged);
                    }

                    // Neighbours need the list; if it is not set yet, the FixedLimitsAlarmLimits
                    // case computes them once it arrives.
                    if (FixedLimitsAlarmLimits != null)
                    {
                        SetSurroundingEnabledLimits();
                    }
                    break;
                }

                case nameof(Limit):
                    FixedLimitsAlarmLimit.Limit = Limit;
                    // Moves the subscription to the new PhysicalValue, so in-place edits to it
                    // also refresh the next enabled limit.
                    UnsubscribeFromPropertyChangedEvent(previousValue as PhysicalValue);
                    SubscribeToPropertyChangedEvent(newValue as PhysicalValue);
                    break;

                case nameof(Hysteresis):
                    FixedLimitsAlarmLimit.Hysteresis = Hysteresis;
                    UnsubscribeFromPropertyChangedEvent(previousValue as PhysicalValue);
                    SubscribeToPropertyChangedEvent(newValue as PhysicalValue);
                    break;

                // TimeDelay is the only mirrored value here without a PhysicalValue subscription,
                // being a TimeSpan.
                case nameof(TimeDelay):
                    FixedLimitsAlarmLimit.TimeDelay = TimeDelay;
                    break;

                case nameof(FixedLimitsAlarmLimits):
                {
                    var oldObservableCollection = previousValue as
                        Collections.PropertyChangedAwareObservableCollection<IFixedLimitsAlarmLimit>;
                    if (oldObservableCollection != null)
                    {
                        // Unhooks the old list so its changes no longer recompute this entry's
                        // neighbours.
                        oldObservableCollection.CollectionChanged -= FixedLimitsAlarmLimitsChanged;
                    }

                    var newObservableCollection = newValue as
                        Collections.PropertyChangedAwareObservableCollection<IFixedLimitsAlarmLimit>;

                    if (newObservableCollection != null)
                    {
                        newObservableCollection.CollectionChanged += FixedLimitsAlarmLimitsChanged;

                        // A new list can put this entry next to different limits, so the
                        // neighbours are looked up again right away.
                        SetSurroundingEnabledLimits();
                    }

                    break;
                }

                // Stored inverted: the entry keeps IsDisabled while the view binds to IsEnabled.
                case nameof(IsEnabled):
                    FixedLimitsAlarmLimit.IsDisabled = !IsEnabled;
                    break;
            }
        }

        /// <summary>
        /// Previous first, then next; each scan sets its value or clears it to null.
        /// </summary>
        private void SetSurroundingEnabledLimits()
        {
            SetPreviousEnabledLimit();
            SetNextEnabledLimit();
        }

        /// <summary>
        /// Scans forward from the entry after this one and takes the first limit that is enabled
        /// and not NormalLimit. For [A, this, B disabled, C enabled] it picks C's limit. When this
        /// entry is disabled, or nothing qualifies, the value is cleared to null.
        /// </summary>
        private void SetNextEnabledLimit()
        {
            if (IsEnabled)
            {
                for (int i = FixedLimitsAlarmLimits.IndexOf(FixedLimitsAlarmLimit) + 1;
                    i < FixedLimitsAlarmLimits.Count;
                    i++)
                {
                    var alarmLimit = FixedLimitsAlarmLimits[i];
                    if (!alarmLimit.IsDisabled &&
                        alarmLimit.EntityLimitType != AlarmBooleanEntityLimit.NormalLimit)
                    {
                        NextEnabledLimitValue = alarmLimit.Limit;
                        return;
                    }
                }
            }

            NextEnabledLimitValue = null;
        }

        /// <summary>
        /// Mirror of SetNextEnabledLimit, scanning backward toward index 0 with the same skip rules
        /// for disabled and NormalLimit entries.
        /// </summary>
        private void SetPreviousEnabledLimit()
        {
            if (IsEnabled)
            {
                for (int i = FixedLimitsAlarmLimits.IndexOf(FixedLimitsAlarmLimit) - 1; i >= 0; i--)
                {
                    var alarmLimit = FixedLimitsAlarmLimits[i];
                    if (!alarmLimit.IsDisabled &&
                        alarmLimit.EntityLimitType != AlarmBooleanEntityLimit.NormalLimit)
                    {
                        PreviousEnabledLimitValue = alarmLimit.Limit;
                        return;
                    }
                }
            }

            PreviousEnabledLimitValue = null;
        }

        /// <summary>
        /// Adds, removes or moves in the list can change which limits surround this entry, so both
        /// neighbours are recomputed. A change notice for IsEnabled is then raised.
        /// </summary>
        private void FixedLimitsAlarmLimitsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (FixedLimitsAlarmLimits != null)
            {
                SetSurroundingEnabledLimits();
            }

            RaisePropertyChanged(nameof(IsEnabled));
        }

        /// <summary>
        /// Only Hysteresis and TimeDelay are pulled back from the entry. Changes to its Limit or
        /// IsDisabled made elsewhere are not mirrored here.
        /// </summary>
        private void OnFixedLimitsAlarmLimitPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(IFixedLimitsAlarmLimit.Hysteresis):
                    Hysteresis = FixedLimitsAlarmLimit.Hysteresis;
                    break;
                case nameof(IFixedLimitsAlarmLimit.TimeDelay):
                    TimeDelay = FixedLimitsAlarmLimit.TimeDelay;
                    break;
            }
        }

        /// <summary>
        /// Fires when the current Limit or Hysteresis object changes in place, and refreshes only
        /// the next enabled limit.
        /// </summary>
        private void OnPhysicalValuePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            SetNextEnabledLimit();
        }

        /// <summary>
        /// Null values are ignored, so clearing Limit or Hysteresis adds no handler.
        /// </summary>
        private void SubscribeToPropertyChangedEvent(PhysicalValue physicalValue)
        {
            if (physicalValue != null)
            {
                physicalValue.PropertyChanged += OnPhysicalValuePropertyChanged;
            }
        }

        /// <summary>
        /// Null is ignored, matching SubscribeToPropertyChangedEvent, so a first assignment with no
        /// previous value is harmless.
        /// </summary>
        private void UnsubscribeFromPropertyChangedEvent(PhysicalValue physicalValue)
        {
            if (physicalValue != null)
            {
                physicalValue.PropertyChanged -= OnPhysicalValuePropertyChanged;
            }
        }
    }
}

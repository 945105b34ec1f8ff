/*
 * A WPF user control that exposes an alarm limit, a collection of limits and three
 * column-visibility flags as bindable dependency properties, and pushes every change into a
 * FixedLimitsAlarmLimitViewModel. The view model is not held in a field; each static change
 * callback reaches it by casting the DataContext of the RootContainer element from the XAML. That
 * DataContext must already be a FixedLimitsAlarmLimitViewModel when any property first changes,
 * otherwise the cast or the property assignment throws. Values are passed one way only, from the
 * control to the view model.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Alarms;

public partial class FixedLimitsAlarmLimitView : UserControl
{
    #region DependencyProperties

    /// <summary>
    /// Defaults to null, so the callback runs only once a non-null limit is set, or on a later
    /// change.
    /// </summary>
    public static readonly DependencyProperty FixedLimitsAlarmLimitProperty = DependencyProperty.Register(nameof(FixedLimitsAlarmLimit),
                                                                                                        typeof(IFixedLimitsAlarmLimit),
                                                                                                        typeof(FixedLimitsAlarmLimitView),
                                                                                                        new PropertyMetadata(null, OnFixedLimitsAlarmLimitChanged));

    /// <summary>
    /// The three visibility flags default to false; WPF skips the change callback when a flag is
    /// set to the value it already holds, so the view model is not told about a false it never saw
    /// change.
    /// </summary>
    public static readonly DependencyProperty IsLatchedColumnVisibleProperty = DependencyProperty.Register(nameof(IsLatchedColumnVisible),
                                                                                                           typeof(bool),
                                                                                                           typeof(FixedLimitsAlarmLimitView),
                                                                                                           new PropertyMetadata(false, OnIsLatchedColumnVisibleChanged));

    public static readonly DependencyProperty IsTimeDelayColumnVisibleProperty = DependencyProperty.Register(nameof(IsTimeDelayColumnVisible),
        typeof(bool),
        typeof(FixedLimitsAlarmLimitView),
        new PropertyMetadata(false, OnIsTimeDelayColumnVisibleChanged));

    public static readonly DependencyProperty IsHysteresisColumnVisibleProperty = DependencyProperty.Register(nameof(IsHysteresisColumnVisible),
        typeof(bool),
        typeof(FixedLimitsAlarmLimitView),
        new PropertyMetadata(false, OnIsHysteresisColumnVisibleChanged));

    /// <summary>
    /// Registered with its own callback, which replaces the view model's whole collection rather
    /// than editing it item by item.
    /// </summary>
    public static readonly DependencyProperty FixedLimitsAlarmLimitsProperty = DependencyProperty.Register(nameof(FixedLimitsAlarmLimits),
        typeof(IEnumerable<IFixedLimitsAlarmLimit>),
        typeof(FixedLimitsAlarmLimitView),
        new PropertyMetadata(null, OnFixedLimitsAlarmLimitsChanged));

    #endregion

    #region Constructors

    public FixedLimitsAlarmLimitView()
    {
        // Builds the element tree, including RootContainer, which every change callback below
        // relies on.
        InitializeComponent();
    }

    #endregion

    #region Properties

    /// <summary>
    /// Bindable entry point; setting it goes through the dependency property system, which triggers
    /// OnFixedLimitsAlarmLimitChanged.
    /// </summary>
    public IFixedLimitsAlarmLimit FixedLimitsAlarmLimit
    {
        get => (IFixedLimitsAlarmLimit)GetValue(FixedLimitsAlarmLimitProperty);
        set => SetValue(FixedLimitsAlarmLimitProperty, value);
    }

    public bool IsLatchedColumnVisible
    {
        get => (bool)GetValue(IsLatchedColumnVisibleProperty);
        set => SetValue(IsLatchedColumnVisibleProperty, value);
    }

    public bool IsTimeDelayColumnVisible
    {
        get => (bool)GetValue(IsTimeDelayColumnVisibleProperty);
        set => SetValue(IsTimeDelayColumnVisibleProperty, value);
    }

    public bool IsHysteresisColumnVisible
    {
        get => (bool)GetValue(IsHysteresisColumnVisibleProperty);
        set => SetValue(IsHysteresisColumnVisibleProperty, value);
    }

    public IEnumerable<IFixedLimitsAlarmLimit> FixedLimitsAlarmLimits
    {
        get => (IEnumerable<IFixedLimitsAlarmLimit>)GetValue(FixedLimitsAlarmLimitsProperty);
        set => SetValue(FixedLimitsAlarmLimitsProperty, value);
    }

    #endregion

    #region Private methods

    private static void OnFixedLimitsAlarmLimitsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        // The callback is static, so the view instance comes from d and its view model from
        // RootContainer's DataContext.
        FixedLimitsAlarmLimitViewModel dataContext = (FixedLimitsAlarmLimitViewModel)((FixedLimitsAlarmLimitView)d).RootContainer.DataContext;

        // Wraps the new sequence in a new PropertyChangedAwareObservableCollection, so the view
        // model holds that collection object rather than the bound sequence; the nullable cast
        // lets a cleared binding pass null through to the constructor.
        dataContext.FixedLimitsAlarmLimits = new PropertyChangedAwareObservableCollection<IFixedLimitsAlarmLimit>((IEnumerable<IFixedLimitsAlarmLimit>?)e.NewValue);
    }

    private static void OnFixedLimitsAlarmLimitChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        FixedLimitsAlarmLimitViewModel dataContext = (FixedLimitsAlarmLimitViewModel)((FixedLimitsAlarmLimitView)d).RootContainer.DataContext;

        // Forwards the limit as is, including null when the binding is cleared.
        dataContext.FixedLimitsAlarmLimit = (IFixedLimitsAlarmLimit)e.NewValue;
    }

    private static void OnIsLatchedColumnVisibleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        FixedLimitsAlarmLimitViewModel dataContext = (FixedLimitsAlarmLimitViewModel)((FixedLimitsAlarmLimitView)d).RootContainer.DataContext;

        // e.NewValue is always a bool here because the property is registered with type bool.
        dataContext.IsLatchedColumnVisible = (bool)e.NewValue;
    }

    private static void OnIsTimeDelayColumnVisibleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        FixedLimitsAlarmLimitViewModel dataContext = (FixedLimitsAlarmLimitViewModel)((FixedLimitsAlarmLimitView)d).RootContainer.DataContext;

        dataContext.IsTimeDelayColumnVisible = (bool)e.NewValue;
    }

    private static void OnIsHysteresisColumnVisibleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        FixedLimitsAlarmLimitViewModel dataContext = (FixedLimitsAlarmLimitViewModel)((FixedLimitsAlarmLimitView)d).RootContainer.DataContext;

        // Maps IsHysteresisColumnVisible onto the view model's IsHysteresisDelayColumnVisible
        // property.
        dataContext.IsHysteresisDelayColumnVisible = (bool)e.NewValue;
    }

    #endregion
}

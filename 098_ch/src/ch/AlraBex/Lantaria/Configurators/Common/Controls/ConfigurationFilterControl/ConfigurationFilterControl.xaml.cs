/*
 * Hosts a formula editor for a configuration filter and passes the control's bound inputs to its
 * view model. Each of the three dependency properties has a change callback that casts
 * RootContainer.DataContext to ConfigurationFilterControlViewModel and copies the new value into
 * the matching view-model property, so that view model must be in place before any of them
 * changes. On every text change the editor resets all text to the theme foreground color, then
 * recolors each NUMBER match with the color the view model gives for that filter rule number.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationFilter;
using ch.AlraBex.Lantaria.Wpf;
using ch.AlraBex.Lantaria.Wpf.Extensions;
using ch.AlraBex.Lantaria.Wpf.Resources;
using DevExpress.Xpf.RichEdit;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using Prism.Commands;
using ColorExtension = ch.AlraBex.Lantaria.Common.Windows.Extension.ColorExtension;
using Color = System.Drawing.Color;
using Group = DevExpress.XtraRichEdit.API.Native.Group;
namespace ch.AlraBex.Lantaria.Configurators.Common.Controls.ConfigurationFilterControl;

/// <summary>
///     Interaction logic for ConfigurationFilterControl.xaml
/// </summary>
public partial class ConfigurationFilterControl : UserControl
{
    #region Public Dependency properties

    /// <summary>
    /// Defaults to null, and the callback runs only when the value actually changes, so setting
    /// null on a fresh control does not reach the view model.
    /// </summary>
    public static readonly DependencyProperty ConfigurationFilterProperty =
        DependencyProperty.Register(nameof(ConfigurationFilter), typeof(ConfigurationFilter),
            typeof(ConfigurationFilterControl),
            new PropertyMetadata(null, MeasurementsFilterConfigurationChanged));

    public ConfigurationFilter ConfigurationFilter
    {
        get => (ConfigurationFilter)GetValue(ConfigurationFilterProperty);
        set => SetValue(ConfigurationFilterProperty, value);
    }

    /// <summary>
    /// Reads the view model from RootContainer, not from the control itself. A null DataContext or
    /// one of another type makes this callback throw.
    /// </summary>
    private static void MeasurementsFilterConfigurationChanged(DependencyObject dependencyObject,
        DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
    {
        ConfigurationFilterControlViewModel configurationFilterViewModel =
            (ConfigurationFilterControlViewModel)((ConfigurationFilterControl)dependencyObject).RootContainer.DataContext;
        configurationFilterViewModel.ConfigurationFilter = (ConfigurationFilter)dependencyPropertyChangedEventArgs.NewValue;
    }

    /// <summary>
    /// This metadata sets only the callback, so the default value is also null.
    /// </summary>
    public static readonly DependencyProperty FilterRuleTypesProperty =
        DependencyProperty.Register(nameof(FilterRuleTypes), typeof(IEnumerable<FilterRuleType>),
            typeof(ConfigurationFilterControl),
            new PropertyMetadata(FilterRuleTypesPropertyChanged));

    public IEnumerable<FilterRuleType> FilterRuleTypes
    {
        get => (IEnumerable<FilterRuleType>)GetValue(FilterRuleTypesProperty);
        set => SetValue(FilterRuleTypesProperty, value);
    }

    private static void FilterRuleTypesPropertyChanged(DependencyObject dependencyObject,
        DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
    {
        ConfigurationFilterControlViewModel configurationFilterViewModel =
            (ConfigurationFilterControlViewModel)((ConfigurationFilterControl)dependencyObject).RootContainer.DataContext;
        configurationFilterViewModel.FilterRuleTypes = (IEnumerable<FilterRuleType>)dependencyPropertyChangedEventArgs.NewValue;
    }

    public static readonly DependencyProperty CreateFilterRuleCommandProperty =
        DependencyProperty.Register(nameof(CreateFilterRuleCommand), typeof(DelegateCommand),
            typeof(ConfigurationFilterControl),
            new PropertyMetadata(null, OnCreateFilterRuleCommandCommandChanged));

    public DelegateCommand CreateFilterRuleCommand
    {
        get => (DelegateCommand)GetValue(CreateFilterRuleCommandProperty);
        set => SetValue(CreateFilterRuleCommandProperty, value);
    }

    private static void OnCreateFilterRuleCommandCommandChanged(DependencyObject dependencyObject,
        DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
    {
        ConfigurationFilterControlViewModel configurationFilterViewModel =
            (ConfigurationFilterControlViewModel)((ConfigurationFilterControl)dependencyObject).RootContainer.DataContext;
        configurationFilterViewModel.CreateFilterRuleCommand =
            (DelegateCommand)dependencyPropertyChangedEventArgs.NewValue;
    }

    #endregion

    /// <summary>
    /// System.Drawing copy of the theme's primary foreground, because the rich edit ForeColor takes
    /// a System.Drawing color, not a WPF one.
    /// </summary>
    private readonly Color _foregroundColor;

    public ConfigurationFilterControl()
    {
        InitializeComponent();
        _foregroundColor = Color.FromArgb(ObvidorColors.Instance.PRIMARY_FOREGROUND_COLOR.Color.A,
            ObvidorColors.Instance.PRIMARY_FOREGROUND_COLOR.Color.R,
            ObvidorColors.Instance.PRIMARY_FOREGROUND_COLOR.Color.G,
            ObvidorColors.Instance.PRIMARY_FOREGROUND_COLOR.Color.B);
    }

    /// <summary>
    /// Recolors the whole document on each text change. For example, a group reading 3 takes the
    /// view model's color for rule 3, and a group that does not parse as an int is left in the
    /// reset color.
    /// </summary>
    private void OnFormulaEditorTextChanged(object sender, EventArgs e)
    {
        Dispatcher.InvokeIfRequired(() =>
        {
            // The handler detaches itself so that any TextChanged raised by its own formatting
            // edits cannot re-enter it. Deferred binding notifications are also off for the
            // duration.
            FormulaEditor.TextChanged -= OnFormulaEditorTextChanged;
            FormulaEditor.UseDeferredDataBindingNotifications = false;
            FormulaEditor.BeginUpdate();

            try
            {
                IRegexSearchResult searchResult =
                    FormulaEditor.Document.StartSearch(new Regex(RegularExpressions.NUMBER));
                // Resetting the full range first clears colors left by earlier numbers, for
                // example after a digit is deleted.
                CharacterProperties formatting =
                    FormulaEditor.Document.BeginUpdateCharacters(0, FormulaEditor.Document.Length);
                formatting.ForeColor = _foregroundColor;
                FormulaEditor.Document.EndUpdateCharacters(formatting);

                while (searchResult.FindNext())
                {
                    foreach (Group group in searchResult.Match.Groups)
                    {
                        CharacterProperties rangeFormatting =
                            FormulaEditor.Document.BeginUpdateCharacters(group.Position, group.Length);

                        if (int.TryParse(group.Value, out int filterRuleNumber))
                        {
                            rangeFormatting.ForeColor = GetFilterRuleColor(filterRuleNumber);

                            FormulaEditor.Document.EndUpdateCharacters(rangeFormatting);
                        }
                    }
                }
            }
            finally
            {
                // Runs even when formatting throws, so the editor is not left in update mode or
                // unsubscribed.
                FormulaEditor.EndUpdate();
                FormulaEditor.TextChanged += OnFormulaEditorTextChanged;
                FormulaEditor.UseDeferredDataBindingNotifications = true;
            }
        });
    }

    /// <summary>
    /// Paints the simple view with the control background when views exist, and disables paragraph
    /// capability so the formula stays a single paragraph.
    /// </summary>
    private void OnFormulaEditorLoaded(object sender, RoutedEventArgs e)
    {
        if (FormulaEditor.Views != null)
        {
            FormulaEditor.Views.SimpleView.BackColor =
                global::ch.AlraBex.Lantaria.Common.Windows.Extension.ColorExtension.ToDrawingColor(ObvidorColors.Instance.CONTROL_BACKGROUND.Color);
        }

        FormulaEditor.DocumentCapabilitiesOptions.Paragraphs = DocumentCapability.Disabled;
    }

    /// <summary>
    /// Colors come from the view model, so they match whatever it assigns to each filter rule
    /// number.
    /// </summary>
    private Color GetFilterRuleColor(int filterRuleNumber)
    {
        return ((ConfigurationFilterControlViewModel)RootContainer.DataContext).GetFilterRuleColor(filterRuleNumber);
    }
}

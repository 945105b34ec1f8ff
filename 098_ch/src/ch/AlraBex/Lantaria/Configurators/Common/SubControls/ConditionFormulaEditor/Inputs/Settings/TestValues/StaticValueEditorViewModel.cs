/*
 * Shows a static test value of a measurement input as one line of text and parses edited text back
 * into the model. The units come from Model.Parent, which supplies the measurement unit and
 * qualifier, and from Model.Parent.Parent.Parent, which supplies the phase and frequency units.
 * BuildMask turns the same text layout into a regex that the Value setter uses to accept input.
 * When Model is replaced, subscriptions move to the new parents, and unit changes raise Mask and
 * Value again.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.TestValues;
using ch.AlraBex.Lantaria.Common.Configuration.ConditionFormula.Settings.TestValues.StaticData;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Common.SubControls.ConditionFormulaEditor.Inputs.Settings.TestValues;

/// <summary>
/// Provides the ViewModel for the static value editor.
/// </summary>
public class StaticValueEditorViewModel : LantariaViewModelWithDependencies<StaticDataTestValue>
{
    #region Constants

    /// <summary>
    /// The regex for the scalar value.
    /// </summary>
    private const string SCALAR_REGEX = @"([0-9]+(\.[0-9]+)?) {0} {1}";

    /// <summary>
    /// The regex for the vector value.
    /// </summary>
    private const string VECTOR_REGEX = @"([0-9]+(\.[0-9]+)?) {0} {1} \| ([0-9]+(\.[0-9]+)?) {2}";

    /// <summary>
    /// The regex for the phasor value.
    /// </summary>
    private const string PHASOR_REGEX =
        @"([0-9]+(\.[0-9]+)?) {0} {1} \| ([0-9]+(\.[0-9]+)?) {2} \| ([0-9]+(\.[0-9]+)?) {3}";

    #endregion

    #region Properties

    public override StaticDataTestValue Model
    {
        get => GetValue<StaticDataTestValue>();
        set => SetValue<StaticDataTestValue>(value);
    }

    /// <summary>
    /// This is null when there is no model or when its parent is another kind of settings.
    /// BuildMask and GetValueFromModel then return null.
    /// </summary>
    private MeasurementValueFormulaInputSettings MeasurementValueSettings => Model?.Parent as MeasurementValueFormulaInputSettings;

    /// <summary>
    /// Gets the mask for current input.
    /// </summary>
    [DependsOnProperty(nameof(Model))]
    [DependsOnModelProperty(nameof(StaticDataTestValue.Value))]
    public string Mask => BuildMask();

    /// <summary>
    /// Gets or sets the value.
    /// </summary>
    [DependsOnProperty(nameof(Model))]
    [DependsOnModelProperty(nameof(StaticDataTestValue.Value))]
    public string Value
    {
        get => GetValueFromModel();
        set => SetValueToModel(value);
    }

    #endregion

    #region Methods

    /// <summary>
    /// Base handling runs first. The parent subscriptions are rerouted only when the reported
    /// property is Model.
    /// </summary>
    protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
    {
        base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
        if (propertyName == nameof(Model))
        {
            HandleModelSet(previousValue as StaticDataTestValue, newValue as StaticDataTestValue);
        }
    }

    /// <summary>
    /// Handlers are detached from the old model's parents before being attached to the new ones.
    /// This keeps the old model's unit changes from refreshing this view model and stops handlers
    /// from piling up across swaps.
    /// </summary>
    private void HandleModelSet(StaticDataTestValue previousValue, StaticDataTestValue newValue)
    {
        if (previousValue != null)
        {
            previousValue.Parent.PropertyChanged -= OnMeasurementValueFormulaInputSettingsPropertyChanged;
            if (previousValue.Parent?.Parent?.Parent != null)
            {
                WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.RemoveHandler(
                    previousValue.Parent?.Parent?.Parent, "SourcesMode",
                    OnConditionFormulaPropertyChanged);
            }
        }

        if (newValue != null)
        {
            newValue.Parent.PropertyChanged += OnMeasurementValueFormulaInputSettingsPropertyChanged;
            // The weak registration means the third-level parent keeps no strong reference to this
            // view model. The Parent subscription above is a plain event that lasts until the
            // model is replaced.
            WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.AddHandler(
                newValue.Parent?.Parent?.Parent, "SourcesMode",
                OnConditionFormulaPropertyChanged);
        }
    }

    /// <summary>
    /// Unit and qualifier appear in both the text and the mask, so a change to either raises both
    /// properties again. Other settings changes are ignored.
    /// </summary>
    private void OnMeasurementValueFormulaInputSettingsPropertyChanged(object sender,
        PropertyChangedEventArgs e)
    {
        switch (e.PropertyName)
        {
            case nameof(MeasurementValueFormulaInputSettings.MeasurementQualifier):
            case nameof(MeasurementValueFormulaInputSettings.MeasurementUnit):
            {
                RaisePropertyChanged(nameof(Mask));
                RaisePropertyChanged(nameof(Value));
                break;
            }
        }
    }

    /// <summary>
    /// The phase and frequency units appear only in the vector and phasor forms.
    /// </summary>
    private void OnConditionFormulaPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        switch (e.PropertyName)
        {
            case nameof(ConditionFormula.PhaseUnit):
            case nameof(ConditionFormula.FrequencyUnit):
            {
                RaisePropertyChanged(nameof(Mask));
                RaisePropertyChanged(nameof(Value));
                break;
            }
        }
    }

    /// <summary>
    /// Builds the pattern that edited text must match, using the same layout GetValueFromModel
    /// writes. For example, a scalar with unit V and no qualifier gives the number group followed
    /// by "V " with a trailing space, matching the getter's output.
    /// </summary>
    private string BuildMask()
    {
        if (Model == null || MeasurementValueSettings?.MeasurementUnit == null)
        {
            return null;
        }

        // The concrete type of Model.Value sets the number of numeric groups: three for a phasor,
        // two for a vector and one for a scalar. Any other type throws.
        switch (Model.Value)
        {
            case PhasorData:
            {
                return string.Format(PHASOR_REGEX, MeasurementValueSettings.MeasurementUnit.Symbol,
                    MeasurementValueSettings.MeasurementQualifier?.Abbreviation ?? string.Empty,
                    Model.Parent.Parent.Parent.PhaseUnit.Symbol,
                    Model.Parent.Parent.Parent.FrequencyUnit.Symbol);
            }
            case VectorData:
            {
                return string.Format(VECTOR_REGEX, MeasurementValueSettings.MeasurementUnit.Symbol,
                    MeasurementValueSettings.MeasurementQualifier?.Abbreviation ?? string.Empty,
                    Model.Parent.Parent.Parent.PhaseUnit.Symbol);
            }
            case ScalarData:
            {
                return string.Format(SCALAR_REGEX, MeasurementValueSettings.MeasurementUnit.Symbol,
                    MeasurementValueSettings.MeasurementQualifier?.Abbreviation ?? string.Empty);
            }
            default:
            {
                throw new ArgumentOutOfRangeException();
            }
        }
    }

    /// <summary>
    /// Fields are joined with " | ". For example, a phasor with amplitude 2, phase 30 and frequency
    /// 50, using units V, deg and Hz and no qualifier, reads "2 V  | 30 deg | 50 Hz", with two
    /// spaces after V.
    /// </summary>
    private string GetValueFromModel()
    {
        if (Model == null || MeasurementValueSettings?.MeasurementUnit == null)
        {
            return null;
        }

        switch (Model.Value)
        {
            case PhasorData phasorData:
            {
                return
                    $"{phasorData.Amplitude} {MeasurementValueSettings.MeasurementUnit.Symbol} {MeasurementValueSettings.MeasurementQualifier?.Abbreviation ?? string.Empty} | {phasorData.Phase} {Model.Parent.Parent.Parent.PhaseUnit.Symbol} | {phasorData.Frequency} {Model.Parent.Parent.Parent.FrequencyUnit.Symbol}";
            }
            case VectorData vectorData:
            {
                return
                    $"{vectorData.Amplitude} {MeasurementValueSettings.MeasurementUnit.Symbol} {MeasurementValueSettings.MeasurementQualifier?.Abbreviation ?? string.Empty} | {vectorData.Phase} {Model.Parent.Parent.Parent.PhaseUnit.Symbol}";
            }
            case ScalarData scalarData:
            {
                return
                    $"{scalarData.Amplitude} {MeasurementValueSettings.MeasurementUnit.Symbol} {MeasurementValueSettings.MeasurementQualifier?.Abbreviation ?? string.Empty}";
            }
            default:
            {
                throw new ArgumentOutOfRangeException();
            }
        }
    }

    private void SetValueToModel(string value)
    {
        // The pattern is not anchored, so a match anywhere in the text counts. Only unsigned
        // digits with an optional dot fraction can match.
        Match regexMatch = new Regex(BuildMask()).Match(value);
        // Text that does not match, or whose numbers fail to parse, leaves the model unchanged.
        if (regexMatch.Success)
        {
            switch (Model.Value)
            {
                case PhasorData:
                {
                    // Groups 2 and 4 capture the optional fractions of the first two numbers, so
                    // the values sit in groups 1, 3 and 5. For "2 V  | 30 deg | 50 Hz" these
                    // groups hold 2, 30 and 50.
                    if (float.TryParse(regexMatch.Groups[1].Value, out float amplitude) &&
                        float.TryParse(regexMatch.Groups[3].Value, out float phase) &&
                        float.TryParse(regexMatch.Groups[5].Value, out float frequency))
                    {
                        Model.Value = new PhasorData(amplitude, phase, frequency);
                    }

                    break;
                }
                case VectorData:
                {
                    if (float.TryParse(regexMatch.Groups[1].Value, out float amplitude) &&
                        float.TryParse(regexMatch.Groups[3].Value, out float phase))
                    {
                        Model.Value = new VectorData(amplitude, phase);
                    }

                    break;
                }
                case ScalarData:
                {
                    if (float.TryParse(regexMatch.Groups[1].Value, out float amplitude))
                    {
                        Model.Value = new ScalarData(amplitude);
                    }

                    break;
                }
                default:
                {
                    throw new ArgumentOutOfRangeException();
                }
            }
        }
    }

    #endregion
}

/*
 * A settings control edits data reduction options: an on/off check, a reduction interval, and
 * whether the minimum, maximum or first value is copied. PopulateViewFromModel loads the
 * DataReductionOptions object into the editors, and PopulateModelFromView writes the editor values
 * back into it. Every editor change raises PropertyChanged with no property name, so the host can
 * react, for example by calling OnValidated. OnValidated enables the dependent editors to match
 * the main check and shows inline errors for the interval range and the copy choices.
 */
using DevExpress.XtraEditors;

using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement;
using ch.AlraBex.Lantaria.Communication;
using ch.AlraBex.Lantaria.Extension;
using ch.AlraBex.Lantaria.Winform.Properties;
using System.ComponentModel;

namespace ch.AlraBex.Lantaria.Controls;
using Resources = ch.AlraBex.Lantaria.Winform.Properties.Resources;

public partial class DataReductionControl : XtraUserControl, INotifyPropertyChanged
{
    #region Private Fields

    private IContainer components = null!;
    private TableLayoutPanel m_tableLayoutPanelMain = null!;
    private CheckEdit m_checkEditDataReduction = null!;
    private LabelControl m_labelControlDataReduction = null!;
    private LabelControl m_labelControlInstructions = null!;
    private CheckEdit m_checkEditMin = null!;
    private CheckEdit m_checkEditMax = null!;
    private CheckEdit m_checkEditFirst = null!;
    private TableLayoutPanel m_tableLayoutPanelInterval = null!;
    private LabelControl m_labelControlInterval = null!;
    private DurationControl m_durationControlInterval = null!;
    private TableLayoutPanel m_tableLayoutPanelInstructions = null!;
    private LabelControl m_labelControlInstructionsError = null!;

    #endregion Private Fields

    #region Public Events

    public event PropertyChangedEventHandler? PropertyChanged;

    #endregion Public Events

    #region Public Properties

    /// <summary>
    /// Starts as default; the populate methods read and write it without a null check, so the owner
    /// must assign it before calling them.
    /// </summary>
    public DataReductionOptions DataReductionOptions { get; set; } = default!;

    #endregion Public Properties

    #region Public Constructors

    public DataReductionControl()
    {
        InitializeComponent();

        // Duration control interval config
        m_durationControlInterval.AvailableDurationUnits = DataReductionOptions.AllowedDurationUnits;
        // The interval must be a positive whole number of units. Turning off CausesValidation
        // leaves range checking to ValidateDurationControlInterval, which runs through
        // OnValidated.
        m_durationControlInterval.AllowZero = false;
        m_durationControlInterval.AllowDecimals = false;
        m_durationControlInterval.CausesValidation = false;

        RegisterControlEvents();
    }

    #endregion Public Constructors

    #region Public Methods

    /// <summary>
    /// Copies values as they are, with no validation, so an out-of-range interval or an empty copy
    /// selection is stored unchanged unless the caller checks OnValidated first.
    /// </summary>
    public void PopulateModelFromView()
    {
        DataReductionOptions.ReduceData = m_checkEditDataReduction.Checked;
        DataReductionOptions.ReductionInterval = m_durationControlInterval.Duration;
        DataReductionOptions.CopyMin = m_checkEditMin.Checked;
        DataReductionOptions.CopyMax = m_checkEditMax.Checked;
        DataReductionOptions.CopyFirst = m_checkEditFirst.Checked;
    }

    /// <summary>
    /// Returns true whenever reduction is off, after clearing both error markers, so stale errors
    /// from an earlier check do not remain on the disabled editors.
    /// </summary>
    public bool OnValidated()
    {
        bool isReductionEnabled = m_checkEditDataReduction.Checked;
        m_durationControlInterval.Enabled = isReductionEnabled;
        m_checkEditMin.Enabled = isReductionEnabled;
        m_checkEditMax.Enabled = isReductionEnabled;
        m_checkEditFirst.Enabled = isReductionEnabled;
        m_labelControlInstructions.Enabled = isReductionEnabled;
        m_labelControlInterval.Enabled = isReductionEnabled;

        if (!isReductionEnabled)
        {
            ClearAllErrors();
            return true;
        }

        // Both checks run before the results are combined, so both error markers update in one
        // pass. For example, with a valid interval and none of min, max or first checked, this
        // returns true && false = false and shows the instruction error icon.
        bool isIntervalValid = ValidateDurationControlInterval();
        bool isValueReductionSelected = ValidateValueReductionOptions();

        return isIntervalValid && isValueReductionSelected;
    }

    public void PopulateViewFromModel()
    {
        // Handlers are detached so that loading five values raises no PropertyChanged events. The
        // finally block reattaches them even if a setter throws.
        UnregisterControlEvents();
        try
        {
            m_checkEditDataReduction.Checked = DataReductionOptions.ReduceData;
            m_durationControlInterval.Duration = DataReductionOptions.ReductionInterval;
            m_checkEditMin.Checked = DataReductionOptions.CopyMin;
            m_checkEditMax.Checked = DataReductionOptions.CopyMax;
            m_checkEditFirst.Checked = DataReductionOptions.CopyFirst;
        }
        finally
        {
            RegisterControlEvents();
        }
    }
    #endregion Public Methods

    #region Protected Methods

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #endregion Protected Methods

    #region Private Methods

    /// <summary>
    /// A null name is the usual signal that any or all properties changed. Every handler in this
    /// class calls it without a name.
    /// </summary>
    private void OnPropertyChanged(string? propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// Must stay symmetric with UnregisterControlEvents. A second registration without an
    /// unregister would make each change raise PropertyChanged twice.
    /// </summary>
    private void RegisterControlEvents()
    {
        m_checkEditDataReduction.CheckedChanged += OnCheckEditDataReductionCheckedChanged;
        m_durationControlInterval.DurationValueChanged += OnDurationControlIntervalDurationValueChanged;
        m_checkEditMin.CheckedChanged += OnReductionTypeCheckEditCheckedChanged;
        m_checkEditMax.CheckedChanged += OnReductionTypeCheckEditCheckedChanged;
        m_checkEditFirst.CheckedChanged += OnReductionTypeCheckEditCheckedChanged;
    }

    private void UnregisterControlEvents()
    {
        m_checkEditDataReduction.CheckedChanged -= OnCheckEditDataReductionCheckedChanged;
        m_durationControlInterval.DurationValueChanged -= OnDurationControlIntervalDurationValueChanged;
        m_checkEditMin.CheckedChanged -= OnReductionTypeCheckEditCheckedChanged;
        m_checkEditMax.CheckedChanged -= OnReductionTypeCheckEditCheckedChanged;
        m_checkEditFirst.CheckedChanged -= OnReductionTypeCheckEditCheckedChanged;
    }

    private void OnCheckEditDataReductionCheckedChanged(object sender, EventArgs e)
    {
        OnPropertyChanged();
    }

    /// <summary>
    /// Toggling the check this way raises its CheckedChanged event, so a label click also reaches
    /// OnPropertyChanged while handlers are attached.
    /// </summary>
    private void OnLabelControlDataReductionClick(object sender, EventArgs e)
    {
        this.InvokeIfRequired(() => m_checkEditDataReduction.Checked = !m_checkEditDataReduction.Checked);
    }

    private void OnDurationControlIntervalDurationValueChanged(object sender, EventArgs eventArgs)
    {
        OnPropertyChanged();
    }

    private void OnReductionTypeCheckEditCheckedChanged(object sender, EventArgs e)
    {
        OnPropertyChanged();
    }

    private bool ValidateDurationControlInterval()
    {
        // Both bounds are inclusive: an interval exactly equal to MinDuration or MaxDuration
        // passes.
        if ((m_durationControlInterval.Duration.ToTimeSpan() > DataReductionOptions.MaxDuration)
            || (m_durationControlInterval.Duration.ToTimeSpan() < DataReductionOptions.MinDuration))
        {
            string errorMessage = string.Format(Resources.DataReductionControl_IntervalError,
                                                            DataReductionOptions.MinDuration.ToLocalizedString(),
                                                            DataReductionOptions.MaxDuration.ToLocalizedString());
            m_durationControlInterval.SetError(errorMessage);
            return false;
        }

        // An empty string clears any error shown earlier.
        m_durationControlInterval.SetError(string.Empty);
        return true;
    }

    private bool ValidateValueReductionOptions()
    {
        // Starts as true so the method passes when reduction is switched off.
        bool isValueReductionSelected = true;

        if (m_checkEditDataReduction.Checked)
        {
            isValueReductionSelected = m_checkEditFirst.Checked || m_checkEditMax.Checked || m_checkEditMin.Checked;
            if (!isValueReductionSelected)
            {
                m_labelControlInstructionsError.Appearance.Image = SystemIcons.Error.ToBitmap().Resize(16, 16);
                m_labelControlInstructionsError.ToolTip = Resources.DataReductionControl_SelectAtLeastOne;
            }
        }

        m_labelControlInstructionsError.Visible = !isValueReductionSelected;
        return isValueReductionSelected;
    }

    /// <summary>
    /// Only hides error markers; the enabled state of the editors is left to OnValidated.
    /// </summary>
    private void ClearAllErrors()
    {
        m_labelControlInstructionsError.Visible = false;
        m_durationControlInterval.SetError(string.Empty);
    }
    #endregion Private Methods

}

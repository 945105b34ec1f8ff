/*
 * Presents the wizard page where the user picks the time range for a copy job, using an embedded
 * time range control. The constructor keeps the source options, the copy definition and that
 * definition's time range options. On activation, the page first derives absolute bounds when the
 * option is tied to configuration activation, then loads the options into the control and
 * validates them. On deactivation, the control's values are written back field by field into the
 * kept options object.
 */
using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.Forms.Wizard;


namespace ch.AlraBex.Lantaria.DataManagement.Winform
{
	public partial class CopyTimeRangeSelectionWizardControl : WizardContentPaneBase
	{
		private readonly DataRepositorySourceOptions m_sourceOptions;
		private readonly TimeRangeOptions m_timeRangeOptions;
		private readonly CopyDefinition m_copyDefinition;
		/// <summary>
		/// Cached earliest activation time, filled on the first lookup and reused on every later
		/// activation of this page.
		/// </summary>
		private DateTime? m_activationOfEarliestConfiguration;


		/// <summary>
		/// Marked obsolete as an error so code cannot call it; it passes no instruction text to the
		/// base and leaves every option field null.
		/// </summary>
		[Obsolete("Designer only", true)]
		public CopyTimeRangeSelectionWizardControl()
		{
			InitializeComponent();
		}


		public CopyTimeRangeSelectionWizardControl(CopyDataManagementJobOptions copyOptions)
			: base(Properties.Resource.CopyTimeRangeSelectionPage_Instruction)
		{
			m_sourceOptions = copyOptions.SourceOptions;
			m_copyDefinition = copyOptions.CopyDefinition;
			m_timeRangeOptions = m_copyDefinition.TimeRangeOptions;
			InitializeComponent();
		}


		/// <summary>
		/// Absolute bounds are derived before the control is filled, so the control shows the newly
		/// derived From/To values rather than the previous ones.
		/// </summary>
		public override void OnActivatedChanged(WizardUserControlChangedEventArgs e)
		{
			InitializeAbsoluteTimeRange();
			PopulateUserControlFromOperationsOptions();
			base.OnActivatedChanged(e);
		}


		/// <summary>
		/// Errors are cleared first so only those from this pass stay visible; because of
		/// &amp;&amp;, the time range control is not validated when the base check fails.
		/// </summary>
		public override Boolean OnValidated()
		{
			ClearErrors();
			return base.OnValidated() && m_timeRangeControl.OnValidated();
		}


		public override void OnDeactivated(WizardUserControlChangingEventArgs e)
		{
			PopulateOperationsOptionsFromUserControl();
			base.OnDeactivated(e);
		}


		/// <summary>
		/// Every change handled here reruns the full validation, and Next is enabled only when it
		/// passes.
		/// </summary>
		protected override void UpdateControlState(Object sender)
		{
			AllowNext = OnValidated();
		}


		/// <summary>
		/// Shows the control's validation message next to the control that raised it; nothing
		/// happens when the sender is not a Control or the args are null.
		/// </summary>
		private void OnTimeRangeControlValidationErrors(Object sender, Lantaria.EventArgs<String> e)
		{
			var control = sender as Control;

			if (control != null && e != null)
			{
				SetError(control, e.Data, ErrorIconAlignment.MiddleLeft);
			}
		}


		private void InitializeAbsoluteTimeRange()
		{
			// Only this option has its From/To overwritten; any other option keeps its stored
			// bounds.
			if (m_timeRangeOptions.TimeRangeOption == TimeRangeOption.AfterConfigurationActivation)
			{
				DateTime activationOfEarliestConfiguration = GetActivationTimeOfEarliestConfiguration();

				// The range starts one second before activation, so 08:00:00 becomes 07:59:59;
				// default(DateTime) is kept unchanged because DateTime.MinValue.AddSeconds(-1)
				// would throw.
				m_timeRangeOptions.FromTime = activationOfEarliestConfiguration == default(DateTime) ? activationOfEarliestConfiguration : activationOfEarliestConfiguration.AddSeconds(-1);
				m_timeRangeOptions.ToTime = DateTime.UtcNow.AddDays(1);	// existing samples may be recorded in the future
			}
		}


		private DateTime GetActivationTimeOfEarliestConfiguration()
		{
			// Looked up once per page instance; later calls return the cached value even if the
			// source options change meanwhile.
			if (!m_activationOfEarliestConfiguration.HasValue)
			{
				// configuration was never activated
				// use current date as out source range
				m_activationOfEarliestConfiguration = m_sourceOptions.ActivationTimeOfEarliestConfiguration ?? DateTime.UtcNow.StartOfDay();
			}

			return m_activationOfEarliestConfiguration.Value;
		}


		private void PopulateUserControlFromOperationsOptions()
		{
			// Notifications are off while the options are assigned, so the assignment triggers no
			// change handling; the finally block turns them back on even if the assignment throws.
			DisableControlChangeNotification();

			try
			{
				m_timeRangeControl.TimeRangeOptions = m_copyDefinition.TimeRangeOptions;
			}
			finally
			{
				EnableControlChangeNotification();
			}

			// Validation runs explicitly because the suppressed notifications did not trigger it.
			OnValidated();
		}


		/// <summary>
		/// Copies each field into the options object held since construction instead of replacing
		/// the reference, so anything holding that object sees the user's choice.
		/// </summary>
		private void PopulateOperationsOptionsFromUserControl()
		{
			m_timeRangeOptions.AlignRelativeTimePeriods = m_timeRangeControl.TimeRangeOptions.AlignRelativeTimePeriods;
			m_timeRangeOptions.FromTime = m_timeRangeControl.TimeRangeOptions.FromTime;
			m_timeRangeOptions.LastXValue = m_timeRangeControl.TimeRangeOptions.LastXValue;
			m_timeRangeOptions.TimeRangeOption = m_timeRangeControl.TimeRangeOptions.TimeRangeOption;
			m_timeRangeOptions.ToTime = m_timeRangeControl.TimeRangeOptions.ToTime;
		}


		/// <summary>
		/// Texts come from virtual properties, so a derived class can change the wording by
		/// overriding them; the validation error handler is also attached here, once per Load.
		/// </summary>
		private void OnTimeRangeSelectionWizardControlLoad(Object sender, EventArgs e)
		{
			m_timeRangeControl.LabelControlTooltipAlignToFullPeriods = LabelControlTooltipAlignToFullPeriods;
			m_timeRangeControl.LabelControlTooltipRelativeTimeRangeThis = LabelControlTooltipRelativeTimeRangeThis;
			m_timeRangeControl.RadioButtonCaptionRelativeTimeRangeAll = RadioButtonCaptionRelativeTimeRangeAll;
			m_timeRangeControl.RadioButtonCaptionRelativeTimeRangeLast = RadioButtonCaptionRelativeTimeRangeLast;
			m_timeRangeControl.RadioButtonCaptionRelativeTimeRangeThis = RadioButtonCaptionRelativeTimeRangeThis;
			m_timeRangeControl.LabelControlTextAbsoluteTimeRangeFrom = LabelControlTextAbsoluteTimeRangeFrom;
			m_timeRangeControl.LabelControlTextAbsoluteTimeRangeTo = LabelControlTextAbsoluteTimeRangeTo;
			m_timeRangeControl.IsAlignOptionVisible = IsAlignOptionVisible;
			m_timeRangeControl.AlignOptionToolTip = AlignOptionToolTip;
			m_timeRangeControl.ValidationErrors += OnTimeRangeControlValidationErrors;

		}


	}
}

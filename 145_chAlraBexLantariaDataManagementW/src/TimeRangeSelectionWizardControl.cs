/*
 * Lets the user pick a time range and writes it back into a TimeRangeOptions object shared with
 * the caller. On Load, captions, tooltips and the align option from overridable properties are
 * pushed into the embedded TimeRangeControl, and its validation errors are wired up. On
 * activation, an All selection first gets an absolute From/To range built from the earliest
 * configuration activation. The options are then loaded into the control with change notifications
 * suppressed, and the page is validated. On deactivation, five fields are copied back from the
 * control. Validation requires both the base check and the control's own check, and every control
 * change updates AllowNext from that result.
 */
namespace ch.AlraBex.Lantaria.DataManagement.Winform
{
    using System;
    using System.Windows.Forms;

    using ch.AlraBex.Lantaria;
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Controls;
    using ch.AlraBex.Lantaria.DataManagement;
    using ch.AlraBex.Lantaria.DataManagement.Common;
    using ch.AlraBex.Lantaria.Forms.Wizard;

    public class TimeRangeSelectionWizardControl : WizardContentPaneBase
    {
        /// <summary>
        /// Supplies the earliest configuration activation time that the All range is built from.
        /// </summary>
        private readonly DataRepositorySourceOptions m_sourceOptions;

        /// <summary>
        /// This caller-owned object is read on activation and changed in place on activation and
        /// deactivation.
        /// </summary>
        private readonly TimeRangeOptions m_timeRangeOptions;

        /// <summary>
        /// Caches the earliest activation time after the first lookup, so later activations reuse
        /// the same value.
        /// </summary>
        private DateTime? m_activationOfEarliestConfiguration;

        private System.ComponentModel.IContainer components = null;

        private TimeRangeControl m_timeRangeControl;

        [Obsolete("Designer only", true)]
        public TimeRangeSelectionWizardControl() : base()
        {
            this.InitializeComponent();
        }

        public TimeRangeSelectionWizardControl(DataRepositorySourceOptions sourceOptions, TimeRangeOptions timeRangeOptions, string shortDescription) : base(shortDescription)
        {
            this.m_sourceOptions = sourceOptions;
            this.m_timeRangeOptions = timeRangeOptions;

            this.InitializeComponent();
        }

        protected virtual string LabelControlTooltipAlignToFullPeriods
        {
            get { return string.Empty; }
        }

        protected virtual string LabelControlTooltipRelativeTimeRangeThis
        {
            get { return string.Empty; }
        }

        protected virtual string RadioButtonCaptionRelativeTimeRangeAll
        {
            get { return ch.AlraBex.Lantaria.DataManagement.Winform.Properties.Resource.TimeRangeSelection_All; }
        }

        protected virtual string RadioButtonCaptionRelativeTimeRangeLast
        {
            get { return ch.AlraBex.Lantaria.DataManagement.Winform.Properties.Resource.TimeRangeSelection_Last; }
        }

        protected virtual string RadioButtonCaptionRelativeTimeRangeThis
        {
            get { return ch.AlraBex.Lantaria.DataManagement.Winform.Properties.Resource.TimeRangeSelection_This; }
        }

        protected virtual string LabelControlTextAbsoluteTimeRangeFrom
        {
            get { return ch.AlraBex.Lantaria.DataManagement.Winform.Properties.Resource.TimeRangeSelection_From; }
        }

        protected virtual string LabelControlTextAbsoluteTimeRangeTo
        {
            get { return ch.AlraBex.Lantaria.DataManagement.Winform.Properties.Resource.TimeRangeSelection_To; }
        }

        protected virtual bool IsAlignOptionVisible
        {
            get { return true; }
        }

        protected virtual string AlignOptionToolTip
        {
            get { return null; }
        }

        public override void OnActivatedChanged(WizardUserControlChangedEventArgs e)
        {
            this.InitializeAbsoluteTimeRange();

            this.PopulateUserControlFromOperationsOptions();

            base.OnActivatedChanged(e);
        }

        public override bool OnValidated()
        {
            this.ClearErrors();

            // The && short-circuits, so the time range control is checked only when the base
            // validation passes.
            return base.OnValidated() && this.m_timeRangeControl.OnValidated();
        }

        public override void OnDeactivated(WizardUserControlChangingEventArgs e)
        {
            this.PopulateOperationsOptionsFromUserControl();

            base.OnDeactivated(e);
        }

        protected override void UpdateControlState(object sender)
        {
            // Each change in the child controls re-runs validation, which also clears and re-sets
            // error markers, and allows Next only when it succeeds.
            this.AllowNext = OnValidated();
        }

        private void OnTimeRangeControlValidationErrors(object sender, EventArgs<string> e)
        {
            // An error is shown only when the sender is a Control and the arguments are present;
            // the message is placed at the middle left of that control.
            if (sender is Control control && e != null)
            {
                this.SetError(control, e.Data, ErrorIconAlignment.MiddleLeft);
            }
        }

        private void InitializeAbsoluteTimeRange()
        {
            // Only the All option gets concrete From/To times; any other option keeps whatever
            // times it already holds.
            if (this.m_timeRangeOptions.TimeRangeOption == TimeRangeOption.All)
            {
                var activationTimeOfEarliestConfiguration = this.GetActivationTimeOfEarliestConfiguration();

                // One second is subtracted so the earliest activation falls inside the range;
                // 08:00:00 becomes 07:59:59. DateTime.MinValue is kept unchanged because
                // subtracting from it would throw ArgumentOutOfRangeException.
                this.m_timeRangeOptions.FromTime = activationTimeOfEarliestConfiguration == DateTime.MinValue ? activationTimeOfEarliestConfiguration : activationTimeOfEarliestConfiguration.AddSeconds(-1d);
                // The end is set one day after the current UTC time.
                this.m_timeRangeOptions.ToTime = DateTime.UtcNow.AddDays(1d);
            }
        }

        private DateTime GetActivationTimeOfEarliestConfiguration()
        {
            // The fallback is the source's value, or else DateTime.UtcNow.StartOfDay(). Because of
            // ??=, it is computed only on the first call.
            this.m_activationOfEarliestConfiguration ??= this.m_sourceOptions.ActivationTimeOfEarliestConfiguration ?? DateTime.UtcNow.StartOfDay();

            return this.m_activationOfEarliestConfiguration.Value;
        }

        private void PopulateUserControlFromOperationsOptions()
        {
            // Notifications are suspended so that assigning the options does not trigger change
            // handling such as UpdateControlState. The finally block turns them back on even if
            // the assignment throws.
            this.DisableControlChangeNotification();

            try
            {
                this.m_timeRangeControl.TimeRangeOptions = this.m_timeRangeOptions;
            }

            finally
            {
                this.EnableControlChangeNotification();
            }

            // Validates once after loading so error markers reflect the loaded values; the result
            // is not used here.
            this.OnValidated();
        }

        private void PopulateOperationsOptionsFromUserControl()
        {
            // The fields are copied one by one into the existing object instead of replacing the
            // reference, so the caller's instance receives the user's choices.
            this.m_timeRangeOptions.AlignRelativeTimePeriods = this.m_timeRangeControl.TimeRangeOptions.AlignRelativeTimePeriods;
            this.m_timeRangeOptions.FromTime = this.m_timeRangeControl.TimeRangeOptions.FromTime;
            this.m_timeRangeOptions.LastXValue = this.m_timeRangeControl.TimeRangeOptions.LastXValue;
            this.m_timeRangeOptions.TimeRangeOption = this.m_timeRangeControl.TimeRangeOptions.TimeRangeOption;
            this.m_timeRangeOptions.ToTime = this.m_timeRangeControl.TimeRangeOptions.ToTime;
        }

        /// <summary>
        /// Runs on the control's Load event, after construction. Overridden properties therefore
        /// replace the empty strings the designer assigned. The validation error handler is
        /// subscribed here.
        /// </summary>
        private void OnTimeRangeSelectionWizardControlLoad(object sender, EventArgs e)
        {
            this.m_timeRangeControl.LabelControlTooltipAlignToFullPeriods = this.LabelControlTooltipAlignToFullPeriods;
            this.m_timeRangeControl.LabelControlTooltipRelativeTimeRangeThis = this.LabelControlTooltipRelativeTimeRangeThis;
            this.m_timeRangeControl.RadioButtonCaptionRelativeTimeRangeAll = this.RadioButtonCaptionRelativeTimeRangeAll;
            this.m_timeRangeControl.RadioButtonCaptionRelativeTimeRangeLast = this.RadioButtonCaptionRelativeTimeRangeLast;
            this.m_timeRangeControl.RadioButtonCaptionRelativeTimeRangeThis = this.RadioButtonCaptionRelativeTimeRangeThis;
            this.m_timeRangeControl.LabelControlTextAbsoluteTimeRangeFrom = this.LabelControlTextAbsoluteTimeRangeFrom;
            this.m_timeRangeControl.LabelControlTextAbsoluteTimeRangeTo = this.LabelControlTextAbsoluteTimeRangeTo;
            this.m_timeRangeControl.IsAlignOptionVisible = this.IsAlignOptionVisible;
            this.m_timeRangeControl.AlignOptionToolTip = this.AlignOptionToolTip;
            this.m_timeRangeControl.ValidationErrors += this.OnTimeRangeControlValidationErrors;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>Required method for Designer support - do not modify the contents of this method with the code editor.</summary>
        private void InitializeComponent()
        {
            this.m_timeRangeControl = new TimeRangeControl();
            this.SuspendLayout();
            // 
            // m_timeRangeControl
            // 
            this.m_timeRangeControl.AlignOptionToolTip = "";
            this.m_timeRangeControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_timeRangeControl.IsAlignOptionVisible = true;
            this.m_timeRangeControl.LabelControlTextAbsoluteTimeRangeFrom = "";
            this.m_timeRangeControl.LabelControlTextAbsoluteTimeRangeTo = "";
            this.m_timeRangeControl.LabelControlTooltipAlignToFullPeriods = "";
            this.m_timeRangeControl.LabelControlTooltipRelativeTimeRangeThis = "";
            this.m_timeRangeControl.Location = new System.Drawing.Point(0, 0);
            this.m_timeRangeControl.Margin = new System.Windows.Forms.Padding(0);
            this.m_timeRangeControl.Name = "m_timeRangeControl";
            this.m_timeRangeControl.RadioButtonCaptionRelativeTimeRangeAll = "";
            this.m_timeRangeControl.RadioButtonCaptionRelativeTimeRangeLast = "";
            this.m_timeRangeControl.RadioButtonCaptionRelativeTimeRangeThis = "";
            this.m_timeRangeControl.Size = new System.Drawing.Size(1207, 300);
            this.m_timeRangeControl.TabIndex = 0;
            // 
            // TimeRangeSelectionWizardControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_timeRangeControl);
            this.Name = "TimeRangeSelectionWizardControl";
            this.Size = new System.Drawing.Size(1207, 300);
            this.Load += this.OnTimeRangeSelectionWizardControlLoad;
            this.ResumeLayout(false);
        }

        #endregion
    }
}

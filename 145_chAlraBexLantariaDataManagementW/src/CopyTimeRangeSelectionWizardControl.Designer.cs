using System;

namespace ch.AlraBex.Lantaria.DataManagement.Winform
{
	partial class CopyTimeRangeSelectionWizardControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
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
			this.m_timeRangeControl.LabelControlTextAbsoluteTimeRangeFrom = "From (Configuration Date)";
			this.m_timeRangeControl.LabelControlTextAbsoluteTimeRangeTo = "To (Today)";
			this.m_timeRangeControl.LabelControlTooltipAlignToFullPeriods = "";
			this.m_timeRangeControl.LabelControlTooltipRelativeTimeRangeThis = "";
			this.m_timeRangeControl.Location = new System.Drawing.Point(0, 0);
			this.m_timeRangeControl.Margin = new System.Windows.Forms.Padding(0);
			this.m_timeRangeControl.Name = "m_timeRangeControl";
			this.m_timeRangeControl.RadioButtonCaptionRelativeTimeRangeAll = "All";
			this.m_timeRangeControl.RadioButtonCaptionRelativeTimeRangeLast = "Last";
			this.m_timeRangeControl.RadioButtonCaptionRelativeTimeRangeThis = "This";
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
			this.Load += new System.EventHandler(this.OnTimeRangeSelectionWizardControlLoad);
			this.ResumeLayout(false);

		}

		#endregion

		private TimeRangeControl m_timeRangeControl;

		protected virtual String LabelControlTooltipAlignToFullPeriods
		{
			get
			{
				return Properties.Resource.CopyTimeRangeSelection_AlignToFullPeriods_Tooltip;
			}
		}
		protected virtual String LabelControlTooltipRelativeTimeRangeThis
		{
			get
			{
				return Properties.Resource.CopyTimeRangeSelection_CopyThis_Tooltip;
			}
		}
		protected virtual String RadioButtonCaptionRelativeTimeRangeAll
		{
			get
			{
				return Properties.Resource.TimeRangeSelection_All;
			}
		}
		protected virtual String RadioButtonCaptionRelativeTimeRangeLast
		{
			get
			{
				return Properties.Resource.TimeRangeSelection_Last;
			}
		}
		protected virtual String RadioButtonCaptionRelativeTimeRangeThis
		{
			get
			{
				return Properties.Resource.TimeRangeSelection_This;
			}
		}
		protected virtual String LabelControlTextAbsoluteTimeRangeFrom
		{
			get
			{
				return Properties.Resource.TimeRangeSelection_From;
			}
		}
		protected virtual String LabelControlTextAbsoluteTimeRangeTo
		{
			get
			{
				return Properties.Resource.TimeRangeSelection_To;
			}
		}


		protected virtual Boolean IsAlignOptionVisible
		{
			get
			{
				return true;
			}
		}

		protected virtual String AlignOptionToolTip
		{
			get { return Properties.Resource.TimeRangeSelection_AlignToFullPeriods_ToolTip; }
		}


	}
}

using System;

namespace ch.AlraBex.Lantaria.DataManagement.Winform
{
    partial class PurgeTimeRangeSelectionWizardControl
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
            this.SuspendLayout();
            // 
            // PurgeTimeRangeSelectionWizardControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PurgeTimeRangeSelectionWizardControl";
            this.Size = new System.Drawing.Size(1207, 300);
            this.ResumeLayout(false);

        }

        #endregion

        #region Member Properties

        protected override String LabelControlTooltipAlignToFullPeriods
        {
            get { return Properties.Resource.PurgeTimeRangeSelection_AlignToFullPeriods_Tooltip; }
        }

        protected override String LabelControlTooltipRelativeTimeRangeThis
        {
            get { return Properties.Resource.PurgeTimeRangeSelection_PurgeThis_Tooltip; }
        }

        protected override String RadioButtonCaptionRelativeTimeRangeAll
        {
            get { return Properties.Resource.PurgeTimeRangeSelection_PurgeAll; }
        }

        protected override String RadioButtonCaptionRelativeTimeRangeLast
        {
            get { return Properties.Resource.PurgeTimeRangeSelection_PurgeLast; }
        }

        protected override String RadioButtonCaptionRelativeTimeRangeThis
        {
            get { return Properties.Resource.PurgeTimeRangeSelection_PurgeThis; }
        }

        protected override String LabelControlTextAbsoluteTimeRangeFrom
        {
            get { return Properties.Resource.PurgeTimeRangeSelection_PurgeFrom; }
        }

        protected override String LabelControlTextAbsoluteTimeRangeTo
        {
            get { return Properties.Resource.PurgeTimeRangeSelection_PurgeTo; }
        }

        protected override Boolean IsAlignOptionVisible
        {
            get { return false; }
        }



        #endregion

    }
}

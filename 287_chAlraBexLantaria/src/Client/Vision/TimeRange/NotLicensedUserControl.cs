/*
 * A DevExpress user control that shows nothing but one gray, centered, non-wrapping label saying
 * that the license does not cover this control. It implements ITimeRangeModeUserControl, and its
 * Activate and Deactivate do nothing, so the host can treat it like any other time range mode
 * control. Callers can replace the label text through InformationMessage.
 */
using System.ComponentModel;
using System.Drawing;
using ch.AlraBex.Lantaria.Client.Vision.Winform;

namespace ch.AlraBex.Lantaria.Client.Vision.TimeRange
{
    public class NotLicensedUserControl : DevExpress.XtraEditors.XtraUserControl, ITimeRangeModeUserControl
    {
        private System.ComponentModel.IContainer components;

        private DevExpress.XtraEditors.LabelControl m_labelControlUnlicensed;

        #region Construction and Destruction

        public NotLicensedUserControl()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Returns the control itself, so the host can place this placeholder wherever a real mode
        /// control would go.
        /// </summary>
        public DevExpress.XtraEditors.XtraUserControl UserControl => this;

        public string InformationMessage
        {
            get
            {
                return this.m_labelControlUnlicensed.Text;
            }
            set
            {
                // Replaces the default license text that InitializeComponent sets.
                this.m_labelControlUnlicensed.Text = value;
                // Makes the label visible again in case it was hidden.
                this.m_labelControlUnlicensed.Visible = true;
            }
        }

        #endregion

        #region Public Functions

        /// <summary>
        /// There is nothing to start or stop here, because the control only shows static text.
        /// </summary>
        public void Activate()
        {
        }

        public void Deactivate()
        {
        }

        #endregion

        #region Protected Functions

        /// <summary>
        /// Disposes the designer container only when called from Dispose(), not from a finalizer,
        /// and then lets the base class release the label and the handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_labelControlUnlicensed = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            //
            // m_labelControlUnlicensed
            //
            this.m_labelControlUnlicensed.Appearance.Font = new System.Drawing.Font(
                "Tahoma",
                12.37F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point,
                0);
            this.m_labelControlUnlicensed.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.m_labelControlUnlicensed.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_labelControlUnlicensed.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.m_labelControlUnlicensed.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.m_labelControlUnlicensed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_labelControlUnlicensed.Location = new System.Drawing.Point(0, 0);
            this.m_labelControlUnlicensed.Name = "m_labelControlUnlicensed";
            this.m_labelControlUnlicensed.Size = new System.Drawing.Size(150, 150);
            this.m_labelControlUnlicensed.TabIndex = 1;
            this.m_labelControlUnlicensed.Text = "Your license doesn\'t include this user control.";
            //
            // NotLicensedUserControl
            //
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_labelControlUnlicensed);
            this.Name = "NotLicensedUserControl";
            this.ResumeLayout(false);
        }
        #endregion
    }
}

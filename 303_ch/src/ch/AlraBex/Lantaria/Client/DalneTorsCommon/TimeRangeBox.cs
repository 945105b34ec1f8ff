/*
 * Lets the user pick a begin and an end time, each in its own DateTimeBox with a checkbox beside
 * it that switches that box on or off. The date properties pass straight through to the child
 * boxes, so they return UTC. The property setters and the CheckedChanged handlers both keep each
 * box's Enabled flag in step with its checkbox. After construction the range defaults to the last
 * seven days ending now.
 */
using System;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon
{
   public class TimeRangeBox : UserControl
   {
      #region properties

      public DateTime BeginDate
      {
         get
         {
            return m_dtbTimeRangeBegin.Value;
         }
         set
         {
            m_dtbTimeRangeBegin.Value = value;
         }
      }

      public DateTime EndDate
      {
         get
         {
            return m_dtbTimeRangeEnd.Value;
         }
         set
         {
            m_dtbTimeRangeEnd.Value = value;
         }
      }

      public bool BeginDateEditable
      {
         get { return m_cbTimeRangeBeginEnabled.CheckState == CheckState.Checked; }
         // Sets Enabled directly as well, so the box follows even when the checkbox already had
         // that state and raises no change.
         set { m_cbTimeRangeBeginEnabled.CheckState = (value ? CheckState.Checked : CheckState.Unchecked); m_dtbTimeRangeBegin.Enabled = value; }
      }

      public bool EndDateEditable
      {
         get { return m_cbTimeRangeEndEnabled.CheckState == CheckState.Checked; }
         set { m_cbTimeRangeEndEnabled.CheckState = (value ? CheckState.Checked : CheckState.Unchecked); m_dtbTimeRangeEnd.Enabled = value; }
      }

      public bool UseCheckBoxes
      {
         get { return m_cbTimeRangeBeginEnabled.Visible && m_cbTimeRangeEndEnabled.Visible; }
         // Both checkboxes are checked before being shown or hidden, so hiding them never leaves a
         // range end unchecked; the getter is true only when both are visible.
         set
         {
            m_cbTimeRangeBeginEnabled.CheckState = CheckState.Checked;
            m_cbTimeRangeEndEnabled.CheckState = CheckState.Checked;
            m_cbTimeRangeBeginEnabled.Visible = value;
            m_cbTimeRangeEndEnabled.Visible = value;
         }
      }

      #endregion properties

      #region constructors

      public TimeRangeBox()
      {
         InitializeComponent();

         // Runs after InitializeComponent, so it replaces the fixed designer values; DateTimeBox
         // converts UTC now to local time for display.
         m_dtbTimeRangeBegin.Value = DateTime.UtcNow.Subtract(TimeSpan.FromDays(7));
         m_dtbTimeRangeEnd.Value = DateTime.UtcNow;
      }

      #endregion constructors

      #region private
      /// <summary>
      /// Wired to CheckedChanged in InitializeComponent; the box is editable only while the
      /// checkbox is fully checked, so an indeterminate state disables it.
      /// </summary>
      private void OnTimeRangeBeginEnabledCheckedChanged(object sender, EventArgs e)
      {
         m_dtbTimeRangeBegin.Enabled = m_cbTimeRangeBeginEnabled.CheckState == CheckState.Checked;
      }

      private void OnTimeRangeEndEnabledCheckedChanged(object sender, EventArgs e)
      {
         m_dtbTimeRangeEnd.Enabled = m_cbTimeRangeEndEnabled.CheckState == CheckState.Checked;
      }

      /// <summary>
      /// Disposes all components making up the control.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Creates all contained components and initializes their properties.
      /// </summary>
      private void InitializeComponent()
      {
         this.m_grpTimeRange = new Nevron.UI.WinForm.Controls.NGroupBox();
         this.m_tableTimeRange = new System.Windows.Forms.TableLayoutPanel();
         this.m_lblTimeRagneBegin = new System.Windows.Forms.Label();
         this.m_lblTimeRangeEnd = new System.Windows.Forms.Label();
         this.m_dtbTimeRangeBegin = new ch.AlraBex.Lantaria.Client.DalneTorsCommon.DateTimeBox();
         this.m_dtbTimeRangeEnd = new ch.AlraBex.Lantaria.Client.DalneTorsCommon.DateTimeBox();
         this.m_cbTimeRangeBeginEnabled = new Nevron.UI.WinForm.Controls.NCheckBox();
         this.m_cbTimeRangeEndEnabled = new Nevron.UI.WinForm.Controls.NCheckBox();
         this.m_grpTimeRange.SuspendLayout();
         this.m_tableTimeRange.SuspendLayout();
         this.SuspendLayout();
         // 
         // m_grpTimeRange
         // 
         this.m_grpTimeRange.Controls.Add(this.m_tableTimeRange);
         this.m_grpTimeRange.Dock = System.Windows.Forms.DockStyle.Fill;
         this.m_grpTimeRange.Location = new System.Drawing.Point(0, 0);
         this.m_grpTimeRange.Name = "m_grpTimeRange";
         this.m_grpTimeRange.Size = new System.Drawing.Size(396, 80);
         this.m_grpTimeRange.TabIndex = 3;
         this.m_grpTimeRange.TabStop = false;
         this.m_grpTimeRange.Text = "m_grpTimeRange";
         // 
         // m_tableTimeRange
         // 
         this.m_tableTimeRange.ColumnCount = 3;
         this.m_tableTimeRange.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
         this.m_tableTimeRange.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.m_tableTimeRange.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
         this.m_tableTimeRange.Controls.Add(this.m_lblTimeRagneBegin, 0, 0);
         this.m_tableTimeRange.Controls.Add(this.m_lblTimeRangeEnd, 0, 1);
         this.m_tableTimeRange.Controls.Add(this.m_dtbTimeRangeBegin, 1, 0);
         this.m_tableTimeRange.Controls.Add(this.m_dtbTimeRangeEnd, 1, 1);
         this.m_tableTimeRange.Controls.Add(this.m_cbTimeRangeBeginEnabled, 2, 0);
         this.m_tableTimeRange.Controls.Add(this.m_cbTimeRangeEndEnabled, 2, 1);
         this.m_tableTimeRange.Dock = System.Windows.Forms.DockStyle.Fill;
         this.m_tableTimeRange.Location = new System.Drawing.Point(3, 16);
         this.m_tableTimeRange.Name = "m_tableTimeRange";
         this.m_tableTimeRange.RowCount = 3;
         this.m_tableTimeRange.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
         this.m_tableTimeRange.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
         this.m_tableTimeRange.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.m_tableTimeRange.Size = new System.Drawing.Size(390, 61);
         this.m_tableTimeRange.TabIndex = 1;
         // 
         // m_lblTimeRagneBegin
         // 
         this.m_lblTimeRagneBegin.AutoSize = true;
         this.m_lblTimeRagneBegin.Dock = System.Windows.Forms.DockStyle.Fill;
         this.m_lblTimeRagneBegin.Location = new System.Drawing.Point(3, 0);
         this.m_lblTimeRagneBegin.Name = "m_lblTimeRagneBegin";
         this.m_lblTimeRagneBegin.Size = new System.Drawing.Size(37, 26);
         this.m_lblTimeRagneBegin.TabIndex = 0;
         this.m_lblTimeRagneBegin.Text = "Begin";
         this.m_lblTimeRagneBegin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // m_lblTimeRangeEnd
         // 
         this.m_lblTimeRangeEnd.AutoSize = true;
         this.m_lblTimeRangeEnd.Dock = System.Windows.Forms.DockStyle.Fill;
         this.m_lblTimeRangeEnd.Location = new System.Drawing.Point(3, 26);
         this.m_lblTimeRangeEnd.Name = "m_lblTimeRangeEnd";
         this.m_lblTimeRangeEnd.Size = new System.Drawing.Size(37, 26);
         this.m_lblTimeRangeEnd.TabIndex = 1;
         this.m_lblTimeRangeEnd.Text = "End";
         this.m_lblTimeRangeEnd.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
         // 
         // m_dtbTimeRangeBegin
         // 
         this.m_dtbTimeRangeBegin.Dock = System.Windows.Forms.DockStyle.Fill;
         this.m_dtbTimeRangeBegin.Location = new System.Drawing.Point(45, 3);
         this.m_dtbTimeRangeBegin.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
         this.m_dtbTimeRangeBegin.Name = "m_dtbTimeRangeBegin";
         this.m_dtbTimeRangeBegin.Size = new System.Drawing.Size(321, 22);
         this.m_dtbTimeRangeBegin.TabIndex = 2;
         this.m_dtbTimeRangeBegin.Value = new System.DateTime(2010, 10, 18, 22, 0, 0, 0);
         // 
         // m_dtbTimeRangeEnd
         // 
         this.m_dtbTimeRangeEnd.Dock = System.Windows.Forms.DockStyle.Fill;
         this.m_dtbTimeRangeEnd.Location = new System.Drawing.Point(46, 29);
         this.m_dtbTimeRangeEnd.Name = "m_dtbTimeRangeEnd";
         this.m_dtbTimeRangeEnd.Size = new System.Drawing.Size(320, 20);
         this.m_dtbTimeRangeEnd.TabIndex = 3;
         this.m_dtbTimeRangeEnd.Value = new System.DateTime(2010, 10, 18, 22, 0, 0, 0);
         // 
         // m_cbTimeRangeBeginEnabled
         // 
         this.m_cbTimeRangeBeginEnabled.AutoSize = true;
         this.m_cbTimeRangeBeginEnabled.ButtonProperties.BorderOffset = 2;
         this.m_cbTimeRangeBeginEnabled.Location = new System.Drawing.Point(372, 3);
         this.m_cbTimeRangeBeginEnabled.Name = "m_cbTimeRangeBeginEnabled";
         this.m_cbTimeRangeBeginEnabled.Size = new System.Drawing.Size(15, 14);
         this.m_cbTimeRangeBeginEnabled.TabIndex = 4;
         this.m_cbTimeRangeBeginEnabled.CheckedChanged += new System.EventHandler(this.OnTimeRangeBeginEnabledCheckedChanged);
         // 
         // m_cbTimeRangeEndEnabled
         // 
         this.m_cbTimeRangeEndEnabled.AutoSize = true;
         this.m_cbTimeRangeEndEnabled.ButtonProperties.BorderOffset = 2;
         this.m_cbTimeRangeEndEnabled.Location = new System.Drawing.Point(372, 29);
         this.m_cbTimeRangeEndEnabled.Name = "m_cbTimeRangeEndEnabled";
         this.m_cbTimeRangeEndEnabled.Size = new System.Drawing.Size(15, 14);
         this.m_cbTimeRangeEndEnabled.TabIndex = 5;
         this.m_cbTimeRangeEndEnabled.CheckedChanged += new System.EventHandler(this.OnTimeRangeEndEnabledCheckedChanged);
         // 
         // TimeRangeBox
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.BackColor = System.Drawing.SystemColors.Control;
         this.Controls.Add(this.m_grpTimeRange);
         this.Name = "TimeRangeBox";
         this.Size = new System.Drawing.Size(396, 80);
         this.m_grpTimeRange.ResumeLayout(false);
         this.m_tableTimeRange.ResumeLayout(false);
         this.m_tableTimeRange.PerformLayout();
         this.ResumeLayout(false);

      }
      #endregion private

      #region variables

      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;
      #endregion variables

      #region controls
      private NGroupBox m_grpTimeRange;
      private TableLayoutPanel m_tableTimeRange;
      private Label m_lblTimeRagneBegin;
      private Label m_lblTimeRangeEnd;
      private DateTimeBox m_dtbTimeRangeBegin;
      private DateTimeBox m_dtbTimeRangeEnd;
      private NCheckBox m_cbTimeRangeBeginEnabled;
      private NCheckBox m_cbTimeRangeEndEnabled;
      #endregion controls
   }
}

/*
 * Edits one point in time through a date picker and three numeric fields for hours, minutes and
 * seconds. The Value getter joins the picker's date with the three fields as local time and
 * returns UTC. The setter clamps its input to the picker's range, converts it to local time and
 * spreads it over the four child controls. The picker's own time of day is ignored on read, so the
 * numeric fields alone carry the time.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using Nevron.UI.WinForm.Docking;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon
{
   /// <summary>
   /// This control can be used to edit an abitrary .NET DateTime.
   /// </summary>
   public class DateTimeBox : UserControl
   {
      #region properties
      public DateTime Value
      {
         get
         {
            DateTime dtResult;
            // A picker sitting exactly on its lower or upper bound is reported as
            // DateTime.MinValue or DateTime.MaxValue, converted to UTC, rather than as that bound.
            if (m_datePicker.Value.Ticks == m_datePicker.MinDate.Ticks)
            {
               dtResult = DateTime.MinValue.ToUniversalTime();
            }
            else
            {
               if (m_datePicker.Value.Ticks == m_datePicker.MaxDate.Ticks)
               {
                  dtResult = DateTime.MaxValue.ToUniversalTime();
               }
               else
               {
                  // Midnight of the chosen day plus the field ticks; 14:30:05 adds 52,205 seconds,
                  // i.e. 522,050,000,000 ticks. The maxima of 23 and 59 keep the sum within the
                  // day.
                  long datePart = m_datePicker.Value.Date.Ticks;
                  long hoursTicks = TimeSpan.FromHours((int)m_numHours.Value).Ticks;
                  long minutesTicks = TimeSpan.FromMinutes((int)m_numMinutes.Value).Ticks;
                  long secondTicks = TimeSpan.FromSeconds((int)m_numSeconds.Value).Ticks;

                  dtResult = new DateTime(
                     datePart + hoursTicks + minutesTicks + secondTicks, DateTimeKind.Local);
                  dtResult = dtResult.ToUniversalTime();
               }
            }
            return dtResult;
         }
         set
         {
            // Out-of-range input is pinned to the picker's bound by raw ticks before any time zone
            // conversion, so the picker is never handed a value outside MinDate and MaxDate.
            if (value.Ticks > m_datePicker.MaxDate.Ticks)
            {
               value = new DateTime(m_datePicker.MaxDate.Ticks, DateTimeKind.Local);
            }
            else if (value.Ticks < m_datePicker.MinDate.Ticks)
            {
                value = new DateTime(m_datePicker.MinDate.Ticks, DateTimeKind.Local);
            }

            // Clamped and local values pass through unchanged, while UTC input is shifted so the
            // fields show local hours.
            DateTime dtLocal = value.ToLocalTime();

            m_datePicker.Value = dtLocal;
            m_numHours.Value = dtLocal.Hour;
            m_numMinutes.Value = dtLocal.Minute;
            m_numSeconds.Value = dtLocal.Second;
         }
      }
      #endregion properties

      #region constructors

      /// <summary>
      /// Initializes a new instance of the DateTimeBox.
      /// </summary>
      public DateTimeBox()
      {
         InitializeComponent();
      }
      // constructor()
      #endregion constructors

      #region control creation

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
      // Dispose()

      /// <summary>
      /// Creates all contained components and initializes 
      /// their properties.
      /// </summary>
      private void InitializeComponent()
      {
         this.m_datePicker = new Nevron.UI.WinForm.Controls.NDateTimePicker();
         this.m_table = new System.Windows.Forms.TableLayoutPanel();
         this.m_numSeconds = new Nevron.UI.WinForm.Controls.NNumericUpDown();
         this.m_numMinutes = new Nevron.UI.WinForm.Controls.NNumericUpDown();
         this.m_numHours = new Nevron.UI.WinForm.Controls.NNumericUpDown();
         this.m_table.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.m_numSeconds)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_numMinutes)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_numHours)).BeginInit();
         this.SuspendLayout();
         // 
         // m_datePicker
         // 
         this.m_datePicker.BackColor = System.Drawing.Color.FromArgb(((byte)(245)), ((byte)(245)), ((byte)(245)));
         this.m_datePicker.CalendarForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
         this.m_datePicker.CalendarMonthBackground = System.Drawing.Color.FromArgb(((byte)(235)), ((byte)(235)), ((byte)(235)));
         this.m_datePicker.CalendarTitleBackColor = System.Drawing.Color.FromArgb(((byte)(76)), ((byte)(76)), ((byte)(76)));
         this.m_datePicker.CalendarTitleForeColor = System.Drawing.Color.FromArgb(((byte)(242)), ((byte)(242)), ((byte)(242)));
         this.m_datePicker.CalendarTrailingForeColor = System.Drawing.Color.FromArgb(((byte)(153)), ((byte)(153)), ((byte)(153)));
         this.m_datePicker.CustomFormat = "yyyy-MM-dd";
         this.m_datePicker.Dock = System.Windows.Forms.DockStyle.Fill;
         this.m_datePicker.ForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
         this.m_datePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
         this.m_datePicker.Location = new System.Drawing.Point(1, 0);
         this.m_datePicker.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
         this.m_datePicker.Name = "m_dtpBox";
         this.m_datePicker.Size = new System.Drawing.Size(171, 21);
         this.m_datePicker.TabIndex = 0;
         // 
         // m_table
         // 
         this.m_table.ColumnCount = 4;
         this.m_table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.m_table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
         this.m_table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
         this.m_table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
         this.m_table.Controls.Add(this.m_numSeconds, 3, 0);
         this.m_table.Controls.Add(this.m_numMinutes, 2, 0);
         this.m_table.Controls.Add(this.m_numHours, 1, 0);
         this.m_table.Controls.Add(this.m_datePicker, 0, 0);
         this.m_table.Dock = System.Windows.Forms.DockStyle.Fill;
         this.m_table.Location = new System.Drawing.Point(0, 0);
         this.m_table.Name = "m_table";
         this.m_table.RowCount = 1;
         this.m_table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
         this.m_table.Size = new System.Drawing.Size(323, 21);
         this.m_table.TabIndex = 1;
         // 
         // m_numSeconds
         // 
         this.m_numSeconds.Dock = System.Windows.Forms.DockStyle.Fill;
         this.m_numSeconds.Location = new System.Drawing.Point(274, 0);
         this.m_numSeconds.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
         this.m_numSeconds.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
         this.m_numSeconds.Name = "m_numSeconds";
         this.m_numSeconds.Size = new System.Drawing.Size(48, 20);
         this.m_numSeconds.TabIndex = 3;
         // 
         // m_numMinutes
         // 
         this.m_numMinutes.Dock = System.Windows.Forms.DockStyle.Fill;
         this.m_numMinutes.Location = new System.Drawing.Point(224, 0);
         this.m_numMinutes.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
         this.m_numMinutes.Maximum = new decimal(new int[] {
            59,
            0,
            0,
            0});
         this.m_numMinutes.Name = "m_numMinutes";
         this.m_numMinutes.Size = new System.Drawing.Size(48, 20);
         this.m_numMinutes.TabIndex = 3;
         // 
         // m_numHours
         // 
         this.m_numHours.Dock = System.Windows.Forms.DockStyle.Fill;
         this.m_numHours.Location = new System.Drawing.Point(174, 0);
         this.m_numHours.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
         this.m_numHours.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
         this.m_numHours.Name = "m_numHours";
         this.m_numHours.Size = new System.Drawing.Size(48, 20);
         this.m_numHours.TabIndex = 2;
         // 
         // DateTimeBox
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.m_table);
         this.Name = "DateTimeBox";
         this.Size = new System.Drawing.Size(323, 21);
         this.m_table.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.m_numSeconds)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_numMinutes)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.m_numHours)).EndInit();
         this.ResumeLayout(false);

      }
      // InitializeComponent()
      #endregion control creation

      #region variables

      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;
      #endregion variables

      #region controls

      private NDateTimePicker m_datePicker;
      private TableLayoutPanel m_table;
      private NNumericUpDown m_numSeconds;
      private NNumericUpDown m_numMinutes;
      private NNumericUpDown m_numHours;

      #endregion
      // controls
   }
   // class DateTimeBox
}
// namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon

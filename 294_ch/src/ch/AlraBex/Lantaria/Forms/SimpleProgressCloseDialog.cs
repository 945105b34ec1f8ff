/*
 * Marquee progress dialog that one thread shows while another thread stops it or waits for it to
 * close. Two counters act as flags: m_loaded turns nonzero when OnFormLoaded runs after the first
 * idle pass or when the optional timeout elapses, and m_closed turns nonzero in OnClosed. Stop
 * waits for the load flag, marshals onto the UI thread, then pumps messages until m_delay.Duration
 * reaches 2000 before closing. Wait blocks its caller until the close flag is set. Unless a close
 * button is requested, the bottom panel is hidden and the window's close box is removed through
 * its class style.
 */
#region Using

using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Timers;
using DevExpress.XtraEditors;

using ch.AlraBex.Lantaria.Configuration;

#endregion

namespace ch.AlraBex.Lantaria.Forms
{
	public class SimpleProgressCloseDialog : LantariaDialogBox
	{
		#region Constants

		/// <summary>
		/// Class style bit ORed into CreateParams when no close button is wanted.
		/// </summary>
		private const int CP_NOCLOSE_BUTTON = 0x200;

		#endregion

		#region Fields

		/// <summary>
		/// Only zero versus nonzero matters; Interlocked increments publish the change to the
		/// polling threads.
		/// </summary>
		private int m_loaded;
		private int m_closed;
		private readonly Delay m_delay;
		private System.Timers.Timer m_timer;
		private readonly bool m_closeButtonVisible;
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.LabelControl lbl_operationName;
		private DevExpress.XtraEditors.MarqueeProgressBarControl m_marqueeProgressBarControl;
		private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanel;
		private DevExpress.XtraEditors.SimpleButton m_buttonClose;
		private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelBottom;

		#endregion

		#region Event Handlers

		public event System.EventHandler DialogTimeout;
		
		#endregion

		#region Properties

		public string OperationName
		{
			get { return lbl_operationName.Text; }
			// Replaces the two-character sequence backslash-n, so "Copying\nfiles" entered as
			// literal text shows on two lines.
			set { lbl_operationName.Text = value.Replace("\\n", Environment.NewLine); }
		}
		
		protected override CreateParams CreateParams
		{
			get
			{
				var result = base.CreateParams;
				// Read when the window handle is created, which happens after the constructor has
				// set m_closeButtonVisible.
				if (!m_closeButtonVisible) result.ClassStyle = result.ClassStyle | CP_NOCLOSE_BUTTON;
				return result;
			}
		}

		#endregion

		#region Construction

		private SimpleProgressCloseDialog()
		{
			InitializeComponent();
			m_delay = new Delay();
			m_loaded = 0;
			m_closed = 0;
		}

		public SimpleProgressCloseDialog(bool closeButtonVisible = false, int timeoutInSeconds = 0) : this()
		{
			m_closeButtonVisible = closeButtonVisible;
			if (!m_closeButtonVisible)
			{
				m_tableLayoutPanelBottom.Visible = false;
			}
			
			// A value of 0 or below means no timeout. For example, 30 gives an Interval of 30000
			// ms; with AutoReset false it fires once. The timer starts at construction, not when
			// the form is shown.
			if (timeoutInSeconds > 0)
			{
				m_timer = new System.Timers.Timer
				          {
				          	AutoReset = false,
				          	Interval = timeoutInSeconds * 1000,
				          };
				m_timer.Elapsed += OnTimerTimeout;
				m_timer.Start();
			}
		}
		
		#endregion
		
		public void Stop()
		{
			while (m_loaded == 0) Thread.Sleep(100);

			if (InvokeRequired)
			{
				// The re-entered call finds m_loaded already set, so it goes straight to the
				// UI-thread branch.
				BeginInvoke(new Action(Stop));
			}
			else
			{
				// Keeps the dialog up for a minimum span after load; DoEvents keeps it painting
				// and responsive while it waits.
				while (m_delay.Duration < 2000)
				{
					Application.DoEvents();
				}
				Close();
			}
		}

		public void Wait()
		{
			while (m_loaded == 0) Thread.Sleep(100);

			while (m_closed == 0)
			{
				Thread.Sleep(100);
			}
		}

		protected override void OnFormLoaded()
		{
			base.OnFormLoaded();

			Interlocked.Increment(ref m_loaded);
			// The delay is measured from the load, which is the span Stop checks.
			m_delay.Restart();
		}

		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);

			// Stopping and releasing the timer here means no timeout is raised after the form has
			// closed.
			if (m_timer != null)
			{
				m_timer.Stop();
				m_timer.Close();
				m_timer = null;
			}

			Interlocked.Increment(ref m_closed);
		}

		/// <summary>
		/// System.Timers.Timer raises Elapsed on a thread-pool thread, so DialogTimeout handlers
		/// run off the UI thread. Setting m_loaded also releases a Stop or Wait call still waiting
		/// for a load.
		/// </summary>
		private void OnTimerTimeout(object sender, EventArgs e)
		{
			Interlocked.Increment(ref m_loaded);
			if (DialogTimeout != null)
			{
				DialogTimeout(sender, EventArgs.Empty);
			}
		}

		private void ButtonCloseClick(object sender, EventArgs e)
		{
			Close();
		}

		#region Windows Forms Designer generated code

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			lbl_operationName = new DevExpress.XtraEditors.LabelControl();
			m_marqueeProgressBarControl = new DevExpress.XtraEditors.MarqueeProgressBarControl();
			m_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			m_tableLayoutPanelBottom = new System.Windows.Forms.TableLayoutPanel();
			m_buttonClose = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(m_marqueeProgressBarControl.Properties)).BeginInit();
			m_tableLayoutPanel.SuspendLayout();
			m_tableLayoutPanelBottom.SuspendLayout();
			SuspendLayout();
			// 
			// lbl_operationName
			// 
			lbl_operationName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			lbl_operationName.Dock = DockStyle.Fill;
			lbl_operationName.Location = new Point(3, 3);
			lbl_operationName.Name = "lbl_operationName";
			lbl_operationName.Padding = new Padding(3);
			lbl_operationName.Size = new Size(342, 19);
			lbl_operationName.TabIndex = 2;
			lbl_operationName.Text = "lbl_operationName";
			// 
			// m_marqueeProgressBarControl
			// 
			m_marqueeProgressBarControl.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			m_marqueeProgressBarControl.EditValue = 0;
			m_marqueeProgressBarControl.Location = new Point(3, 55);
			m_marqueeProgressBarControl.Name = "m_marqueeProgressBarControl";
			m_marqueeProgressBarControl.Size = new Size(342, 18);
			m_marqueeProgressBarControl.TabIndex = 3;
			// 
			// m_tableLayoutPanel
			// 
			m_tableLayoutPanel.ColumnCount = 1;
			m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			m_tableLayoutPanel.Controls.Add(m_marqueeProgressBarControl, 0, 1);
			m_tableLayoutPanel.Controls.Add(lbl_operationName, 0, 0);
			m_tableLayoutPanel.Controls.Add(m_tableLayoutPanelBottom, 0, 2);
			m_tableLayoutPanel.Dock = DockStyle.Fill;
			m_tableLayoutPanel.Location = new Point(3, 3);
			m_tableLayoutPanel.Name = "m_tableLayoutPanel";
			m_tableLayoutPanel.RowCount = 3;
			m_tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			m_tableLayoutPanel.RowStyles.Add(new RowStyle());
			m_tableLayoutPanel.RowStyles.Add(new RowStyle());
			m_tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
			m_tableLayoutPanel.Size = new Size(348, 106);
			m_tableLayoutPanel.TabIndex = 4;
			// 
			// m_tableLayoutPanelBottom
			// 
			m_tableLayoutPanelBottom.ColumnCount = 1;
			m_tableLayoutPanelBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			m_tableLayoutPanelBottom.Controls.Add(m_buttonClose, 0, 0);
			m_tableLayoutPanelBottom.Dock = DockStyle.Fill;
			m_tableLayoutPanelBottom.Location = new Point(0, 76);
			m_tableLayoutPanelBottom.Margin = new Padding(0);
			m_tableLayoutPanelBottom.Name = "m_tableLayoutPanelBottom";
			m_tableLayoutPanelBottom.RowCount = 1;
			m_tableLayoutPanelBottom.RowStyles.Add(new RowStyle());
			m_tableLayoutPanelBottom.Size = new Size(348, 30);
			m_tableLayoutPanelBottom.TabIndex = 5;
			// 
			// m_buttonClose
			// 
			m_buttonClose.Anchor = AnchorStyles.None;
			m_buttonClose.Location = new Point(136, 3);
			m_buttonClose.Name = "m_buttonClose";
			m_buttonClose.Size = new Size(75, 23);
			m_buttonClose.TabIndex = 4;
			m_buttonClose.Text = "&Close";
			m_buttonClose.Click += ButtonCloseClick;
			// 
			// SimpleProgressDialog
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			AutoSize = true;
			ClientSize = new Size(354, 112);
			Controls.Add(m_tableLayoutPanel);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Name = "SimpleProgressDialog";
			Padding = new Padding(3);
			SizeGripStyle = SizeGripStyle.Hide;
			Text = "SimpleProgressDialog";
			((System.ComponentModel.ISupportInitialize)(m_marqueeProgressBarControl.Properties)).EndInit();
			m_tableLayoutPanel.ResumeLayout(false);
			m_tableLayoutPanelBottom.ResumeLayout(false);
			ResumeLayout(false);
		}

		#endregion
	}
}

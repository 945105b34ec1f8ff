/*
 * Shows a progress dialog with operation text and an animated waiting bar while one operation
 * runs, and can raise DialogTimeout once after a given timeout. The thread that runs the operation
 * calls Stop, which waits until OnFormLoaded or the timer has incremented m_loaded, moves onto the
 * UI thread, and keeps pumping messages until the Delay restarted at load reaches 2000 before
 * closing. CanClose shows or hides a third layout row holding a close button. OnLoad starts the
 * bar, and OnClosed stops both the timer and the bar.
 */
#region Using Directives





using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.Threading;

using Nevron.UI.WinForm.Controls;


#endregion Using Directives

namespace ch.AlraBex.Lantaria.Dialogs
{
	public class SingleOperationMarqueeProgressDialog : LantariaDialogFormBase
	{
		#region Nested Types
		#endregion Nested Types

		#region Fields

		/// <summary>
		/// Height of the close-button row; CanClose adds or removes exactly this much from the form
		/// height.
		/// </summary>
		private const int CLOSE_ROW_HEIGHT = 29;

		private bool m_canClose;
		/// <summary>
		/// A counter used as a flag: nonzero once the form has loaded or the timeout fired, and
		/// incremented from both the UI and timer threads.
		/// </summary>
		private int m_loaded;
		/// <summary>
		/// Restarted in OnFormLoaded; Stop keeps the form open until its Duration reaches 2000.
		/// </summary>
		private readonly Delay m_delay;
		private System.Timers.Timer m_timer;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label m_lblOperation;
		private Nevron.UI.WinForm.Controls.NWaitingBar m_wbProgress;
		private System.Windows.Forms.TableLayoutPanel m_tblMasterLayout;
		private Nevron.UI.WinForm.Controls.NButton m_btnClose;

		#endregion

		#region Constructor

		private SingleOperationMarqueeProgressDialog()
		{
			InitializeComponent();
			m_delay = new Delay();
			m_loaded = 0;
		}

		public SingleOperationMarqueeProgressDialog(TimeSpan timeout) : this()
		{
			// A zero or negative timeout creates no timer, so m_timer stays null and DialogTimeout
			// is never raised.
			if (timeout > TimeSpan.Zero)
			{
				// AutoReset false makes it fire once; with no SynchronizingObject, Elapsed runs on
				// a thread-pool thread.
				m_timer = new System.Timers.Timer
					{
						AutoReset = false, 
						Interval = timeout.TotalMilliseconds
					};
				m_timer.Elapsed += OnTimerTimeout;
				m_timer.Start();
			}
		}

		#endregion

		#region Properties

		public string OperationText
		{
			get => m_lblOperation.Text;
			set => m_lblOperation.Text = value;
		}

		/// <summary>
		/// Clients of this control may change this property
		/// if they have performed the operation.
		/// </summary>
		public bool CanClose
		{
			get => m_canClose;
			set
			{
				// Without this guard, setting true twice would add 29 to Height twice while the
				// row height stays 29.
				if (value != m_canClose)
				{
					ControlBox = value;
					if (value)
					{
						m_tblMasterLayout.RowStyles[2].Height = CLOSE_ROW_HEIGHT;
						Height += CLOSE_ROW_HEIGHT;
					}
					else
					{
						m_tblMasterLayout.RowStyles[2].Height = 0;
						Height -= CLOSE_ROW_HEIGHT;
					}
					m_canClose = value;
				}
			}
		}

		#endregion

		#region Events

		#region DialogTimeout Event

		/// <summary>
		/// Event raised when the dialog times out.
		/// </summary>
		public event EventHandler DialogTimeout;
		#endregion

		#endregion

		#region Methods

		/// <summary>
		/// This function looks strange. The reason might not be
		/// obvious: we can't stop the window while it's loading.
		/// The Thread.Sleep() part of the problem: the thread
		/// that's calling the dialog is executing this function.
		/// If we look magical for 2 seconds _after loading_,
		/// everyone's happy.
		/// </summary>
		public void Stop()
		{
			// Polls every 100 ms on the caller's thread until load or timeout has incremented
			// m_loaded.
			while (m_loaded == 0)
			{
				Thread.Sleep(100);
			}

			if (InvokeRequired)
			{
				// Re-enters Stop on the UI thread; m_loaded is already nonzero, so the first loop
				// exits at once.
				BeginInvoke(new Action(Stop));
				return;
			}
			
			// Example: loaded at 0, Stop reaches here at 500, and DoEvents keeps the bar animating
			// until about 2000, then the form closes.
			while (m_delay.Duration < 2000)
			{
				Application.DoEvents();
			}
			Close();
		}

		protected override void OnFormLoaded()
		{
			base.OnFormLoaded();
			// Interlocked, because OnTimerTimeout can increment at the same moment from the timer
			// thread.
			Interlocked.Increment(ref m_loaded);
			m_delay.Restart();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			m_wbProgress.BeginWait();
		}

		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);
			
			if (m_timer != null)
			{
				m_timer.Stop();
				m_timer.Close();
				m_timer = null;
			}
			m_wbProgress.EndWait();
		}

		private void OnTimerTimeout(object sender, EventArgs e)
		{
			// Also releases a waiting Stop when the form never loaded.
			Interlocked.Increment(ref m_loaded);
			//
			// Pin the 'DialogTimeout' event to ensure thread safety.
			//

			var dialogTimeout = DialogTimeout;
			// sender is the timer, not the dialog, and handlers run off the UI thread.
			dialogTimeout?.Invoke(sender, EventArgs.Empty);
		}

		private void OnCloseClick(object sender, EventArgs e)
		{
			Close();
		}
		#endregion

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}

				// Covers a dialog disposed without ever being closed; OnClosed nulls m_timer, so
				// it is not closed twice.
				if (m_timer != null)
				{
					m_timer.Stop();
					m_timer.Close();
					m_timer = null;
				}
			}
			base.Dispose(disposing);
		}
		#endregion Dispose

		#region Windows Form Desinger generated code

		/// <summary>
		/// Required designer method - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_lblOperation = new System.Windows.Forms.Label();
			this.m_wbProgress = new Nevron.UI.WinForm.Controls.NWaitingBar();
			this.m_tblMasterLayout = new System.Windows.Forms.TableLayoutPanel();
			this.m_btnClose = new Nevron.UI.WinForm.Controls.NButton();
			this.m_tblMasterLayout.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_lblOperation
			// 
			this.m_lblOperation.AutoSize = true;
			this.m_tblMasterLayout.SetColumnSpan(this.m_lblOperation, 2);
			this.m_lblOperation.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_lblOperation.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.m_lblOperation.Location = new System.Drawing.Point(3, 0);
			this.m_lblOperation.Name = "m_lblOperation";
			this.m_lblOperation.Size = new System.Drawing.Size(323, 49);
			this.m_lblOperation.TabIndex = 1;
			// 
			// m_wbProgress
			// 
			this.m_tblMasterLayout.SetColumnSpan(this.m_wbProgress, 2);
			this.m_wbProgress.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_wbProgress.Location = new System.Drawing.Point(3, 52);
			this.m_wbProgress.Name = "m_wbProgress";
			this.m_wbProgress.Palette.Scheme = Nevron.UI.WinForm.Controls.ColorScheme.Default;
			this.m_wbProgress.Palette.CheckedDark = System.Drawing.Color.FromArgb(208, 221, 242);
			this.m_wbProgress.Palette.CheckedLight = System.Drawing.Color.FromArgb(208, 221, 242);
			this.m_wbProgress.Palette.ControlBorder = System.Drawing.Color.FromArgb(127, 157, 185);
			this.m_wbProgress.Palette.ControlDark = System.Drawing.Color.FromArgb(214, 211, 205);
			this.m_wbProgress.Palette.ControlLight = System.Drawing.Color.FromArgb(248, 247, 240);
			this.m_wbProgress.Palette.Highlight = System.Drawing.SystemColors.Highlight;
			this.m_wbProgress.Palette.HighlightDark = System.Drawing.Color.FromArgb(174, 196, 232);
			this.m_wbProgress.Palette.HighlightLight = System.Drawing.Color.FromArgb(174, 196, 232);
			this.m_wbProgress.Palette.Menu = System.Drawing.Color.FromArgb(255, 255, 255);
			this.m_wbProgress.Palette.PressedLight = System.Drawing.Color.FromArgb(193, 210, 238);
			this.m_wbProgress.Palette.SecondaryBorder = System.Drawing.Color.FromArgb(250, 250, 250);
			this.m_wbProgress.Palette.SelectedBorder = System.Drawing.Color.FromArgb(17, 35, 66);
			this.m_wbProgress.Palette.Window = System.Drawing.SystemColors.Window;
			this.m_wbProgress.Size = new System.Drawing.Size(323, 14);
			this.m_wbProgress.TabIndex = 2;
			// 
			// m_tblMasterLayout
			// 
			this.m_tblMasterLayout.ColumnCount = 2;
			this.m_tblMasterLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tblMasterLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.m_tblMasterLayout.Controls.Add(this.m_lblOperation, 0, 0);
			this.m_tblMasterLayout.Controls.Add(this.m_wbProgress, 0, 1);
			this.m_tblMasterLayout.Controls.Add(this.m_btnClose, 1, 2);
			this.m_tblMasterLayout.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tblMasterLayout.Location = new System.Drawing.Point(5, 5);
			this.m_tblMasterLayout.Name = "m_tblMasterLayout";
			this.m_tblMasterLayout.RowCount = 3;
			this.m_tblMasterLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tblMasterLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.m_tblMasterLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
			this.m_tblMasterLayout.Size = new System.Drawing.Size(329, 69);
			this.m_tblMasterLayout.TabIndex = 3;
			// 
			// m_btnClose
			// 
			this.m_btnClose.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_btnClose.Location = new System.Drawing.Point(248, 72);
			this.m_btnClose.Name = "m_btnClose";
			this.m_btnClose.Palette.Scheme = Nevron.UI.WinForm.Controls.ColorScheme.Default;
			this.m_btnClose.Palette.CheckedDark = System.Drawing.Color.FromArgb(208, 221, 242);
			this.m_btnClose.Palette.CheckedLight = System.Drawing.Color.FromArgb(208, 221, 242);
			this.m_btnClose.Palette.ControlBorder = System.Drawing.Color.FromArgb(127, 157, 185);
			this.m_btnClose.Palette.ControlDark = System.Drawing.Color.FromArgb(214, 211, 205);
			this.m_btnClose.Palette.ControlLight = System.Drawing.Color.FromArgb(248, 247, 240);
			this.m_btnClose.Palette.Highlight = System.Drawing.SystemColors.Highlight;
			this.m_btnClose.Palette.HighlightDark = System.Drawing.Color.FromArgb(174, 196, 232);
			this.m_btnClose.Palette.HighlightLight = System.Drawing.Color.FromArgb(174, 196, 232);
			this.m_btnClose.Palette.Menu = System.Drawing.Color.FromArgb(255, 255, 255);
			this.m_btnClose.Palette.PressedLight = System.Drawing.Color.FromArgb(193, 210, 238);
			this.m_btnClose.Palette.SecondaryBorder = System.Drawing.Color.FromArgb(250, 250, 250);
			this.m_btnClose.Palette.SelectedBorder = System.Drawing.Color.FromArgb(17, 35, 66);
			this.m_btnClose.Palette.Window = System.Drawing.SystemColors.Window;
			this.m_btnClose.Size = new System.Drawing.Size(78, 1);
			this.m_btnClose.TabIndex = 3;
			this.m_btnClose.Text = ">>";
			this.m_btnClose.UseVisualStyleBackColor = false;
			this.m_btnClose.Click += new System.EventHandler(this.OnCloseClick);
			// 
			// SingleOperationMarqueeProgressDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(339, 79);
			this.Controls.Add(this.m_tblMasterLayout);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "DeterminedProgressDialog";
			this.Palette.Scheme = Nevron.UI.WinForm.Controls.ColorScheme.Default;
			this.Palette.CheckedDark = System.Drawing.Color.FromArgb(208, 221, 242);
			this.Palette.CheckedLight = System.Drawing.Color.FromArgb(208, 221, 242);
			this.Palette.ControlBorder = System.Drawing.Color.FromArgb(127, 157, 185);
			this.Palette.ControlDark = System.Drawing.Color.FromArgb(214, 211, 205);
			this.Palette.ControlLight = System.Drawing.Color.FromArgb(248, 247, 240);
			this.Palette.Highlight = System.Drawing.SystemColors.Highlight;
			this.Palette.HighlightDark = System.Drawing.Color.FromArgb(174, 196, 232);
			this.Palette.HighlightLight = System.Drawing.Color.FromArgb(174, 196, 232);
			this.Palette.Menu = System.Drawing.Color.FromArgb(255, 255, 255);
			this.Palette.PressedLight = System.Drawing.Color.FromArgb(193, 210, 238);
			this.Palette.SecondaryBorder = System.Drawing.Color.FromArgb(250, 250, 250);
			this.Palette.SelectedBorder = System.Drawing.Color.FromArgb(17, 35, 66);
			this.Palette.Window = System.Drawing.SystemColors.Window;
			this.Sizable = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "AlraBex USB Driver";
			this.m_tblMasterLayout.ResumeLayout(false);
			this.m_tblMasterLayout.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}

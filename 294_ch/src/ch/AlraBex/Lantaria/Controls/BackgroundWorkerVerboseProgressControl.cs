/*
 * Wraps a verbose progress control and feeds it from an IBackgroundWorker. Assigning the
 * BackgroundWorker property subscribes to the worker's progress, completion and information
 * events. Each handler then updates the inner control's sub-task text, percentage, message log or
 * final state. StartBackgroundWorker runs the assigned worker only when it is idle, and Reset
 * clears the inner control. A worker must be assigned before starting, and replacing one while it
 * is busy throws.
 */
using System;
using System.ComponentModel;

using DevExpress.XtraEditors;

using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Winform.Properties;


namespace ch.AlraBex.Lantaria.Controls
{
	using Resources = ch.AlraBex.Lantaria.Winform.Properties.Resources;
	public class BackgroundWorkerVerboseProgressControl : XtraUserControl
	{
		#region Private Members

		/// <summary>
		/// The worker currently subscribed to; it is null until one is assigned, and the three
		/// handlers below are attached to exactly this instance.
		/// </summary>
		IBackgroundWorker m_backgroundWorker;

		#endregion private members

		#region Public Properties

		public IBackgroundWorker BackgroundWorker
		{
			get => m_backgroundWorker;
            set
            {
                // Unhooking the previous worker first keeps its events from reaching this control
                // after it has been replaced.
                if (m_backgroundWorker != null)
                {
                    // Swapping out a running worker is refused, because its remaining progress and
                    // completion events would no longer be shown.
                    if (m_backgroundWorker.IsBusy)
                    {
                        throw new InvalidOperationException(global::StringTable.Get(25297));
                    }
                    m_backgroundWorker.ProgressChanged -= OnBackgroundWorkerProgressChanged;
                    m_backgroundWorker.RunWorkerCompleted -= OnBackgroundWorkerRunWorkerCompleted;
                    m_backgroundWorker.InformationGenerated -= OnBackgroundWorkerInformationGenerated;
                    m_backgroundWorker = null;
                }

                // Assigning null only detaches the old worker; the inner control keeps whichever
                // determinate mode it last had.
                if (value != null)
                {
                    m_backgroundWorker = value;
                    m_backgroundWorker.ProgressChanged += OnBackgroundWorkerProgressChanged;
                    m_backgroundWorker.RunWorkerCompleted += OnBackgroundWorkerRunWorkerCompleted;
                    m_backgroundWorker.InformationGenerated += OnBackgroundWorkerInformationGenerated;

                    // The progress bar mode is copied once, at assignment, so a later change on
                    // the worker is not picked up.
                    m_verboseProgressControl.IsProgressBarDeterminate = m_backgroundWorker.IsProgressDeterminate;
                }
            }
        }

        #endregion

        #region Construction and Destruction
		public BackgroundWorkerVerboseProgressControl()
        {
            InitializeComponent();
        }

        #endregion


        #region Public Methods

        public void Reset()
        {
            m_verboseProgressControl.Reset();
        }

        public void StartBackgroundWorker()
        {
            // Does nothing if no worker is assigned or the worker is already running, so a second
            // call cannot start an overlapping run.
            if (BackgroundWorker != null && !BackgroundWorker.IsBusy)
            {
                BackgroundWorker.RunAsync();
            }
        }
        #endregion Public Methods

        #region Event Methods
        void OnBackgroundWorkerRunWorkerCompleted(object sender, CompletionProgressChangedEventArgs runWorkerCompletedEventArgs)
        {
            // Every handler wraps its work in InvokeIfRequired on the inner control, since worker
            // events need not arrive on the UI thread.
            m_verboseProgressControl.InvokeIfRequired(() =>
            {
                // An error takes precedence over cancellation: if the error message is set and
                // Cancelled is also true, only the error path runs.
                if (runWorkerCompletedEventArgs.ErrorMessage != null)
                {
                    m_verboseProgressControl.SetErrorMessage(runWorkerCompletedEventArgs.ErrorMessage);
                    m_verboseProgressControl.AddVerboseMessage(Resources.VerboseProgressControl_ErrorVerboseMessage);
                }
                else if (runWorkerCompletedEventArgs.Cancelled)
                {
                    // SetCompleted receives true for a cancelled run and false for a normal
                    // finish; only the cancelled and error paths also append a log line.
                    m_verboseProgressControl.SetCompleted(true);
                    m_verboseProgressControl.AddVerboseMessage(Resources.VerboseProgressControl_CancelledVerboseMessage);
                }
                else // completed
				{
                    m_verboseProgressControl.SetCompleted(false);
                }
            });
        }

		void OnBackgroundWorkerProgressChanged(object sender, VerboseProgressChangedEventArgs verboseProgressChangedEventArgs)
        {
            m_verboseProgressControl.InvokeIfRequired(() =>
            {
                m_verboseProgressControl.SubTaskText = verboseProgressChangedEventArgs.SubTask;
                m_verboseProgressControl.ProgressBarPercentage = verboseProgressChangedEventArgs.ProgressPercentage;
                // Sub-task text and percentage change on every event, but the log changes only for
                // a non-empty message; IsVerboseMessageUpdate rewrites the last line instead of
                // appending a new one.
                if (!string.IsNullOrEmpty(verboseProgressChangedEventArgs.VerboseMessage))
                {
                    if (verboseProgressChangedEventArgs.IsVerboseMessageUpdate)
                    {
                        m_verboseProgressControl.UpdateLastVerboseMessage(verboseProgressChangedEventArgs.VerboseMessage);
                    }
                    else
                    {
                        m_verboseProgressControl.AddVerboseMessage(verboseProgressChangedEventArgs.VerboseMessage);
                    }
                }
            });
        }

        /// <summary>
        /// Free-form information from the worker is always appended as a new log line.
        /// </summary>
        void OnBackgroundWorkerInformationGenerated(object sender, string s)
        {
            m_verboseProgressControl.InvokeIfRequired(() =>
            {
                m_verboseProgressControl.AddVerboseMessage(s);
            });
        }
        #endregion Event Methods


        #region WinForm Designer

        /// <summary>
        /// Disposes the designer container; the inner controls are children of this control and are
        /// disposed through base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a table that fills this control and docks the inner progress control in its
        /// top-left cell, starting indeterminate until a worker is assigned.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_verboseProgressControl = new VerboseProgressControl();
            this.m_tableLayoutPanelMain.SuspendLayout();
            this.SuspendLayout();
            //
            // m_tableLayoutPanelMain
            //
            this.m_tableLayoutPanelMain.ColumnCount = 1;
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelMain.Controls.Add(this.m_verboseProgressControl, 0, 0);
            this.m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelMain.Name = global::StringTable.Get(25275);
            this.m_tableLayoutPanelMain.RowCount = 1;
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelMain.Size = new System.Drawing.Size(540, 300);
            this.m_tableLayoutPanelMain.TabIndex = 0;
            //
            // m_verboseProgressControl
            //
            this.m_verboseProgressControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_verboseProgressControl.IsProgressBarDeterminate = false;
            this.m_verboseProgressControl.Location = new System.Drawing.Point(3, 3);
            this.m_verboseProgressControl.Name = global::StringTable.Get(25232);
            this.m_verboseProgressControl.Size = new System.Drawing.Size(534, 294);
            this.m_verboseProgressControl.SubTaskText = "";
            this.m_verboseProgressControl.TabIndex = 0;
            //
            // BackgroundWorkerVerboseProgressControl
            //
            this.Controls.Add(this.m_tableLayoutPanelMain);
            this.Name = global::StringTable.Get(25227);
            this.m_tableLayoutPanelMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMain;
		/// <summary>
		/// The inner control that shows the progress bar, sub-task text and message log; every
		/// event handler writes to it.
		/// </summary>
		private VerboseProgressControl m_verboseProgressControl;
		#endregion WinForm Designer
	}
}

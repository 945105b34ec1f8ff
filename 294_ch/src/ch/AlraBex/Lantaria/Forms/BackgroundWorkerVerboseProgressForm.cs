/*
 * A dialog that hosts a progress control for an IBackgroundWorker and follows its events to enable
 * Finish once the worker is idle and Cancel while it runs with no pending cancellation. The worker
 * can be started on load, cancelled with Cancel, and the form is disposed by Finish.
 * BackgroundWorkerCancelled reports a user cancellation or a completion with an error message.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Forms
{
	public partial class BackgroundWorkerVerboseProgressForm : LantariaDialogBox
	{
		private readonly bool m_autoStartBackgroundWorker;

		public IBackgroundWorker BackgroundWorker
		{
			get { return m_backgroundWorkerVerboseProgressControl.BackgroundWorker; }
			// Handlers move from the old worker to the new one; the early return on the same value
			// avoids subscribing twice, and a null value returns before UpdateButtonStates, which
			// reads the worker.
			set
			{
				if (m_backgroundWorkerVerboseProgressControl.BackgroundWorker == value)
				{
					return;
				}

				if (m_backgroundWorkerVerboseProgressControl.BackgroundWorker != null)
				{
					m_backgroundWorkerVerboseProgressControl.BackgroundWorker.ProgressChanged -= OnBackgroundWorkerRunWorkerProgressChanged;
					m_backgroundWorkerVerboseProgressControl.BackgroundWorker.RunWorkerCompleted -= OnBackgroundWorkerRunWorkerCompleted;
				}

				m_backgroundWorkerVerboseProgressControl.BackgroundWorker = value;

				if (value == null)
				{
					return;
				}

				m_backgroundWorkerVerboseProgressControl.BackgroundWorker.ProgressChanged += OnBackgroundWorkerRunWorkerProgressChanged;
				m_backgroundWorkerVerboseProgressControl.BackgroundWorker.RunWorkerCompleted += OnBackgroundWorkerRunWorkerCompleted;

				UpdateButtonStates();
			}
		}

		public bool BackgroundWorkerCancelled { get; private set; }

		public BackgroundWorkerVerboseProgressForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The parameterless constructor leaves the auto-start flag false, so OnLoad then starts
		/// nothing.
		/// </summary>
		public BackgroundWorkerVerboseProgressForm(IBackgroundWorker backgroundWorker, bool autoStartBackgroundWorker = false) : this()
		{
			BackgroundWorker = backgroundWorker;
			m_autoStartBackgroundWorker = autoStartBackgroundWorker;
		}

		private void UpdateButtonStates()
		{
			m_buttonFinish.Enabled = !m_backgroundWorkerVerboseProgressControl.BackgroundWorker.IsBusy;
			m_buttonCancel.Enabled = m_backgroundWorkerVerboseProgressControl.BackgroundWorker.IsBusy && !m_backgroundWorkerVerboseProgressControl.BackgroundWorker.CancellationPending;
		}

		private void OnLoad(object sender, EventArgs e)
		{
			if (m_autoStartBackgroundWorker)
			{
				m_backgroundWorkerVerboseProgressControl.StartBackgroundWorker();
				if (BackgroundWorker != null)
				{
					UpdateButtonStates();
				}
			}
		}
		
		private void OnButtonCancelClick(object sender, EventArgs e)
		{
			if (BackgroundWorker != null)
			{
				BackgroundWorker.CancelAsync();
				// A pending cancellation then disables Cancel, while Finish stays off until the
				// worker stops.
				BackgroundWorkerCancelled = true;
				UpdateButtonStates();
			}
		}
		
		private void OnButtonFinishClick(object sender, EventArgs e)
		{
			Dispose();
		}

		private void OnBackgroundWorkerRunWorkerProgressChanged(object sender, VerboseProgressChangedEventArgs e)
		{
			// Worker events may arrive off the UI thread, so button updates are marshalled to it.
			this.InvokeIfRequired(UpdateButtonStates);
		}

		private void OnBackgroundWorkerRunWorkerCompleted(object sender, CompletionProgressChangedEventArgs e)
		{
			this.InvokeIfRequired(UpdateButtonStates);
			// The |= keeps a user cancellation already recorded; a non-empty error message also
			// counts as cancelled.
			BackgroundWorkerCancelled |= !string.IsNullOrEmpty(e.ErrorMessage);
		}
	}
}

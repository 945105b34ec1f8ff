/*
 * Runs a delegate on a BackgroundWorker thread while a modal progress dialog blocks the parent
 * form. The work handler reports progress 0, which the worker posts to the starting thread, where
 * the dialog is shown. It then runs the delegate and logs any exception without rethrowing. On
 * completion the dialog is disposed, which ends its modal display.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Forms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Utils
{
    public class AsyncOperationExecutor : BackgroundWorker
    {
        private readonly Form m_parentForm;
        private readonly ThreadStart m_handler;
        private readonly Logger _logger;

        private readonly SimpleProgressDialog m_simpleProgressDialog;

        public AsyncOperationExecutor(Form parentForm, string windowTitle, string waitingMessage, ThreadStart handler, Logger logger)
        {
            m_parentForm = parentForm;
            m_handler = handler;
            _logger = logger;
            m_simpleProgressDialog = new SimpleProgressDialog(windowTitle, waitingMessage);
            WorkerReportsProgress = true;
            WorkerSupportsCancellation = true;
            DoWork += OnDoWork;
            ProgressChanged += OnProgressChanged;
            RunWorkerCompleted += OnRunWorkerCompleted;
        }

        public void ExecuteAsyncOperation()
        {
            RunWorkerAsync();
        }

        private void OnDoWork(object sender, DoWorkEventArgs e)
        {
            // Reporting 0 is what opens the dialog; ReportProgress only posts the event, so the
            // delegate starts without waiting for the modal loop to begin.
            ReportProgress(0);
            try
            {
                m_handler();
            }
            catch (Exception exception)
            {
                _logger.Error(exception);
            }
        }
        private void OnProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage == 0)
            {
                m_simpleProgressDialog.ShowDialog(m_parentForm);
            }
        }
        private void OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            m_simpleProgressDialog.Dispose();
        }
    }
}

/*
 * Provides a wizard progress page that runs an operation through a background worker supplied by a
 * subclass and locks the wizard buttons until that worker reports completion. On activation the
 * worker is created once. A log writer is attached when LogProgress asks for one, and the
 * completion handler is subscribed. While the flag m_isRunning is set, only Cancel is offered, and
 * a cancel request is passed to the base and then held back so the page stays open. On completion
 * the UI thread re-enables Next and Finish and sets the title to canceled, error or completed. The
 * subclass hooks then run, and the worker and writer are disposed.
 */
namespace ch.AlraBex.Lantaria.DataManagement.Winform
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    using ch.AlraBex.Lantaria;
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Controls;
    using ch.AlraBex.Lantaria.DataManagement;
    using ch.AlraBex.Lantaria.Forms.Wizard;
    using ch.AlraBex.Lantaria.Threading;

    public class DataManagementOperationProgressWizardControl : WizardProgressPane
    {
        /// <summary>
        /// Set when a worker is created and cleared in the completion handler; it decides which of
        /// Cancel, Next and Finish are allowed.
        /// </summary>
        private bool m_isRunning;

        /// <summary>
        /// Created only when LogProgress is true and the subclass returns one; it is bound to the
        /// current worker and disposed together with it on completion.
        /// </summary>
        protected IBackgroundWorkerTextWriter BackgroundWorkerTextWriter;

        private IContainer components = null;

        [Obsolete("Designer only", true)]
        public DataManagementOperationProgressWizardControl() : base()
        {
            this.InitializeComponent();
        }

        public DataManagementOperationProgressWizardControl(string shortDescription) : base(shortDescription)
        {
            this.InitializeComponent();
        }

        protected virtual string ProgressPageErrorMessage
        {
            get { return Properties.Resource.ProgressPage_Error; }
        }

        protected virtual bool LogProgress
        {
            get { return false; }
        }

        public override void OnActivatedChanged(WizardUserControlChangedEventArgs e)
        {
            // The worker is created only when none exists. The completion handler disposes it but
            // does not clear the property, so a later activation reuses the finished worker and
            // m_isRunning stays false.
            if (this.BackgroundWorker == null)
            {
                this.BackgroundWorker = this.CreateBackgroundWorker();

                if (this.BackgroundWorker == null)
                {
                    // With no worker from the subclass, the method returns before the base
                    // activation and before any button state is set.
                    return;
                }

                if (this.LogProgress)
                {
                    this.BackgroundWorkerTextWriter = this.CreateBackgroundWorkerTextWriter();

                    if (this.BackgroundWorkerTextWriter != null)
                    {
                        this.BackgroundWorkerTextWriter.BackgroundWorker = this.BackgroundWorker;
                    }
                }

                this.BackgroundWorker.RunWorkerCompleted += this.OnBackgroundWorkerRunWorkerCompleted;

                this.m_isRunning = true;
            }

            base.OnActivatedChanged(e);

            // While running, only Cancel is allowed; once finished, Next and Finish are allowed
            // and Cancel is not.
            this.AllowCancel = this.m_isRunning;

            this.AllowNext = !this.m_isRunning;

            this.AllowFinish = !this.m_isRunning;
        }

        /// <summary>
        /// When nothing is running, the base is not called and e.Cancel is left unchanged, so the
        /// wizard's cancel goes ahead without interference.
        /// </summary>
        public override void OnWizardCanceled(CancelEventArgs e)
        {
            if (this.m_isRunning)
            {
                base.OnWizardCanceled(e);

                // Marking the event canceled keeps the wizard on this page until the worker
                // finishes. Disabling Cancel blocks a second request.
                e.Cancel = true;

                this.AllowCancel = false;
            }
        }

        protected virtual IBackgroundWorker CreateBackgroundWorker()
        {
            return null;
        }

        protected virtual IBackgroundWorkerTextWriter CreateBackgroundWorkerTextWriter()
        {
            return null;
        }

        protected virtual void HandleBackgroundWorkerCancelled()
        {
        }

        protected virtual void HandleBackgroundWorkerCompleted()
        {
        }

        private void OnBackgroundWorkerRunWorkerCompleted(object sender, CompletionProgressChangedEventArgs e)
        {
            // The completion event may arrive off the UI thread, so the state and control changes
            // are marshalled through InvokeIfRequired.
            this.InvokeIfRequired(
                () =>
                    {
                        this.m_isRunning = false;

                        this.AllowCancel = false;

                        this.AllowNext = true;
                        this.AllowFinish = true;

                        // Cancellation is checked first, so a canceled run shows the canceled
                        // title even if it also carries an error message.
                        if (e.Cancelled)
                        {
                            this.Title = Properties.Resource.ProgressPage_Canceled;
                        }
                        else if (e.ErrorMessage != null)
                        {
                            this.Title = this.ProgressPageErrorMessage;
                        }
                        else
                        {
                            this.Title = Properties.Resource.ProgressPage_Completed;
                        }
                    });

            // The hooks run outside the marshalled block, on the thread that raised the event. A
            // run that ended with an error message goes to HandleBackgroundWorkerCompleted.
            if (e.Cancelled)
            {
                this.HandleBackgroundWorkerCancelled();
            }
            else
            {
                this.HandleBackgroundWorkerCompleted();
            }

            // Free last configured background worker and associated text writer.

            this.BackgroundWorkerTextWriter?.Dispose();

            // Disposal happens after the hooks, so they can still use the worker and writer.
            this.BackgroundWorker?.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // DataManagementOperationProgressWizardControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "DataManagementOperationProgressWizardControl";
            ResumeLayout(false);
        }

        #endregion
    }
}

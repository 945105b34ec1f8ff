/*
 * Shows a dialog without a close button while a background thread runs the supplied Action to
 * produce a configuration. OnLoad starts that thread. Execute stores either the result in
 * Configuration or the caught exception in LoadingException, then closes the form on the UI
 * thread. Operations passes straight through to the embedded progress control, which follows those
 * operations' events.
 */
using System;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.Client.DataInterfaces.Controls;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Forms
{
    public class LoadingConfigurationProgressForm : LantariaDialogBox
    {
        #region static fields

        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(LoadingConfigurationProgressForm));

        #endregion

        #region constructors

        public LoadingConfigurationProgressForm()
        {
            InitializeComponent();
        }

        #endregion

        #region properties overriden

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                // This window class style hides the close button, so closing is left to Execute
                // once loading ends.
                createParams.ClassStyle |= CP_NOCLOSE_BUTTON;
                return createParams;
            }
        }

        #endregion

        #region properties

        public IOperationInfo[] Operations
        {
            get
            {
                return m_loadConfControl.Operations;
            }
            set
            {
                m_loadConfControl.Operations = value;
            }
        }

        /// <summary>
        /// Runs on the background thread started by OnLoad; if it is left null, the resulting
        /// exception is caught and stored in LoadingException.
        /// </summary>
        public Func<LantariaConfiguration> Action { get; set; }

        public LantariaConfiguration Configuration { get; private set; }

        public Exception LoadingException { get; private set; }

        #endregion

        #region onXyz methods

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Loading runs off the UI thread so the form can keep painting progress updates.
            MonitoredThread monitoredThread = new MonitoredThread(Execute, "Configuration reading thread", true);
            monitoredThread.Thread.Start();
        }

        #endregion

        #region others

        private void Execute()
        {
            try
            {
                Configuration = Action();
            }
            // catch all known and even unknown exception !!!
            catch (Exception ex)
            {
                _logger.Error(ex);
                LoadingException = ex;
            }
            finally
            {
                // Close is marshalled to the UI thread and runs after success and failure alike;
                // callers read Configuration or LoadingException after the dialog ends.
                Invoke(new Action(Close));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private const int CP_NOCLOSE_BUTTON = 512;
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private LoadingConfigurationProgressControl m_loadConfControl;

        private void InitializeComponent()
        {
            tableLayoutPanel1 = new TableLayoutPanel();
            m_loadConfControl = new LoadingConfigurationProgressControl();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();

            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanel1.Controls.Add(m_loadConfControl, 0, 0);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new System.Drawing.Size(292, 270);
            tableLayoutPanel1.TabIndex = 0;

            m_loadConfControl.Dock = DockStyle.Fill;
            m_loadConfControl.Location = new System.Drawing.Point(3, 3);
            m_loadConfControl.Name = "m_loadConfControl";
            m_loadConfControl.Operations = new IOperationInfo[] { };
            m_loadConfControl.Size = new System.Drawing.Size(286, 264);
            m_loadConfControl.TabIndex = 0;

            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(292, 270);
            Controls.Add(tableLayoutPanel1);
            Name = "LoadingConfigurationProgressForm";
            Text = "Loading Configuration";
            tableLayoutPanel1.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
    }
}

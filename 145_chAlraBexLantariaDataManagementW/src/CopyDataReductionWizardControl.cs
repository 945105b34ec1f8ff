namespace ch.AlraBex.Lantaria.DataManagement.Winform
{
    using System;

    using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement;
    using ch.AlraBex.Lantaria.DataManagement.Winform.Properties;
    using ch.AlraBex.Lantaria.Forms.Wizard;

    /// <summary>
    /// Copy Datarepository Wizard Control
    /// </summary>
    public class CopyDataReductionWizardControl : ch.AlraBex.Lantaria.Controls.WizardContentPaneBase
    {
        #region Fields

        private System.ComponentModel.IContainer components;

        private ch.AlraBex.Lantaria.Controls.DataReductionControl m_dataReductionControl;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CopyDataReductionWizardControl"/> class.
        /// </summary>
        public CopyDataReductionWizardControl(DataReductionOptions dataReductionOptions) : base(Resource.CopyDataReductionPage_Instruction)
        {
            // The options object is handed straight to the reduction control, so a null is
            // rejected here before the designer code runs.
            if (dataReductionOptions is null)
            {
                throw new ArgumentNullException(nameof(dataReductionOptions));
            }

            this.InitializeComponent();
            this.m_dataReductionControl.DataReductionOptions = dataReductionOptions;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Called when this WizardUserControl is activated.
        /// </summary>
        /// <param name="e">The <see cref="WizardUserControlChangedEventArgs"/> that contains the event data.</param>
        public override void OnActivatedChanged(WizardUserControlChangedEventArgs e)
        {
            base.OnActivatedChanged(e);

            // Filling the view would otherwise raise change notifications that trigger validation
            // against a half-filled control.
            this.DisableControlChangeNotification();

            try
            {
                // The finally block re-enables notifications even if filling the view throws, so
                // later edits still update the Next button.
                this.m_dataReductionControl.PopulateViewFromModel();
            }
            finally
            {
                this.EnableControlChangeNotification();
            }

            // Next is only enabled once the freshly loaded values pass validation.
            this.AllowNext = this.OnValidated();
        }

        /// <summary>
        /// Called when this WizardUserControl is de-activated.
        /// </summary>
        /// <param name="e">The <see cref="WizardUserControlChangingEventArgs"/> that contains the event data.</param>
        public override void OnDeactivated(WizardUserControlChangingEventArgs e)
        {
            base.OnDeactivated(e);
            // Edits are written back to the shared options object when leaving the page, whichever
            // direction the wizard moves.
            this.m_dataReductionControl.PopulateModelFromView();
        }

        #endregion

        #region Methods

        /// <summary>
        /// This method is invoked by the wizard to verify if the wizard can move to the next page.
        /// </summary>
        /// <returns>
        /// True means you can move to the next page.
        /// </returns>
        public override bool OnValidated()
        {
            this.ClearErrors();

            // Errors are cleared first so that only the messages raised by this validation pass
            // remain shown.
            return base.OnValidated() && this.m_dataReductionControl.OnValidated();
        }

        /// <summary>
        /// Updates the UI visual to represent control state.
        /// </summary>
        protected override void UpdateControlState(object sender)
        {
            this.AllowNext = this.OnValidated();
        }

        #endregion

        #region Designer

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.m_dataReductionControl = new ch.AlraBex.Lantaria.Controls.DataReductionControl();
            this.SuspendLayout();
            // 
            // m_dataReductionControl
            // 
            this.m_dataReductionControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dataReductionControl.Location = new System.Drawing.Point(0, 0);
            this.m_dataReductionControl.Name = nameof(this.m_dataReductionControl);
            this.m_dataReductionControl.Size = new System.Drawing.Size(150, 150);
            this.m_dataReductionControl.TabIndex = 0;
            // 
            // CopyDataReductionWizardControl
            // 
            this.Controls.Add(this.m_dataReductionControl);
            this.Name = nameof(CopyDataReductionWizardControl);
            this.ResumeLayout(false);
        }

        #endregion
    }
}

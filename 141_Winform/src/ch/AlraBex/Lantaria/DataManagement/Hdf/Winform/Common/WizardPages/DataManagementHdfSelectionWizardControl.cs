namespace ch.AlraBex.Lantaria.DataManagement.Hdf.Winform.Common.WizardPages
{
    using System.Linq;
    using System.Windows.Forms;
    using ch.AlraBex.Lantaria.DataManagement.Common;
    using ch.AlraBex.Lantaria.DataRepository.Hdf.Winform;
    using ch.AlraBex.Lantaria.Forms.Wizard;

    public class DataManagementHdfSelectionWizardControl : HdfSelectionWizardControl
    {
        private readonly IDataManagementJobOptions m_dataManagementJobOptions;

        private System.ComponentModel.IContainer components;

        public DataManagementHdfSelectionWizardControl(string shortDescription, IDataManagementJobOptions dataManagementJobOptions, bool? multiselect = null) :
                base(shortDescription, multiselect)
        {
            this.m_dataManagementJobOptions = dataManagementJobOptions;
            this.InitializeComponent();
        }

        public override void OnDeactivated(WizardUserControlChangingEventArgs e)
        {
            base.OnDeactivated(e);
            this.PopulateModelFromView();
        }

        private void PopulateModelFromView()
        {
            if ( this.SelectedIdentifiers.Any() )
            {
                this.m_dataManagementJobOptions.SourceOptions.SourceDataRepositoryIdentifier = this.SelectedIdentifiers.Single();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if ( disposing &&
                (this.components != null) )
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}

/*
 * Wizard page that reuses the HDA selection control and, each time the page is left, writes the
 * chosen identifier into the source options object handed in by the caller.
 */
namespace ch.AlraBex.Lantaria.DataManagement.Hda.Winform.Common.WizardPages
{
    using System.Linq;
    using System.Windows.Forms;
    using ch.AlraBex.Lantaria.DataManagement.Common;
    using ch.AlraBex.Lantaria.DataRepository.Hda.Winform;
    using ch.AlraBex.Lantaria.Forms.Wizard;
    
    public class DataManagementHdaSelectionWizardControl : HdaSelectionWizardControl
    {
        
        /// <summary>
        /// Owned by the caller; after the page is left, the caller reads the chosen source
        /// identifier back from this object.
        /// </summary>
        private readonly DataRepositorySourceOptions m_dataRepositorySourceOption;
        
        private System.ComponentModel.IContainer components;
        
        public DataManagementHdaSelectionWizardControl(string shortDescription, DataRepositorySourceOptions dataRepositorySourceOptions, bool? multiselect = null) : 
                base(shortDescription, multiselect)
        {
            this.m_dataRepositorySourceOption = dataRepositorySourceOptions;
            this.InitializeComponent();
        }
        
        public override void OnDeactivated(WizardUserControlChangingEventArgs e)
        {
            base.OnDeactivated(e);
            // Runs after the base handling on every deactivation, whichever way the wizard moves.
            this.PopulateModelFromView();
        }
        
        private void PopulateModelFromView()
        {
            // With nothing selected, the identifier already stored stays unchanged; Single()
            // throws if more than one identifier is selected.
            if ( this.SelectedIdentifiers.Any() )
            {
                this.m_dataRepositorySourceOption.SourceDataRepositoryIdentifier = this.SelectedIdentifiers.Single();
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

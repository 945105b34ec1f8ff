using System.ComponentModel;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.DataRepository.Winform;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf.Winform
{
    partial class HdfSelectionWizardControl
    {
        private IContainer components;

        private DataRepositorySelectionControl m_hdfSelectionControl;

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(HdfSelectionWizardControl));
            m_hdfSelectionControl = new DataRepositorySelectionControl();
            SuspendLayout();
            // 
            // m_hdfSelectionControl
            // 
            resources.ApplyResources(m_hdfSelectionControl, nameof(m_hdfSelectionControl));
            m_hdfSelectionControl.GroupByDataSourceName = false;
            m_hdfSelectionControl.Multiselect = true;
            m_hdfSelectionControl.Name = nameof(m_hdfSelectionControl);
            // 
            // HdfSelectionWizardControl
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_hdfSelectionControl);
            DescriptionText = "";
            LongDescriptionText = "";
            Name = nameof(HdfSelectionWizardControl);
            ResumeLayout(false);
        }
    }
}

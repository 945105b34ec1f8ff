/*
 * Edits a DmsXtranSpeedExtraction in a WinForms pane: a name text box, an enabled/disabled box and
 * a list of outputs. Bindings for name and state are registered with role requirements in
 * RegisterControls. BindParameters rebuilds the extraction group caption from the parent's name
 * and binds the outputs list. UnbindParameters releases the list from the same object.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Controls;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran;

[System.ComponentModel.ToolboxItem(false)]
public class DmsXtranSpeedExtractionPane : ParameterBasePane
{
    /// <summary>
    /// Designer caption kept so that each bind rebuilds the title from it instead of extending the
    /// previous title.
    /// </summary>
    private readonly string m_extractionBaseTitle;

    private IContainer components;
    private TableLayoutPanel m_tlpMain;
    private NGroupBox m_grpExtraction;
    private TableLayoutPanel m_tlpExtration;
    private Label m_lblState;
    private Label m_lblName;
    private LantariaTextBox m_txtName;
    private LantariaEnabledDisabledBox m_edbState;
    private NGroupBox m_grpDataEntity;
    private TableLayoutPanel m_tlpOutputLayout;
    private DmsOutputsList m_lstOutputs;

    public DmsXtranSpeedExtractionPane()
    {
        InitializeComponent();
        // Read only after InitializeComponent, because the caption comes from the applied
        // resources.
        m_extractionBaseTitle = m_grpExtraction.Text;
    }

    protected override void BindParameters()
    {
        base.BindParameters();
        var extraction = GetObject<DmsXtranSpeedExtraction>();
        // Caption is the base title, a resource prefix, the parent extraction's name and a closing
        // resource, concatenated in that order.
        m_grpExtraction.Text = m_extractionBaseTitle + global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.DmsXtranSpeedExtractionPane_GroupHeadSource + extraction.ExtractionParent.Name + global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.DmsXtranSpeedExtractionPane_GroupHeadClose;

        m_lstOutputs.Bind(extraction);
    }

    protected override void UnbindParameters()
    {
        base.UnbindParameters();
        var extraction = GetObject<DmsXtranSpeedExtraction>();

        // Detaches the list from the object returned by GetObject, matching the Bind call above.
        m_lstOutputs.Unbind(extraction);
    }

    protected override void RegisterControls()
    {
        var type = typeof(DmsXtranSpeedExtraction);
        ControlsManager.RegisterControl(m_txtName, nameof(DmsXtranSpeedExtraction.Name), type, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Admin);
        // The state box is editable by Admin or SystemOperator, while the name needs Admin only.
        ControlsManager.RegisterControl(m_edbState, nameof(DmsXtranSpeedExtraction.IsDisabled), type, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Admin, LantariaAccessRightsDefinitions.LantariaRole.SystemOperator);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        var resources = new ComponentResourceManager(typeof(DmsXtranSpeedExtractionPane));
        m_tlpMain = new TableLayoutPanel();
        m_grpDataEntity = new NGroupBox();
        m_tlpOutputLayout = new TableLayoutPanel();
        m_lstOutputs = new DmsOutputsList();
        m_grpExtraction = new NGroupBox();
        m_tlpExtration = new TableLayoutPanel();
        m_edbState = new LantariaEnabledDisabledBox();
        m_lblState = new Label();
        m_lblName = new Label();
        m_txtName = new LantariaTextBox();
        m_tlpMain.SuspendLayout();
        m_grpDataEntity.SuspendLayout();
        m_tlpOutputLayout.SuspendLayout();
        m_grpExtraction.SuspendLayout();
        m_tlpExtration.SuspendLayout();
        SuspendLayout();
        // 
        // m_tlpMain
        // 
        resources.ApplyResources(m_tlpMain, nameof(m_tlpMain));
        m_tlpMain.Controls.Add(m_grpDataEntity, 0, 1);
        m_tlpMain.Controls.Add(m_grpExtraction, 0, 0);
        m_tlpMain.Name = nameof(m_tlpMain);
        // 
        // m_grpDataEntity
        // 
        m_grpDataEntity.Controls.Add(m_tlpOutputLayout);
        resources.ApplyResources(m_grpDataEntity, nameof(m_grpDataEntity));
        m_grpDataEntity.Name = nameof(m_grpDataEntity);
        m_grpDataEntity.TabStop = false;
        // 
        // m_tlpOutputLayout
        // 
        resources.ApplyResources(m_tlpOutputLayout, nameof(m_tlpOutputLayout));
        m_tlpOutputLayout.Controls.Add(m_lstOutputs, 0, 0);
        m_tlpOutputLayout.Name = nameof(m_tlpOutputLayout);
        // 
        // m_lstOutputs
        // 
        resources.ApplyResources(m_lstOutputs, nameof(m_lstOutputs));
        m_lstOutputs.Name = nameof(m_lstOutputs);
        m_lstOutputs.TabStop = false;
        // 
        // m_grpExtraction
        // 
        m_grpExtraction.Controls.Add(m_tlpExtration);
        resources.ApplyResources(m_grpExtraction, nameof(m_grpExtraction));
        m_grpExtraction.Name = nameof(m_grpExtraction);
        m_grpExtraction.TabStop = false;
        // 
        // m_tlpExtration
        // 
        resources.ApplyResources(m_tlpExtration, nameof(m_tlpExtration));
        m_tlpExtration.Controls.Add(m_edbState, 4, 0);
        m_tlpExtration.Controls.Add(m_lblState, 3, 0);
        m_tlpExtration.Controls.Add(m_lblName, 0, 0);
        m_tlpExtration.Controls.Add(m_txtName, 1, 0);
        m_tlpExtration.Name = nameof(m_tlpExtration);
        // 
        // m_edbState
        // 
        resources.ApplyResources(m_edbState, nameof(m_edbState));
        m_edbState.Name = nameof(m_edbState);
        m_edbState.Value = false;
        // 
        // m_lblState
        // 
        resources.ApplyResources(m_lblState, nameof(m_lblState));
        m_lblState.Name = nameof(m_lblState);
        // 
        // m_lblName
        // 
        resources.ApplyResources(m_lblName, nameof(m_lblName));
        m_lblName.Name = nameof(m_lblName);
        // 
        // m_txtName
        // 
        resources.ApplyResources(m_txtName, nameof(m_txtName));
        m_txtName.FieldReadOnly = false;
        m_txtName.InformationMessage = "";
        m_txtName.IsForwardNavigation = false;
        m_txtName.Name = nameof(m_txtName);
        m_txtName.NavigationName = null;
        m_txtName.ReadOnly = false;
        m_txtName.ShowNavigation = false;
        m_txtName.UseSystemPasswordChar = false;
        // 
        // DmsXtranSpeedExtractionPane
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(m_tlpMain);
        MinimumSize = new Size(500, 200);
        Name = nameof(DmsXtranSpeedExtractionPane);
        m_tlpMain.ResumeLayout(false);
        m_grpDataEntity.ResumeLayout(false);
        m_tlpOutputLayout.ResumeLayout(false);
        m_grpExtraction.ResumeLayout(false);
        m_tlpExtration.ResumeLayout(false);
        m_tlpExtration.PerformLayout();
        ResumeLayout(false);
    }
}

/*
 * Edits an HDA gateway's settings: its name, its enabled state, its input directory and three
 * check-box flags. RegisterControls links each control to a property through ControlsManager. Each
 * registration names either HdaGateway or its base type Gateway, matching the class that the
 * nameof expression refers to. The constructor runs the designer setup first and then replaces two
 * help labels' icons and tooltips with text from the resources. Binding and unbinding are not
 * overridden, so they come from ParameterBasePane and rely on these registrations.
 */
namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Documents.ParameterPanes
{
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;
  using DevExpress.XtraEditors;
  using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
  using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
  using ch.AlraBex.Lantaria.Client.Configurator.Standard.Properties;
  using ch.AlraBex.Lantaria.Controls;
  using ch.AlraBex.Lantaria.AccessRights;
  using ch.AlraBex.Lantaria.Common.Configuration.Gateways;
  using Nevron.UI.WinForm.Controls;

  /// <summary>
  /// Provides the content for the HDA gateway document.
  /// </summary>
  public class LantariaHdaGatewayPane : ParameterBasePane
  {
    /// <summary>
    /// Creates new instance of the <see cref="LantariaHdaGatewayPane"/>.
    /// </summary>
    public LantariaHdaGatewayPane()
    {
      // This must run first, because the lines after it overwrite the images and tooltips that the
      // designer set on the help labels.
      this.InitializeComponent();

      this.m_lblRemoveInvalidHdaHelp.ToolTip = Resources.HdaGatewayRemoveInvalidHdaHelp;
      // The designer's image is replaced with the system question icon scaled to 14 by 14 pixels.
      this.m_lblRemoveInvalidHdaHelp.Appearance.Image = SystemIcons.Question.ToBitmap().Resize(14, 14);

      // The example directory path fills the first placeholder of the resource text, so the
      // tooltip shows a sample path.
      this.m_lblInputDirectoryHelp.ToolTip = String.Format(Resources.HdaGatewayInputDirectoryHelp, "C:\\InputDirectory");
      this.m_lblInputDirectoryHelp.Appearance.Image = SystemIcons.Question.ToBitmap().Resize(14, 14);
    }

    /// <see cref="ParameterBasePane.RegisterControls"/>
    protected override void RegisterControls()
    {
      var hdaGatewayType = typeof(HdaGateway);
      // IsDisabled and LogAllData are named through Gateway, so they are registered against that
      // type rather than HdaGateway.
      var gatewayType = typeof(Gateway);

      // Unlike the gateway group pane, the name is editable here, and the designer sets ReadOnly =
      // false to match.
      this.ControlsManager.RegisterControl(this.m_txtName,
                                           nameof(HdaGateway.Name),
                                           hdaGatewayType,
                                           BindingType.ReadWrite,
                                           LantariaAccessRightsDefinitions.LantariaRole.Configurator);

      // This registration alone passes the Configurator role twice.
      this.ControlsManager.RegisterControl(this.m_edbState,
                                           nameof(Gateway.IsDisabled),
                                           gatewayType,
                                           BindingType.ReadWrite,
                                           LantariaAccessRightsDefinitions.LantariaRole.Configurator,
                                           LantariaAccessRightsDefinitions.LantariaRole.Configurator);

      // The designer roots the folder dialog at My Computer and hides its new-folder button.
      this.ControlsManager.RegisterControl(this.m_fileLookup,
                                           nameof(HdaGateway.InputDirectory),
                                           hdaGatewayType,
                                           BindingType.ReadWrite,
                                           LantariaAccessRightsDefinitions.LantariaRole.Configurator);

      this.ControlsManager.RegisterControl(this.m_checkEditRemoveInputHda,
                                           nameof(HdaGateway.RemoveSourceHda),
                                           hdaGatewayType,
                                           BindingType.ReadWrite,
                                           LantariaAccessRightsDefinitions.LantariaRole.Configurator);

      this.ControlsManager.RegisterControl(this.m_checkEditRemoveInvalidHda,
                                           nameof(HdaGateway.RemoveInvalidHda),
                                           hdaGatewayType,
                                           BindingType.ReadWrite,
                                           LantariaAccessRightsDefinitions.LantariaRole.Configurator);

      this.ControlsManager.RegisterControl(this.m_checkEditLogAllData,
                                           nameof(Gateway.LogAllData),
                                           gatewayType,
                                           BindingType.ReadWrite,
                                           LantariaAccessRightsDefinitions.LantariaRole.Configurator);
    }

    /// <summary>
    /// Releases the unmanaged resources used by the System.Windows.Forms.Control and
    /// its child controls and optionally releases the managed resources.
    /// </summary>
    /// <param name="disposing">True to release both managed and unmanaged resources
    /// false to release only unmanaged resources.</param>
    protected override void Dispose(bool disposing)
    {
      // The designer's components container is disposed only on an explicit dispose, before the
      // base control releases its own resources.
      if (disposing && (this.components != null))
        this.components.Dispose();

      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LantariaHdaGatewayPane));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblInputDirectory = new System.Windows.Forms.Label();
            this.m_edbState = new ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox();
            this.m_lblName = new System.Windows.Forms.Label();
            this.m_txtName = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
            this.m_lblState = new System.Windows.Forms.Label();
            this.m_fileLookup = new ch.AlraBex.Lantaria.Controls.LantariaFolderLookup();
            this.m_checkEditRemoveInvalidHda = new ch.AlraBex.Lantaria.Controls.LantariaCheckBox();
            this.m_checkEditRemoveInputHda = new ch.AlraBex.Lantaria.Controls.LantariaCheckBox();
            this.m_checkEditLogAllData = new ch.AlraBex.Lantaria.Controls.LantariaCheckBox();
            this.m_lblRemoveInvalidHdaHelp = new DevExpress.XtraEditors.LabelControl();
            this.m_lblInputDirectoryHelp = new DevExpress.XtraEditors.LabelControl();
            this.nuiPanel1 = new Nevron.UI.WinForm.Controls.NUIPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.nuiPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.m_lblInputDirectory, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_edbState, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_lblName, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_txtName, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_lblState, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_fileLookup, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_checkEditRemoveInvalidHda, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.m_checkEditRemoveInputHda, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.m_checkEditLogAllData, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.m_lblRemoveInvalidHdaHelp, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.m_lblInputDirectoryHelp, 5, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // m_lblInputDirectory
            // 
            resources.ApplyResources(this.m_lblInputDirectory, "m_lblInputDirectory");
            this.m_lblInputDirectory.Name = "m_lblInputDirectory";
            // 
            // m_edbState
            // 
            resources.ApplyResources(this.m_edbState, "m_edbState");
            this.m_edbState.Name = "m_edbState";
            this.m_edbState.Value = false;
            // 
            // m_lblName
            // 
            resources.ApplyResources(this.m_lblName, "m_lblName");
            this.m_lblName.Name = "m_lblName";
            // 
            // m_txtName
            // 
            resources.ApplyResources(this.m_txtName, "m_txtName");
            this.m_txtName.FieldReadOnly = false;
            this.m_txtName.InformationMessage = "";
            this.m_txtName.IsForwardNavigation = false;
            this.m_txtName.Name = "m_txtName";
            this.m_txtName.NavigationName = null;
            this.m_txtName.ReadOnly = false;
            this.m_txtName.ShowNavigation = false;
            this.m_txtName.UseDefaultLookAndFeel = true;
            this.m_txtName.UseSystemPasswordChar = false;
            // 
            // m_lblState
            // 
            resources.ApplyResources(this.m_lblState, "m_lblState");
            this.m_lblState.Name = "m_lblState";
            // 
            // m_fileLookup
            // 
            this.m_fileLookup.BackColor = System.Drawing.Color.FromArgb(((byte)(245)), ((byte)(245)), ((byte)(245)));
            resources.ApplyResources(this.m_fileLookup, "m_fileLookup");
            this.m_fileLookup.Border.Style = Nevron.UI.BorderStyle3D.Lowered;
            this.tableLayoutPanel1.SetColumnSpan(this.m_fileLookup, 4);
            this.m_fileLookup.Description = null;
            this.m_fileLookup.ForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
            this.m_fileLookup.Name = "m_fileLookup";
            this.m_fileLookup.RootFolder = System.Environment.SpecialFolder.MyComputer;
            this.m_fileLookup.ShowNewFolderButton = false;
            this.m_fileLookup.Value = "";
            // 
            // m_checkEditRemoveInvalidHda
            // 
            resources.ApplyResources(this.m_checkEditRemoveInvalidHda, "m_checkEditRemoveInvalidHda");
            this.m_checkEditRemoveInvalidHda.ButtonProperties.BorderOffset = 2;
            this.m_checkEditRemoveInvalidHda.Name = "m_checkEditRemoveInvalidHda";
            // 
            // m_checkEditRemoveInputHda
            // 
            resources.ApplyResources(this.m_checkEditRemoveInputHda, "m_checkEditRemoveInputHda");
            this.m_checkEditRemoveInputHda.ButtonProperties.BorderOffset = 2;
            this.tableLayoutPanel1.SetColumnSpan(this.m_checkEditRemoveInputHda, 2);
            this.m_checkEditRemoveInputHda.Name = "m_checkEditRemoveInputHda";
            // 
            // m_checkEditLogAllData
            // 
            resources.ApplyResources(this.m_checkEditLogAllData, "m_checkEditLogAllData");
            this.m_checkEditLogAllData.ButtonProperties.BorderOffset = 2;
            this.tableLayoutPanel1.SetColumnSpan(this.m_checkEditLogAllData, 2);
            this.m_checkEditLogAllData.Name = "m_checkEditLogAllData";
            // 
            // m_lblRemoveInvalidHdaHelp
            // 
            this.m_lblRemoveInvalidHdaHelp.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("m_lblRemoveInvalidHdaHelp.Appearance.Image")));
            this.m_lblRemoveInvalidHdaHelp.Appearance.Options.UseImage = true;
            resources.ApplyResources(this.m_lblRemoveInvalidHdaHelp, "m_lblRemoveInvalidHdaHelp");
            this.m_lblRemoveInvalidHdaHelp.Name = "m_lblRemoveInvalidHdaHelp";
            this.m_lblRemoveInvalidHdaHelp.UseMnemonic = false;
            // 
            // m_lblInputDirectoryHelp
            // 
            this.m_lblInputDirectoryHelp.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("m_lblInputDirectoryHelp.Appearance.Image")));
            this.m_lblInputDirectoryHelp.Appearance.Options.UseImage = true;
            resources.ApplyResources(this.m_lblInputDirectoryHelp, "m_lblInputDirectoryHelp");
            this.m_lblInputDirectoryHelp.Name = "m_lblInputDirectoryHelp";
            this.m_lblInputDirectoryHelp.UseMnemonic = false;
            // 
            // nuiPanel1
            // 
            this.nuiPanel1.Border.Style = Nevron.UI.BorderStyle3D.Flat;
            this.nuiPanel1.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.nuiPanel1, "nuiPanel1");
            this.nuiPanel1.Name = "nuiPanel1";
            this.nuiPanel1.UseCustomScrollBars = true;
            // 
            // LantariaHdaGatewayPane
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.nuiPanel1);
            this.Name = "LantariaHdaGatewayPane";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.nuiPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

    }

    #endregion

    /// <summary>
    /// The designer element.
    /// </summary>
    private IContainer components;
    private TableLayoutPanel tableLayoutPanel1;
    private Label m_lblInputDirectory;
    private Label m_lblName;
    private LantariaTextBox m_txtName;
    private Label m_lblState;
    private LantariaEnabledDisabledBox m_edbState;
    private NUIPanel nuiPanel1;
    /// <summary>
    /// Holds the gateway's input directory as a folder path. Its Value starts as an empty string.
    /// </summary>
    private LantariaFolderLookup m_fileLookup;
    private LantariaCheckBox m_checkEditRemoveInvalidHda;
    private LantariaCheckBox m_checkEditRemoveInputHda;
    private LantariaCheckBox m_checkEditLogAllData;
    /// <summary>
    /// Its tooltip and icon are set in the constructor rather than in the designer.
    /// </summary>
    private LabelControl m_lblRemoveInvalidHdaHelp;
    /// <summary>
    /// It sits in column 5 of row 1, next to the folder lookup, which spans four columns.
    /// </summary>
    private LabelControl m_lblInputDirectoryHelp;
  }
}

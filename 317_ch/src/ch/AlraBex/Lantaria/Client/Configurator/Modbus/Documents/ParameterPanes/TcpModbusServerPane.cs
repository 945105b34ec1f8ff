/*
 * A WinForms pane edits one TCP Modbus server's settings: the name, description, unit id, state,
 * host, port and read/write timeout controls are registered with the base pane's controls manager
 * under property keys. A read-only grid lists the server's active processing blocks through a
 * binding list. BindParameters fills that list and UnbindParameters empties it, so each bind
 * starts from no rows. A button opens a TCP connection and creates a Modbus IP master from the
 * values currently typed, then reports success or failure in a message box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net.Sockets;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using Modbus.Device;

using static ch.AlraBex.Lantaria.AccessRights.LantariaAccessRightsDefinitions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Binding;
using ch.AlraBex.Lantaria.Client.Configurator.Common.LIBTcp;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.ComboBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.DurationBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.SpinBox;
using ch.AlraBex.Lantaria.Client.Configurator.Controls.TextBox;
using ch.AlraBex.Lantaria.Client.Configurator.Modbus.Properties;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using ch.AlraBex.Lantaria.Forms;


namespace ch.AlraBex.Lantaria.Client.Configurator.Modbus.Documents.ParameterPanes
{
  public class TcpModbusServerPane : ParameterBasePane
  {
    /// <summary>
    /// Serves as the grid's data source for the pane's lifetime. The grid follows changes to this
    /// list, so it is filled and cleared in place rather than replaced.
    /// </summary>
    private readonly BindingList<ProcessingBlockInfo> m_processingBlockInfos;

    /// <summary>
    /// The same array goes to both the duration box and its binding adapter, so the units the user
    /// can pick match the units the adapter converts.
    /// </summary>
    private static readonly DurationUnit[] m_usedDurationUnits = new[]
    {
      DurationUnit.Second,
      DurationUnit.Minute,
      DurationUnit.Hour
    };

    private IContainer components;
    private LantariaMemoBox m_txtDescription;
    private LabelControl m_lblDescription;
    private TableLayoutPanel m_tlpDescription;
    private TableLayoutPanel m_tlpMainLayout;
    private GroupControl m_grpProcessingBlock;
    private GridControl m_gridControlProcessingBlocks;
    private GridView m_gridViewProcessingBlocks;
    private GridColumn m_colProcessingBlockName;
    private TableLayoutPanel m_tlpMainRightPanel;
    private LantariaSpinBox m_txtPort;
    private LantariaEnabledDisabledBox m_edbState;
    private LabelControl m_lblReadWriteTimeout;
    private LabelControl m_lblPort;
    private LabelControl m_lblState;
    private TableLayoutPanel m_tlpReadWriteTimeoutLayout;
    private TableLayoutPanel m_tlpMainLeftPanel;
    private LantariaSpinBox m_txtUnitId;
    private LantariaTextBox m_txtIpAddressOrHostName;
    private LantariaTextBox m_txtName;
    private LabelControl m_lblUnitId;
    private LabelControl m_lblIpAddressOrHostName;
    private LabelControl m_lblName;
    private FlowLayoutPanel m_flpTestConnectionLayout;
    private SimpleButton m_btnTestHostConnection;
    private SplitterControl m_splitterDescription;
    private GridColumn m_colUpdateRate;
    private GridColumn m_colRequestDataInBlock;
    private LantariaDurationBox m_dbxReadWriteTimeout;


    public TcpModbusServerPane()
    {
      // Must run first, because it creates the grid and duration box that the following lines use.
      this.InitializeComponent();

      this.m_processingBlockInfos = new BindingList<ProcessingBlockInfo>();
      this.m_gridControlProcessingBlocks.DataSource = this.m_processingBlockInfos;

      var durationBindingAdapter = new TimeSpanBindingAdapter(m_usedDurationUnits);

      m_dbxReadWriteTimeout.Properties.AvailableUnits = m_usedDurationUnits;
      m_dbxReadWriteTimeout.BindingAdapter = durationBindingAdapter;
    }


    protected override void BindParameters()
    {
      base.BindParameters();

      // Only active processing blocks are listed. Each one is wrapped so the grid reads its values
      // live from the block.
      var server = this.GetObject<TcpModbusServer>();
      foreach (var processingBlock in server.ProcessingBlocks.ActiveElements)
      {
        this.m_processingBlockInfos.Add(new ProcessingBlockInfo(processingBlock));
      }
    }

    protected override void UnbindParameters()
    {
      base.UnbindParameters();
      // Without clearing, the next bind would append a second copy of every row.
      this.m_processingBlockInfos.Clear();
    }

    protected override void RegisterControls()
    {
      this.ControlsManager.RegisterControl(this.m_txtName, nameof(TcpModbusServer.Name));
      this.ControlsManager.RegisterControl(this.m_txtDescription, nameof(TcpModbusServer.Description));
      this.ControlsManager.RegisterControl(this.m_txtUnitId, ConfigurationModbusTcpModbusServerGraphNode.UNIT_ID);
      // Unlike the other registrations, the state box also passes the Admin and Service roles.
      this.ControlsManager.RegisterControl(this.m_edbState, ConfigurationModbusTcpModbusServerGraphNode.IS_DISABLED, LantariaRole.Admin, LantariaRole.Service);
      this.ControlsManager.RegisterControl(this.m_txtIpAddressOrHostName, ConfigurationModbusTcpModbusServerGraphNode.HOST_NAME_OR_ADDRESS);
      this.ControlsManager.RegisterControl(this.m_txtPort, ConfigurationModbusTcpModbusServerGraphNode.PORT);
      this.ControlsManager.RegisterControl(this.m_dbxReadWriteTimeout, ConfigurationModbusTcpModbusServerGraphNode.READ_WRITE_TIMEOUT);
    }

    private void OnTestConnectionClick(object sender, EventArgs e)
    {
      try
      {
        // Uses the text and value currently in the controls, not the bound object, so unsaved
        // edits are what get tested. The TcpClient constructor connects synchronously on the UI
        // thread, and a bad port or unreachable host throws and leads to the failure message.
        using (var client = new TcpClient(this.m_txtIpAddressOrHostName.Text, (int)this.m_txtPort.Value))
        using (ModbusIpMaster.CreateIp(client))
        {
          // Shown while the connection is still open; both usings dispose the master and the
          // client afterwards.
          LantariaMessageBox.ShowInformation(this, Properties.Resources.TestModbusServerConnection_MessageBox_Title,
              Properties.Resources.TestModbusServerConnection_MessageBox_Message_Succeeded);
        }
      }
      catch (Exception)
      {
        // Every exception type ends up here and shows the same message, with no details.
        LantariaMessageBox.ShowInformation(this, Properties.Resources.TestModbusServerConnection_MessageBox_Title,
            Properties.Resources.TestModbusServerConnection_MessageBox_Message_Failed);
      }
    }

    protected override void Dispose(bool disposing)
    {
      // The container owns the two spin boxes constructed with it.
      if (disposing && this.components != null)
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Limits are set here: port at most 65535 and unit id at most 255.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new Container();
      var resources = new ComponentResourceManager(typeof(TcpModbusServerPane));
      this.m_txtDescription = new LantariaMemoBox();
      this.m_lblDescription = new LabelControl();
      this.m_tlpDescription = new TableLayoutPanel();
      this.m_tlpMainLayout = new TableLayoutPanel();
      this.m_grpProcessingBlock = new GroupControl();
      this.m_gridControlProcessingBlocks = new GridControl();
      this.m_gridViewProcessingBlocks = new GridView();
      this.m_colProcessingBlockName = new GridColumn();
      this.m_colUpdateRate = new GridColumn();
      this.m_colRequestDataInBlock = new GridColumn();
      this.m_tlpMainRightPanel = new TableLayoutPanel();
      this.m_txtPort = new LantariaSpinBox(this.components);
      this.m_edbState = new LantariaEnabledDisabledBox();
      this.m_lblReadWriteTimeout = new LabelControl();
      this.m_lblPort = new LabelControl();
      this.m_lblState = new LabelControl();
      this.m_tlpReadWriteTimeoutLayout = new TableLayoutPanel();
      this.m_dbxReadWriteTimeout = new LantariaDurationBox();
      this.m_tlpMainLeftPanel = new TableLayoutPanel();
      this.m_txtUnitId = new LantariaSpinBox(this.components);
      this.m_txtIpAddressOrHostName = new LantariaTextBox();
      this.m_txtName = new LantariaTextBox();
      this.m_lblUnitId = new LabelControl();
      this.m_lblIpAddressOrHostName = new LabelControl();
      this.m_lblName = new LabelControl();
      this.m_flpTestConnectionLayout = new FlowLayoutPanel();
      this.m_btnTestHostConnection = new SimpleButton();
      this.m_splitterDescription = new SplitterControl();
      ((ISupportInitialize)this.m_txtDescription.Properties).BeginInit();
      this.m_tlpDescription.SuspendLayout();
      this.m_tlpMainLayout.SuspendLayout();
      ((ISupportInitialize)this.m_grpProcessingBlock).BeginInit();
      this.m_grpProcessingBlock.SuspendLayout();
      ((ISupportInitialize)this.m_gridControlProcessingBlocks).BeginInit();
      ((ISupportInitialize)this.m_gridViewProcessingBlocks).BeginInit();
      this.m_tlpMainRightPanel.SuspendLayout();
      ((ISupportInitialize)this.m_txtPort.Properties).BeginInit();
      ((ISupportInitialize)this.m_edbState.Properties).BeginInit();
      this.m_tlpReadWriteTimeoutLayout.SuspendLayout();
      ((ISupportInitialize)this.m_dbxReadWriteTimeout.Properties).BeginInit();
      this.m_tlpMainLeftPanel.SuspendLayout();
      ((ISupportInitialize)this.m_txtUnitId.Properties).BeginInit();
      ((ISupportInitialize)this.m_txtIpAddressOrHostName.Properties).BeginInit();
      ((ISupportInitialize)this.m_txtName.Properties).BeginInit();
      this.m_flpTestConnectionLayout.SuspendLayout();
      this.SuspendLayout();
      // 
      // m_txtDescription
      // 
      this.m_txtDescription.BindingPropertyName = null;
      resources.ApplyResources(this.m_txtDescription, "m_txtDescription");
      this.m_txtDescription.Name = "m_txtDescription";
      this.m_txtDescription.UseOptimizedRendering = true;
      // 
      // m_lblDescription
      // 
      resources.ApplyResources(this.m_lblDescription, "m_lblDescription");
      this.m_lblDescription.Name = "m_lblDescription";
      // 
      // m_tlpDescription
      // 
      resources.ApplyResources(this.m_tlpDescription, "m_tlpDescription");
      this.m_tlpDescription.Controls.Add(this.m_lblDescription, 0, 0);
      this.m_tlpDescription.Controls.Add(this.m_txtDescription, 0, 1);
      this.m_tlpDescription.Name = "m_tlpDescription";
      // 
      // m_tlpMainLayout
      // 
      resources.ApplyResources(this.m_tlpMainLayout, "m_tlpMainLayout");
      this.m_tlpMainLayout.Controls.Add(this.m_grpProcessingBlock, 0, 3);
      this.m_tlpMainLayout.Controls.Add(this.m_tlpMainRightPanel, 2, 0);
      this.m_tlpMainLayout.Controls.Add(this.m_tlpMainLeftPanel, 0, 0);
      this.m_tlpMainLayout.Controls.Add(this.m_flpTestConnectionLayout, 0, 1);
      this.m_tlpMainLayout.Name = "m_tlpMainLayout";
      // 
      // m_grpProcessingBlock
      // 
      this.m_tlpMainLayout.SetColumnSpan(this.m_grpProcessingBlock, 3);
      this.m_grpProcessingBlock.Controls.Add(this.m_gridControlProcessingBlocks);
      resources.ApplyResources(this.m_grpProcessingBlock, "m_grpProcessingBlock");
      this.m_grpProcessingBlock.Name = "m_grpProcessingBlock";
      // 
      // m_gridControlProcessingBlocks
      // 
      resources.ApplyResources(this.m_gridControlProcessingBlocks, "m_gridControlProcessingBlocks");
      this.m_gridControlProcessingBlocks.MainView = this.m_gridViewProcessingBlocks;
      this.m_gridControlProcessingBlocks.Name = "m_gridControlProcessingBlocks";
      this.m_gridControlProcessingBlocks.ViewCollection.AddRange(new BaseView[] { this.m_gridViewProcessingBlocks });
      // 
      // m_gridViewProcessingBlocks
      // 
      this.m_gridViewProcessingBlocks.Columns.AddRange(new GridColumn[]
      {
        this.m_colProcessingBlockName,
        this.m_colUpdateRate,
        this.m_colRequestDataInBlock
      });
      this.m_gridViewProcessingBlocks.GridControl = this.m_gridControlProcessingBlocks;
      this.m_gridViewProcessingBlocks.Name = "m_gridViewProcessingBlocks";
      this.m_gridViewProcessingBlocks.OptionsBehavior.Editable = false;
      this.m_gridViewProcessingBlocks.OptionsBehavior.ReadOnly = true;
      this.m_gridViewProcessingBlocks.OptionsView.ShowGroupPanel = false;
      this.m_gridViewProcessingBlocks.OptionsView.ShowIndicator = false;
      // 
      // m_colProcessingBlockName
      // 
      resources.ApplyResources(this.m_colProcessingBlockName, "m_colProcessingBlockName");
      this.m_colProcessingBlockName.FieldName = "ProcessingBlockName";
      this.m_colProcessingBlockName.Name = "m_colProcessingBlockName";
      // 
      // m_colUpdateRate
      // 
      resources.ApplyResources(this.m_colUpdateRate, "m_colUpdateRate");
      this.m_colUpdateRate.FieldName = "UpdateRate";
      this.m_colUpdateRate.Name = "m_colUpdateRate";
      // 
      // m_colRequestDataInBlock
      // 
      resources.ApplyResources(this.m_colRequestDataInBlock, "m_colRequestDataInBlock");
      this.m_colRequestDataInBlock.FieldName = "RequestDataInBlock";
      this.m_colRequestDataInBlock.Name = "m_colRequestDataInBlock";
      // 
      // m_tlpMainRightPanel
      // 
      resources.ApplyResources(this.m_tlpMainRightPanel, "m_tlpMainRightPanel");
      this.m_tlpMainRightPanel.Controls.Add(this.m_txtPort, 1, 1);
      this.m_tlpMainRightPanel.Controls.Add(this.m_edbState, 1, 0);
      this.m_tlpMainRightPanel.Controls.Add(this.m_lblReadWriteTimeout, 0, 2);
      this.m_tlpMainRightPanel.Controls.Add(this.m_lblPort, 0, 1);
      this.m_tlpMainRightPanel.Controls.Add(this.m_lblState, 0, 0);
      this.m_tlpMainRightPanel.Controls.Add(this.m_tlpReadWriteTimeoutLayout, 1, 2);
      this.m_tlpMainRightPanel.Name = "m_tlpMainRightPanel";
      // 
      // m_txtPort
      // 
      this.m_txtPort.BindingPropertyName = null;
      resources.ApplyResources(this.m_txtPort, "m_txtPort");
      this.m_txtPort.Name = "m_txtPort";
      this.m_txtPort.Properties.Mask.EditMask = resources.GetString("m_txtPort.Properties.Mask.EditMask");
      this.m_txtPort.Properties.Mask.MaskType = (MaskType)resources.GetObject("m_txtPort.Properties.Mask.MaskType");
      this.m_txtPort.Properties.MaxValue = new decimal(new int[] { 65535, 0, 0, 0 });
      // 
      // m_edbState
      // 
      this.m_edbState.BindingPropertyName = null;
      resources.ApplyResources(this.m_edbState, "m_edbState");
      this.m_edbState.Name = "m_edbState";
      this.m_edbState.Properties.AutoComplete = false;
      this.m_edbState.Properties.Buttons.AddRange(new EditorButton[]
      {
        new EditorButton((ButtonPredefines)resources.GetObject("m_edbState.Properties.Buttons"))
      });
      this.m_edbState.SelectedValue = null;
      // 
      // m_lblReadWriteTimeout
      // 
      resources.ApplyResources(this.m_lblReadWriteTimeout, "m_lblReadWriteTimeout");
      this.m_lblReadWriteTimeout.Name = "m_lblReadWriteTimeout";
      // 
      // m_lblPort
      // 
      resources.ApplyResources(this.m_lblPort, "m_lblPort");
      this.m_lblPort.Name = "m_lblPort";
      // 
      // m_lblState
      // 
      resources.ApplyResources(this.m_lblState, "m_lblState");
      this.m_lblState.Name = "m_lblState";
      // 
      // m_tlpReadWriteTimeoutLayout
      // 
      resources.ApplyResources(this.m_tlpReadWriteTimeoutLayout, "m_tlpReadWriteTimeoutLayout");
      this.m_tlpReadWriteTimeoutLayout.Controls.Add(this.m_dbxReadWriteTimeout, 1, 0);
      this.m_tlpReadWriteTimeoutLayout.Name = "m_tlpReadWriteTimeoutLayout";
      // 
      // m_dbxReadWriteTimeout
      // 
      this.m_dbxReadWriteTimeout.BindingPropertyName = null;
      resources.ApplyResources(this.m_dbxReadWriteTimeout, "m_dbxReadWriteTimeout");
      this.m_dbxReadWriteTimeout.Name = "m_dbxReadWriteTimeout";
      this.m_dbxReadWriteTimeout.ReadOnly = false;
      this.m_dbxReadWriteTimeout.TabStop = false;
      // 
      // m_tlpMainLeftPanel
      // 
      resources.ApplyResources(this.m_tlpMainLeftPanel, "m_tlpMainLeftPanel");
      this.m_tlpMainLeftPanel.Controls.Add(this.m_txtUnitId, 1, 2);
      this.m_tlpMainLeftPanel.Controls.Add(this.m_txtIpAddressOrHostName, 1, 1);
      this.m_tlpMainLeftPanel.Controls.Add(this.m_txtName, 1, 0);
      this.m_tlpMainLeftPanel.Controls.Add(this.m_lblUnitId, 0, 2);
      this.m_tlpMainLeftPanel.Controls.Add(this.m_lblIpAddressOrHostName, 0, 1);
      this.m_tlpMainLeftPanel.Controls.Add(this.m_lblName, 0, 0);
      this.m_tlpMainLeftPanel.Name = "m_tlpMainLeftPanel";
      // 
      // m_txtUnitId
      // 
      this.m_txtUnitId.BindingPropertyName = null;
      resources.ApplyResources(this.m_txtUnitId, "m_txtUnitId");
      this.m_txtUnitId.Name = "m_txtUnitId";
      this.m_txtUnitId.Properties.Mask.EditMask = resources.GetString("m_txtUnitId.Properties.Mask.EditMask");
      this.m_txtUnitId.Properties.Mask.MaskType = (MaskType)resources.GetObject("m_txtUnitId.Properties.Mask.MaskType");
      this.m_txtUnitId.Properties.MaxValue = new decimal(new int[] { 255, 0, 0, 0 });
      // 
      // m_txtIpAddressOrHostName
      // 
      this.m_txtIpAddressOrHostName.BindingPropertyName = null;
      resources.ApplyResources(this.m_txtIpAddressOrHostName, "m_txtIpAddressOrHostName");
      this.m_txtIpAddressOrHostName.Name = "m_txtIpAddressOrHostName";
      this.m_txtIpAddressOrHostName.Properties.AutoHeight = (bool)resources.GetObject("m_txtIpAddressOrHostName.Properties.AutoHeight");
      this.m_txtIpAddressOrHostName.Properties.Mask.EditMask = resources.GetString("m_txtIpAddressOrHostName.Properties.Mask.EditMask");
      this.m_txtIpAddressOrHostName.Properties.Mask.MaskType = (MaskType)resources.GetObject("m_txtIpAddressOrHostName.Properties.Mask.MaskType");
      this.m_txtIpAddressOrHostName.Properties.Mask.ShowPlaceHolders = (bool)resources.GetObject("m_txtIpAddressOrHostName.Properties.Mask.ShowPlaceHolders");
      // 
      // m_txtName
      // 
      this.m_txtName.BindingPropertyName = null;
      resources.ApplyResources(this.m_txtName, "m_txtName");
      this.m_txtName.Name = "m_txtName";
      this.m_txtName.Properties.AutoHeight = (bool)resources.GetObject("m_txtName.Properties.AutoHeight");
      // 
      // m_lblUnitId
      // 
      resources.ApplyResources(this.m_lblUnitId, "m_lblUnitId");
      this.m_lblUnitId.Name = "m_lblUnitId";
      // 
      // m_lblIpAddressOrHostName
      // 
      resources.ApplyResources(this.m_lblIpAddressOrHostName, "m_lblIpAddressOrHostName");
      this.m_lblIpAddressOrHostName.Name = "m_lblIpAddressOrHostName";
      // 
      // m_lblName
      // 
      resources.ApplyResources(this.m_lblName, "m_lblName");
      this.m_lblName.Name = "m_lblName";
      // 
      // m_flpTestConnectionLayout
      // 
      this.m_tlpMainLayout.SetColumnSpan(this.m_flpTestConnectionLayout, 3);
      this.m_flpTestConnectionLayout.Controls.Add(this.m_btnTestHostConnection);
      resources.ApplyResources(this.m_flpTestConnectionLayout, "m_flpTestConnectionLayout");
      this.m_flpTestConnectionLayout.Name = "m_flpTestConnectionLayout";
      // 
      // m_btnTestHostConnection
      // 
      resources.ApplyResources(this.m_btnTestHostConnection, "m_btnTestHostConnection");
      this.m_btnTestHostConnection.Name = "m_btnTestHostConnection";
      this.m_btnTestHostConnection.Click += new EventHandler(this.OnTestConnectionClick);
      // 
      // m_splitterDescription
      // 
      resources.ApplyResources(this.m_splitterDescription, "m_splitterDescription");
      this.m_splitterDescription.Name = "m_splitterDescription";
      this.m_splitterDescription.TabStop = false;
      // 
      // TcpModbusServerPane
      // 
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.m_splitterDescription);
      this.Controls.Add(this.m_tlpMainLayout);
      this.Controls.Add(this.m_tlpDescription);
      this.MinimumSize = new Size(700, 400);
      this.Name = "TcpModbusServerPane";
      ((ISupportInitialize)this.m_txtDescription.Properties).EndInit();
      this.m_tlpDescription.ResumeLayout(false);
      this.m_tlpMainLayout.ResumeLayout(false);
      ((ISupportInitialize)this.m_grpProcessingBlock).EndInit();
      this.m_grpProcessingBlock.ResumeLayout(false);
      ((ISupportInitialize)this.m_gridControlProcessingBlocks).EndInit();
      ((ISupportInitialize)this.m_gridViewProcessingBlocks).EndInit();
      this.m_tlpMainRightPanel.ResumeLayout(false);
      this.m_tlpMainRightPanel.PerformLayout();
      ((ISupportInitialize)this.m_txtPort.Properties).EndInit();
      ((ISupportInitialize)this.m_edbState.Properties).EndInit();
      this.m_tlpReadWriteTimeoutLayout.ResumeLayout(false);
      ((ISupportInitialize)this.m_dbxReadWriteTimeout.Properties).EndInit();
      this.m_tlpMainLeftPanel.ResumeLayout(false);
      this.m_tlpMainLeftPanel.PerformLayout();
      ((ISupportInitialize)this.m_txtUnitId.Properties).EndInit();
      ((ISupportInitialize)this.m_txtIpAddressOrHostName.Properties).EndInit();
      ((ISupportInitialize)this.m_txtName.Properties).EndInit();
      this.m_flpTestConnectionLayout.ResumeLayout(false);
      this.ResumeLayout(false);
    }


    /// <summary>
    /// Property names must match the grid columns' FieldName strings, or those columns show
    /// nothing.
    /// </summary>
    private class ProcessingBlockInfo
    {
      private readonly ModbusProcessingBlock m_processingBlock;

      public string ProcessingBlockName => this.m_processingBlock.Name;

      /// <summary>
      /// Turned into text for display, using the update rate type's own ToString.
      /// </summary>
      public string UpdateRate => m_processingBlock.UpdateRate.ToString();

      public bool RequestDataInBlock => this.m_processingBlock.RequestDataInBlock;


      public ProcessingBlockInfo(ModbusProcessingBlock processingBlock)
      {
        // A null block fails here when the row is created rather than later, when the grid reads a
        // cell.
        if (processingBlock == null)
        {
          throw new ArgumentNullException(nameof(processingBlock));
        }

        this.m_processingBlock = processingBlock;
      }
    }
  }
}

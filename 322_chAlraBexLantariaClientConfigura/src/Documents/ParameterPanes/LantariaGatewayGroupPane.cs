/*
 * Shows a gateway group's name as read-only text and lists the group's gateways in a one-column
 * tree list, where each row's cell is bound to that gateway's Name. BindParameters builds one row
 * per gateway that has a main hierarchical node in the current view. UnbindParameters removes
 * those bindings and empties the list, so each bind must be followed by an unbind before the next
 * bind. A left double-click on a cell activates the tree node stored in that cell's Tag.
 */
namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Documents.ParameterPanes
{
  using System.ComponentModel;
  using System.Windows.Forms;
  using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
  using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
  using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
  using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
  using ch.AlraBex.Lantaria.Controls;
  using ch.AlraBex.Lantaria.Controls.Binding;
  using ch.AlraBex.Lantaria.Controls.TreeList;
  using ch.AlraBex.Lantaria.AccessRights;
  using ch.AlraBex.Lantaria.Common.Configuration.Gateways;
  using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
  using Nevron.UI.WinForm.Controls;

  /// <summary>
  /// Provides the content for the gateway group document.
  /// </summary>
  public class LantariaGatewayGroupPane : ParameterBasePane
  {
    /// <summary>
    /// The notify code of a left double click on an item.
    /// </summary>
    private const int ItemLeftDoubleClickedNotifyCode = 15;

    /// <summary>
    /// Creates new instance of the <see cref="LantariaGatewayGroupPane"/>.
    /// </summary>
    public LantariaGatewayGroupPane()
    {
      // Besides building the layout, this subscribes OnItemNotify to the tree list's ItemNotify
      // event.
      this.InitializeComponent();
    }

    /// <see cref="ParameterBasePane.BindParameters"/>
    protected override void BindParameters()
    {
      base.BindParameters();

      // Gateways with no main hierarchical node in the current view get no row, so the list can be
      // shorter than the group's Gateways collection.
      foreach (Gateway gateway in base.GetObject<GatewayGroup>().Gateways)
      {
        var node = ConfiguratorTreeFactory.GetMainHierarchicalNode(gateway, Node.View);
        if (node != null)
        {
          this.AddGatewayBlock(node);
        }
      }
    }

    /// <see cref="ParameterBasePane.UnbindParameters"/>
    protected override void UnbindParameters()
    {
      base.UnbindParameters();

      foreach (NTreeListNode gatewaySourceGroupsNode in this.m_tblExternalSources.Nodes)
      {
        foreach (NTreeListNodeSubItem subItem in gatewaySourceGroupsNode.SubItems)
        {
          // Only cells carrying a hierarchical node in Tag are unbound, which are the cells
          // AddGatewayBlock creates.
          if (subItem.Tag is IHierarchicalTreeNode node)
          {
            Binder.Unbind((Gateway)node.Object, nameof(Gateway.Name), (LantariaTreeListNodeStringSubItem)subItem);
          }
        }
      }

      // Clearing after unbinding keeps the next BindParameters from adding a second copy of every
      // row.
      this.m_tblExternalSources.ClearAllNodes();
    }

    /// <see cref="ParameterBasePane.RegisterControls"/>
    protected override void RegisterControls()
    {
      var gatewayGroupType = typeof(GatewayGroup);

      // The name is registered ReadOnly here, matching the designer's ReadOnly = true on the text
      // box.
      this.ControlsManager.RegisterControl(
          this.m_txtName,
          nameof(GatewayGroup.Name),
          gatewayGroupType,
          BindingType.ReadOnly,
          LantariaAccessRightsDefinitions.LantariaRole.Configurator);
    }

    /// <summary>
    /// Creates a new gateway block.
    /// </summary>
    private void AddGatewayBlock(IHierarchicalTreeNode node)
    {
      Gateway gateway = (Gateway)node.Object;

      NTreeListNode gatewayItem = new NTreeListNode();

      // The column key "column" must match the Name given to the designer's tree list column. Tag
      // keeps the node so that double-click handling and UnbindParameters can find the gateway
      // again.
      var subItem = new LantariaTreeListNodeStringSubItem
      {
        Column = this.m_tblExternalSources.Columns["column"],
        Tag = node
      };

      LantariaTreeListNodeStringSubItem subItemName = subItem;
      // The binding keeps the cell text in step with the gateway's Name until UnbindParameters
      // releases it.
      Binder.Bind(gateway, nameof(Gateway.Name), subItemName);

      gatewayItem.SubItems.AddRange(
          new NTreeListNodeSubItem[]
              {
                  subItemName
              });

      this.m_tblExternalSources.Nodes.Add(gatewayItem);
    }

    private bool IsSubItemSelected(NTreeListNodeSubItem subItem)
    {
      // The hit test uses the cursor's current screen position converted to tree list coordinates,
      // not a position carried by the event. For example, a cell with ViewBounds (0, 20, 200, 18)
      // and the cursor at client point (50, 25) counts as selected.
      var mouseposition = this.m_tblExternalSources.PointToClient(Control.MousePosition);
      return subItem.ViewBounds.Contains(mouseposition.X, mouseposition.Y);
    }

    /// <see cref="NItemsControl.ItemNotify"/>
    private void OnItemNotify(object sender, NLightUIItemNotifyData data)
    {
      // All other notify codes are ignored.
      if (data.NotifyCode == ItemLeftDoubleClickedNotifyCode)
      {
        NTreeListNodeSubItem selectedNodeSubItem = null;

        if (data.Sender is NTreeListNode node)
        {
          foreach (NTreeListNodeSubItem subItem in node.SubItems)
          {
            if (this.IsSubItemSelected(subItem))
            {
              selectedNodeSubItem = subItem;
              break;
            }
          }
        }

        // If the cursor is over none of the row's cells, or the cell has no Tag, nothing is
        // activated.
        if (selectedNodeSubItem?.Tag != null)
        {
          var sourceNode = (IHierarchicalTreeNode)selectedNodeSubItem.Tag;
          // The node is activated only when its Object is non-null.
          if ((ProcessingBlock)sourceNode?.Object != null)
          {
            sourceNode.ActivateNode();
          }
        }
      }
    }

    /// <summary>
    /// Releases the unmanaged resources used by the System.Windows.Forms.Control and
    /// its child controls and optionally releases the managed resources.
    /// </summary>
    /// <param name="disposing">True to release both managed and unmanaged resources
    /// false to release only unmanaged resources.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LantariaGatewayGroupPane));
            NTreeListColumn nTreeListColumn1 = new NTreeListColumn();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.m_edbState = new ch.AlraBex.Lantaria.Controls.LantariaEnabledDisabledBox();
            this.m_lblExternalDataSources = new System.Windows.Forms.Label();
            this.m_tblExternalSources = new Nevron.UI.WinForm.Controls.NTreeList();
            this.m_lblName = new System.Windows.Forms.Label();
            this.m_txtName = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
            this.m_lblState = new System.Windows.Forms.Label();
            this.nuiPanel1 = new Nevron.UI.WinForm.Controls.NUIPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.nuiPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.m_edbState, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_lblExternalDataSources, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.m_tblExternalSources, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.m_lblName, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_txtName, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.m_lblState, 3, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // m_edbState
            // 
            resources.ApplyResources(this.m_edbState, "m_edbState");
            this.m_edbState.Name = "m_edbState";
            this.m_edbState.Value = false;
            // 
            // m_lblExternalDataSources
            // 
            resources.ApplyResources(this.m_lblExternalDataSources, "m_lblExternalDataSources");
            this.m_lblExternalDataSources.Name = "m_lblExternalDataSources";
            // 
            // m_tblExternalSources
            // 
            nTreeListColumn1.Header.Name = resources.GetString("column.Header.Name");
            nTreeListColumn1.Header.Text = resources.GetString("column.Header.Text");
            nTreeListColumn1.Name = "column";
            this.m_tblExternalSources.Columns.AddRange(new NTreeListColumn[] {
            nTreeListColumn1});
            this.tableLayoutPanel1.SetColumnSpan(this.m_tblExternalSources, 8);
            resources.ApplyResources(this.m_tblExternalSources, "m_tblExternalSources");
            this.tableLayoutPanel1.SetRowSpan(this.m_tblExternalSources, 2);
            this.m_tblExternalSources.Name = "m_tblExternalSources";
            this.m_tblExternalSources.ItemNotify += this.OnItemNotify;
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
            this.m_txtName.ReadOnly = true;
            this.m_txtName.ShowNavigation = false;
            this.m_txtName.TabStop = false;
            this.m_txtName.UseDefaultLookAndFeel = true;
            this.m_txtName.UseSystemPasswordChar = false;
            // 
            // m_lblState
            // 
            resources.ApplyResources(this.m_lblState, "m_lblState");
            this.m_lblState.Name = "m_lblState";
            // 
            // nuiPanel1
            // 
            this.nuiPanel1.Border.Style = Nevron.UI.BorderStyle3D.Flat;
            this.nuiPanel1.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.nuiPanel1, "nuiPanel1");
            this.nuiPanel1.Name = "nuiPanel1";
            this.nuiPanel1.UseCustomScrollBars = true;
            // 
            // LantariaGatewayGroupPane
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.nuiPanel1);
            this.Name = "LantariaGatewayGroupPane";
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
    private NUIPanel nuiPanel1;
    private Label m_lblName;
    private LantariaTextBox m_txtName;
    private Label m_lblExternalDataSources;
    /// <summary>
    /// Holds one top-level row per listed gateway. Rows are created in BindParameters and removed
    /// in UnbindParameters.
    /// </summary>
    private NTreeList m_tblExternalSources;
    private Label m_lblState;
    private LantariaEnabledDisabledBox m_edbState;
  }
}

/*
 * Shows and edits a rack's general data and lists the cards under its tree node. RegisterControls
 * links the name, description, id, physical location and type controls to the matching Vm600Rack
 * properties as read-write for the Master role. BindParameters adds one tree-list row per child
 * node that holds a Vm600RackCompatibleCard and binds that row's cells through Binder.
 * UnbindParameters walks those rows, undoes the same bindings by column index, then empties the
 * list. Double-clicking a row activates the tree node stored in that row's Tag.
 */
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Common.Configuration.Vm600;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Controls.TreeList;
using ch.AlraBex.Lantaria.Localization;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Documents.ParameterPanes
{
  public class RackGeneralInformationPane : ParameterBasePane
  {
    /// <summary>
    /// OnItemNotify compares each NotifyCode against this value and ignores every other code.
    /// </summary>
    private const int DoubleClickNotifyCode = 15;

    #region UI Members

    private IContainer components;
    private TableLayoutPanel tableLayoutPanel2;
    private NUIPanel nuiPanel2;
    private Label m_lblDesc;
    private ch.AlraBex.Lantaria.Controls.LantariaRichTextBox m_txtDescription;
    private NSplitter m_splitter;
    private NUIPanel nuiPanel1;
    private TableLayoutPanel tableLayoutPanel1;
    private NTreeList m_tblRackLayout;
    private ch.AlraBex.Lantaria.Controls.LantariaTextBox m_txtPhysicalLocation;
    private Label m_lblName;
    private Label m_lblPhysicalLocation;
    private ch.AlraBex.Lantaria.Controls.LantariaTextBox m_txtName;
    private Label m_lblLayout;
    private Label m_lblRackType;
    private ch.AlraBex.Lantaria.Controls.LantariaComboBox m_cbxRackType;
    private TableLayoutPanel m_tlpLeft;
    private TableLayoutPanel tableLayoutPanel3;
    private Label m_lblId;
    private ch.AlraBex.Lantaria.Controls.LantariaTextBox m_txtId;

    #endregion UI Members

    public RackGeneralInformationPane()
    {
      InitializeComponent();

      // The lambda supplies the display text for each Vm600RackType entry, so the combo shows
      // localized names rather than raw enum names.
      this.m_cbxRackType.Populate<Vm600RackType>(t => t.ToLocalizedString());
    }

    #region ParameterBasePane Members

    protected override void BindParameters()
    {
      // The base bindings come first, then the card rows are added in the order of Node.Children.
      base.BindParameters();

      foreach (var cardNode in Node.Children.OfType<IHierarchicalTreeNode>())
      {
        // Children with a null Object, or with an object that is not a rack-compatible card, get
        // no row.
        if (!(cardNode.Object is null))
        {
          if (cardNode.Object is Vm600RackCompatibleCard)
          {
            AddCard(cardNode);
          }
        }
      }
    }

    protected override void UnbindParameters()
    {
      base.UnbindParameters();

      // Each row's Tag was set in AddCard. Rows whose Tag is not a tree node, or whose node holds
      // no card, are skipped here but still removed by the Clear below.
      foreach (NTreeListNode node in m_tblRackLayout.Nodes)
      {
        var treeNode = node.Tag as IHierarchicalTreeNode;
        if (treeNode != null)
        {
          Vm600RackCompatibleCard card = treeNode.Object as Vm600RackCompatibleCard;

          if (card != null)
          {
            foreach (NTreeListNodeSubItem item in node.SubItems)
            {
              // These indices follow the sub-item order in AddCard. Column 0 is never bound there,
              // so it has no case here.
              switch (item.Column.Index)
              {
                case 1:
                  Binder.Unbind(card, nameof(LantariaTreeListNodeNumericSubItem.Value), item as LantariaTreeListNodeNumericSubItem);

                  break;
                case 2:
                  Binder.Unbind(card.Type, "Value", item as LantariaTreeListNodeStringSubItem);

                  break;
                case 3:
                  Binder.Unbind(card, "Value", item as LantariaTreeListNodeStringSubItem);

                  break;
                case 4:
                  Binder.Unbind(card, "Value", item as LantariaTreeListNodeStringSubItem);

                  break;
              }
            }
          }
        }
      }

      // Clearing only after unbinding lets the next BindParameters rebuild the rows from scratch.
      // Without it, the rows would be added a second time.
      m_tblRackLayout.Nodes.Clear();
    }

    protected override void RegisterControls()
    {
      Type type = typeof(Vm600Rack);

      // Each control is matched to a Vm600Rack property by name, so renaming a property changes
      // which value the control shows.
      ControlsManager.RegisterControl(this.m_txtName, nameof(Vm600Rack.Name), type, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Master);
      ControlsManager.RegisterControl(this.m_txtDescription, nameof(Vm600Rack.Description), type, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Master);
      ControlsManager.RegisterControl(this.m_txtId, nameof(Vm600Rack.Id), type, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Master);
      ControlsManager.RegisterControl(this.m_txtPhysicalLocation, nameof(Vm600Rack.PhysicalLocation), type, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Master);
      ControlsManager.RegisterControl(this.m_cbxRackType, nameof(Vm600Rack.Type), type, BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Master);
    }

    #endregion ParameterBasePane Members

    #region Private

    /// <summary>
    /// Builds one row with five cells tied to columns 0 to 4 and binds four of them to the card.
    /// The cast requires the caller to have checked the object type, as BindParameters does.
    /// </summary>
    private void AddCard(IHierarchicalTreeNode cardNode)
    {
      Vm600RackCompatibleCard card = (Vm600RackCompatibleCard)cardNode.Object;

      NTreeListNode node = new NTreeListNode();

      LantariaTreeListNodeBooleanSubItem isCompatible = new LantariaTreeListNodeBooleanSubItem { Column = m_tblRackLayout.Columns[0] };

      LantariaTreeListNodeNumericSubItem cardLayoutPosition = new LantariaTreeListNodeNumericSubItem { Column = m_tblRackLayout.Columns[1] };
      Binder.Bind(card, nameof(LantariaTreeListNodeNumericSubItem.Value), cardLayoutPosition);

      LantariaTreeListNodeStringSubItem cardType = new LantariaTreeListNodeStringSubItem { Column = m_tblRackLayout.Columns[2] };
      Binder.Bind(card.Type, "Value", cardType);

      LantariaTreeListNodeStringSubItem cardTypeDescription = new LantariaTreeListNodeStringSubItem { Column = m_tblRackLayout.Columns[3] };
      Binder.Bind(card, "Value", cardTypeDescription);

      LantariaTreeListNodeStringSubItem cardName = new LantariaTreeListNodeStringSubItem { Column = m_tblRackLayout.Columns[4] };
      Binder.Bind(card, "Value", cardName);

      // The array order must match the column order, because UnbindParameters finds each binding
      // by the index of its column.
      node.SubItems.AddRange(new NTreeListNodeSubItem[] { isCompatible, cardLayoutPosition, cardType, cardTypeDescription, cardName });

      // OnItemNotify and UnbindParameters both read the tree node back from the Tag.
      node.Tag = cardNode;
      m_tblRackLayout.Nodes.Add(node);
    }

    private void OnItemNotify(object sender, NLightUIItemNotifyData data)
    {
      if (data.NotifyCode == DoubleClickNotifyCode)
      {
        NTreeListNode node = data.Sender as NTreeListNode;

        if (node != null)
        {
          // The direct cast requires every row to come from AddCard. A row with any other Tag
          // would throw here.
          var hierarchicalTreeNode = (IHierarchicalTreeNode)node.Tag;

          hierarchicalTreeNode.ActivateNode();
        }
      }
    }

    #endregion Private

    #region Windows Form Designer generated code

    protected override void Dispose(bool disposing)
    {
      // The designer components are released only on an explicit dispose. The base class is then
      // disposed in both cases.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      var resources = new ComponentResourceManager(typeof(RackGeneralInformationPane));
      var tblRackLayoutColumn1 = new NTreeListColumn();
      var tblRackLayoutColumn2 = new NTreeListColumn();
      var tblRackLayoutColumn3 = new NTreeListColumn();
      var tblRackLayoutColumn4 = new NTreeListColumn();
      var NTreeListColumn1 = new NTreeListColumn();
      tableLayoutPanel2 = new TableLayoutPanel();
      m_lblDesc = new Label();
      this.m_txtDescription = new ch.AlraBex.Lantaria.Controls.LantariaRichTextBox();
      this.nuiPanel2 = new Nevron.UI.WinForm.Controls.NUIPanel();
      this.m_splitter = new Nevron.UI.WinForm.Controls.NSplitter();
      nuiPanel1 = new NUIPanel();
      tableLayoutPanel1 = new TableLayoutPanel();
      tableLayoutPanel3 = new TableLayoutPanel();
      m_lblRackType = new Label();
      this.m_cbxRackType = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
      this.m_tblRackLayout = new Nevron.UI.WinForm.Controls.NTreeList();
      m_lblLayout = new Label();
      m_tlpLeft = new TableLayoutPanel();
      m_lblName = new Label();
      this.m_txtName = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
      this.m_txtPhysicalLocation = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
      m_lblPhysicalLocation = new Label();
      this.m_txtId = new ch.AlraBex.Lantaria.Controls.LantariaTextBox();
      m_lblId = new Label();
      tableLayoutPanel2.SuspendLayout();
      this.nuiPanel2.SuspendLayout();
      nuiPanel1.SuspendLayout();
      tableLayoutPanel1.SuspendLayout();
      tableLayoutPanel3.SuspendLayout();
      m_tlpLeft.SuspendLayout();
      SuspendLayout();
      resources.ApplyResources(tableLayoutPanel2, "tableLayoutPanel2");
      tableLayoutPanel2.Controls.Add(m_lblDesc, 0, 0);
      tableLayoutPanel2.Controls.Add(this.m_txtDescription, 0, 1);
      tableLayoutPanel2.Name = "tableLayoutPanel2";
      resources.ApplyResources(m_lblDesc, "m_lblDesc");
      m_lblDesc.Name = "m_lblDesc";
      resources.ApplyResources(this.m_txtDescription, "m_txtDescription");
      this.m_txtDescription.HiglightColor = ch.AlraBex.Lantaria.Controls.RtfColor.White;
      this.m_txtDescription.IsCut = false;
      this.m_txtDescription.Name = "m_txtDescription";
      this.m_txtDescription.SelectionNumbered = false;
      this.m_txtDescription.TextColor = ch.AlraBex.Lantaria.Controls.RtfColor.Black;
      this.m_txtDescription.Value = "";
      this.nuiPanel2.Border.Style = Nevron.UI.BorderStyle3D.Sunken;
      this.nuiPanel2.Controls.Add(tableLayoutPanel2);
      resources.ApplyResources(this.nuiPanel2, "nuiPanel2");
      this.nuiPanel2.MinimumSize = new System.Drawing.Size(0, 50);
      this.nuiPanel2.Name = "nuiPanel2";
      resources.ApplyResources(this.m_splitter, "m_splitter");
      this.m_splitter.MinimumSize = new System.Drawing.Size(34, 5);
      this.m_splitter.Name = "m_splitter";
      this.m_splitter.TabStop = false;
      nuiPanel1.Border.Style = Nevron.UI.BorderStyle3D.Sunken;
      nuiPanel1.Controls.Add(tableLayoutPanel1);
      resources.ApplyResources(nuiPanel1, "nuiPanel1");
      nuiPanel1.Name = "nuiPanel1";
      resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
      tableLayoutPanel1.Controls.Add(tableLayoutPanel3, 2, 0);
      tableLayoutPanel1.Controls.Add(this.m_tblRackLayout, 0, 3);
      tableLayoutPanel1.Controls.Add(m_lblLayout, 0, 2);
      tableLayoutPanel1.Controls.Add(m_tlpLeft, 0, 0);
      tableLayoutPanel1.Name = "tableLayoutPanel1";
      resources.ApplyResources(tableLayoutPanel3, "tableLayoutPanel3");
      tableLayoutPanel3.Controls.Add(m_lblId, 0, 0);
      tableLayoutPanel3.Controls.Add(this.m_txtId, 1, 0);
      tableLayoutPanel3.Controls.Add(m_lblRackType, 0, 1);
      tableLayoutPanel3.Controls.Add(this.m_cbxRackType, 1, 1);
      tableLayoutPanel3.Name = "tableLayoutPanel3";
      resources.ApplyResources(m_lblRackType, "m_lblRackType");
      m_lblRackType.Name = "m_lblRackType";
      resources.ApplyResources(this.m_cbxRackType, "m_cbxRackType");
      this.m_cbxRackType.DropDownWidth = 0;
      this.m_cbxRackType.Editable = false;
      this.m_cbxRackType.FieldReadOnly = false;
      this.m_cbxRackType.ImageList = null;
      this.m_cbxRackType.Name = "m_cbxRackType";
      this.m_cbxRackType.SelectedIndex = -1;
      this.m_cbxRackType.SelectedItem = null;
      this.m_cbxRackType.SelectedValue = null;
      this.m_cbxRackType.Sorted = false;
      this.m_cbxRackType.UseAutoDropDownWidth = true;
      this.m_cbxRackType.UseAutoFill = true;
      tblRackLayoutColumn1.Header.Name = null;
      tblRackLayoutColumn1.Header.Text = resources.GetString("tblRackLayoutColumn1.Header.Text");
      tblRackLayoutColumn1.Name = "columnIsCompatible";
      tblRackLayoutColumn1.Width = 30;
      tblRackLayoutColumn2.Header.Name = resources.GetString("tblRackLayoutColumn2.Header.Name");
      tblRackLayoutColumn2.Header.Text = resources.GetString("tblRackLayoutColumn2.Header.Text");
      tblRackLayoutColumn2.Name = "tblRackLayoutColumn2.Name";
      tblRackLayoutColumn2.Width = 30;
      tblRackLayoutColumn3.Header.Name = null;
      tblRackLayoutColumn3.Header.Text = resources.GetString("tblRackLayoutColumn3.Header.Text");
      tblRackLayoutColumn3.Name = "tblRackLayoutColumn3.Name";
      tblRackLayoutColumn4.Header.Name = null;
      tblRackLayoutColumn4.Header.Text = resources.GetString("tblRackLayoutColumn4.Header.Text");
      tblRackLayoutColumn4.Name = "tblRackLayoutColumn4.Name";
      NTreeListColumn1.Header.Name = null;
      NTreeListColumn1.Header.Text = resources.GetString("NTreeListColumn1.Header.Text");
      NTreeListColumn1.Name = "NTreeListColumn1.Name";
      this.m_tblRackLayout.Columns.AddRange(new NTreeListColumn[] { tblRackLayoutColumn1, tblRackLayoutColumn2, tblRackLayoutColumn3, tblRackLayoutColumn4, NTreeListColumn1 });
      tableLayoutPanel1.SetColumnSpan(this.m_tblRackLayout, 3);
      resources.ApplyResources(this.m_tblRackLayout, "m_tblRackLayout");
      this.m_tblRackLayout.Name = "m_tblRackLayout";
      this.m_tblRackLayout.ShowRowHeader = false;
      this.m_tblRackLayout.ItemNotify += OnItemNotify;
      resources.ApplyResources(m_lblLayout, "m_lblLayout");
      tableLayoutPanel1.SetColumnSpan(m_lblLayout, 3);
      m_lblLayout.Name = "m_lblLayout";
      resources.ApplyResources(m_tlpLeft, "m_tlpLeft");
      m_tlpLeft.Controls.Add(m_lblName, 0, 0);
      m_tlpLeft.Controls.Add(this.m_txtName, 1, 0);
      m_tlpLeft.Controls.Add(this.m_txtPhysicalLocation, 1, 1);
      m_tlpLeft.Controls.Add(m_lblPhysicalLocation, 0, 1);
      m_tlpLeft.Name = "m_tlpLeft";
      resources.ApplyResources(m_lblName, "m_lblName");
      m_lblName.Name = "m_lblName";
      resources.ApplyResources(this.m_txtName, "m_txtName");
      this.m_txtName.FieldReadOnly = false;
      this.m_txtName.InformationMessage = "";
      this.m_txtName.IsForwardNavigation = false;
      this.m_txtName.Name = "m_txtName";
      this.m_txtName.NavigationName = null;
      this.m_txtName.ReadOnly = false;
      this.m_txtName.ShowNavigation = false;
      this.m_txtName.UseSystemPasswordChar = false;
      resources.ApplyResources(this.m_txtPhysicalLocation, "m_txtPhysicalLocation");
      this.m_txtPhysicalLocation.FieldReadOnly = false;
      this.m_txtPhysicalLocation.InformationMessage = "";
      this.m_txtPhysicalLocation.IsForwardNavigation = false;
      this.m_txtPhysicalLocation.Name = "m_txtPhysicalLocation";
      this.m_txtPhysicalLocation.NavigationName = null;
      this.m_txtPhysicalLocation.ReadOnly = false;
      this.m_txtPhysicalLocation.ShowNavigation = false;
      this.m_txtPhysicalLocation.UseSystemPasswordChar = false;
      resources.ApplyResources(m_lblPhysicalLocation, "m_lblPhysicalLocation");
      m_lblPhysicalLocation.Name = "m_lblPhysicalLocation";
      resources.ApplyResources(this.m_txtId, "m_txtId");
      this.m_txtId.FieldReadOnly = false;
      this.m_txtId.InformationMessage = "";
      this.m_txtId.IsForwardNavigation = false;
      this.m_txtId.Name = "m_txtId";
      this.m_txtId.NavigationName = null;
      this.m_txtId.ReadOnly = false;
      this.m_txtId.ShowNavigation = false;
      this.m_txtId.UseSystemPasswordChar = false;
      resources.ApplyResources(m_lblId, "m_lblId");
      m_lblId.Name = "m_lblId";
      resources.ApplyResources(this, "$this");
      Controls.Add(nuiPanel1);
      Controls.Add(this.m_splitter);
      Controls.Add(this.nuiPanel2);
      MinimumSize = new System.Drawing.Size(600, 350);
      Name = "RackGeneralInformationPane";
      tableLayoutPanel2.ResumeLayout(false);
      tableLayoutPanel2.PerformLayout();
      this.nuiPanel2.ResumeLayout(false);
      nuiPanel1.ResumeLayout(false);
      tableLayoutPanel1.ResumeLayout(false);
      tableLayoutPanel1.PerformLayout();
      tableLayoutPanel3.ResumeLayout(false);
      tableLayoutPanel3.PerformLayout();
      m_tlpLeft.ResumeLayout(false);
      m_tlpLeft.PerformLayout();
      ResumeLayout(false);
    }

    #endregion Windows Form Designer generated code
  }
}

/*
 * Shows a tree of nodes whose second column holds a Start or Stop button editor for each child
 * node, while root nodes are drawn bold and get no usable button. For a child tagged with a
 * ComponentIdentifier, ServerInfos decides whether its button is editable, and the node's checked
 * state picks which button is shown. Presses on either button are passed on to ButtonClick
 * subscribers, and an exception while querying the server raises ConnectionLost. Changes to the
 * default DevExpress look and feel, and the first load, recolor the tree and both buttons to the
 * control's background.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Nodes;
using ch.AlraBex.Lantaria.CustomEditors;
using DevExpress.XtraEditors.Controls;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Panes.Controls
{
  public class LoggerSelectionControl: DevExpress.XtraEditors.XtraUserControl
  {
    /// <summary>
    /// These indexes match the key order of the state image list: 0 Stopped, 1 Running, 2 Blank.
    /// </summary>
    public static int StoppedImageIndex = 0;
    public static int RunningImageIndex = 1;
    public static int BlankImageIndex = 2;
    public TreeList TreeList { get; private set; }
    public ServerNodeInformation ServerInfos { get; set; }
    private readonly LantariaRepositoryItemSimpleButtonEdit m_simpleButtonEditOn;
    private readonly LantariaRepositoryItemSimpleButtonEdit m_simpleButtonEditOff;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ImageList m_imageList;
    /// <summary>
    /// Subscribers receive the sender and arguments of a press on either the Start or the Stop
    /// button, forwarded by OnButtonClick.
    /// </summary>
    public event ButtonPressedEventHandler ButtonClick
    {
      add
      {
        this.ButtonPressed += value;
      }
      remove
      {
        this.ButtonPressed -= value;
      }
    }

    private event ButtonPressedEventHandler ButtonPressed;
    public event EventHandler ConnectionLost;

    public LoggerSelectionControl()
    {
      this.InitializeComponent();

      DevExpress.LookAndFeel.UserLookAndFeel.Default.StyleChanged += OnStyleChanged;

      //  Button for Start
      this.m_simpleButtonEditOn = new LantariaRepositoryItemSimpleButtonEdit
      {
        Caption = Lantaria.Common.Configuration.SharedLocalizedStrings.START
      };
      this.m_simpleButtonEditOn.ButtonClick += OnButtonClick;
     
      //  Button for Stop
      this.m_simpleButtonEditOff = new LantariaRepositoryItemSimpleButtonEdit
      {
        Caption = Lantaria.Common.Configuration.SharedLocalizedStrings.STOP
      };
      this.m_simpleButtonEditOff.ButtonClick += OnButtonClick;
      // Columns are created in order, so the actions column added second has absolute index 1,
      // which OnCustomNodeCellEdit tests for.
      TreeListColumn tlColumnName = this.TreeList.Columns.Add();
      tlColumnName.Visible = true;
      tlColumnName.OptionsColumn.AllowEdit = false;
      tlColumnName.OptionsColumn.ReadOnly = true;
      TreeListColumn tlColumnActions = this.TreeList.Columns.Add();
      tlColumnActions.Visible = true;
      tlColumnActions.OptionsColumn.FixedWidth = true;
      tlColumnActions.Width = 60;
    }

    private void OnLoad(object sender, EventArgs e)
    {
      // Applies the current skin colors once at load, before any StyleChanged notification
      // arrives.
      this.OnStyleChanged(null, EventArgs.Empty);
    }

    private void OnStyleChanged(object sender, EventArgs e)
    {
      this.TreeList.BackColor = this.DefaultAppearance.BackColor;
      this.m_simpleButtonEditOn.Buttons[0].Appearance.BackColor = this.DefaultAppearance.BackColor;
      this.m_simpleButtonEditOff.Buttons[0].Appearance.BackColor = this.DefaultAppearance.BackColor;
    }

    private void OnCustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
    {
      if (e.Column.AbsoluteIndex == 1)
      {
        if (e.Node.ParentNode != null)
        {
          try
          {
            // Without a ComponentIdentifier tag or without ServerInfos, the cell keeps its default
            // editor, which is made read-only.
            var componentId = e.Node.Tag as ComponentIdentifier;
            if (componentId !=null && this.ServerInfos != null)
            {
              if (this.ServerInfos.CanModifyComponentState(componentId))
              {
                // A checked node gets the Start button and an unchecked one the Stop button.
                // AllowEdit is a column-wide option, so it is set again on each editor request.
                e.RepositoryItem = e.Node.Checked ? m_simpleButtonEditOn : this.m_simpleButtonEditOff;

                // Permit the use of the Button into the TreeList.
                e.Column.OptionsColumn.AllowEdit = true;
              }
              else
              {
                e.RepositoryItem = null;

                // Block the use of the Button into the TreeList.
                e.Column.OptionsColumn.AllowEdit = false;
              }
            }
            else
            {
              // disable the Button
              e.RepositoryItem.ReadOnly = true;
            }
          }
          catch (Exception)
          {
            // Any exception while asking for the component state raises ConnectionLost with null
            // arguments and ends the handler.
            this.ConnectionLost?.Invoke(this, null);
            return;
          }
        }
        else
        {
          // disable the Button for root nodes
          e.RepositoryItem.ReadOnly = true;
        }
      }
    }

    private void OnButtonClick(object sender, ButtonPressedEventArgs e)
    {
      this.ButtonPressed?.Invoke(sender, e);
      // Subscribers run first. Then focus is cleared and set back to the same node, so the tree
      // handles a focus change on it again.
      TreeListNode focusedNode = this.TreeList.FocusedNode;
      this.TreeList.FocusedNode = null;
      this.TreeList.FocusedNode = focusedNode;
    }

    private void OnNodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
    {
      if (e.Node != null && e.Node.ParentNode == null)
      {
        // Root nodes are drawn in bold, with a new Font built from the current one on each style
        // request.
        e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
      }
    }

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
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ch.AlraBex.Lantaria.Client.SystemManager.Standard.Panes.Controls.LoggerSelectionControl));
      this.TreeList = new DevExpress.XtraTreeList.TreeList();
      this.m_imageList = new System.Windows.Forms.ImageList(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.TreeList)).BeginInit();
      this.SuspendLayout();
      // 
      // m_treeList
      // 
      this.TreeList.Appearance.Empty.Options.UseBackColor = true;
      this.TreeList.Appearance.FocusedCell.Options.UseBackColor = true;
      this.TreeList.Appearance.FocusedRow.Options.UseBackColor = true;
      this.TreeList.Appearance.HideSelectionRow.Options.UseBackColor = true;
      this.TreeList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.TreeList.Appearance.Row.Options.UseBackColor = true;
      this.TreeList.Appearance.SelectedRow.Options.UseBackColor = true;
      this.TreeList.Dock = System.Windows.Forms.DockStyle.Fill;
      this.TreeList.Location = new System.Drawing.Point(0, 0);
      this.TreeList.Name = "m_treeList";
      this.TreeList.OptionsView.ShowColumns = false;
      this.TreeList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
      this.TreeList.OptionsView.ShowIndicator = false;
      this.TreeList.OptionsView.ShowRoot = false;
      this.TreeList.OptionsView.ShowVertLines = false;
      this.TreeList.OptionsMenu.ShowExpandCollapseItems = false;
      this.TreeList.Size = new System.Drawing.Size(173, 213);
      this.TreeList.StateImageList = this.m_imageList;
      this.TreeList.TabIndex = 0;
      this.TreeList.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.OnNodeCellStyle);
      this.TreeList.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.OnCustomNodeCellEdit);
      // 
      // m_imageList
      // 
      this.m_imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_imageList.ImageStream")));
      this.m_imageList.TransparentColor = System.Drawing.Color.Transparent;
      this.m_imageList.Images.SetKeyName(0, "Stopped.ico");
      this.m_imageList.Images.SetKeyName(1, "Running.ico");
      this.m_imageList.Images.SetKeyName(2, "Blank.ico");
      // 
      // LoggerSelectionControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.TreeList);
      this.Name = "LoggerTreeView";
      this.Size = new System.Drawing.Size(173, 213);
      this.Load += new System.EventHandler(this.OnLoad);
      ((System.ComponentModel.ISupportInitialize)(this.TreeList)).EndInit();
      this.ResumeLayout(false);
    }
  }
}

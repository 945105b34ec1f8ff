using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList.Columns;

namespace ch.AlraBex.Lantaria.Client.Documents.EventList.Controls;

partial class EventDefinitionTreeControl
{
	private System.ComponentModel.IContainer components;
	private DevExpress.XtraTreeList.TreeList m_treeList;
	private TreeListColumn m_colTree;
	private BarManager m_barManager;
	private BarDockControl barDockControlTop;
	private BarDockControl barDockControlBottom;
	private BarDockControl barDockControlLeft;
	private BarDockControl barDockControlRight;
	private PopupMenu m_popupMenuTreeList;
	private BarButtonItem m_btnPopUpExpandAll;
	private BarButtonItem m_btnPopUpCollapseAll;
	private ImageCollection m_images;

	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventDefinitionTreeControl));
		m_treeList = new DevExpress.XtraTreeList.TreeList();
		m_colTree = new TreeListColumn();
		m_barManager = new BarManager(components);
		barDockControlTop = new BarDockControl();
		barDockControlBottom = new BarDockControl();
		barDockControlLeft = new BarDockControl();
		barDockControlRight = new BarDockControl();
		m_images = new ImageCollection(components);
		m_btnPopUpExpandAll = new BarButtonItem();
		m_btnPopUpCollapseAll = new BarButtonItem();
		m_popupMenuTreeList = new PopupMenu(components);
		((System.ComponentModel.ISupportInitialize)(m_treeList)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(m_barManager)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(m_images)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(m_popupMenuTreeList)).BeginInit();
		this.SuspendLayout();
		// 
		// m_treeList
		// 
		m_treeList.Columns.AddRange(new TreeListColumn[] { m_colTree });
		m_treeList.Dock = System.Windows.Forms.DockStyle.Fill;
		m_treeList.Location = new System.Drawing.Point(0, 0);
		m_treeList.Name = "m_treeList";
		m_treeList.OptionsBehavior.AllowExpandOnDblClick = false;
		m_treeList.OptionsBehavior.AllowIndeterminateCheckState = true;
		m_treeList.OptionsBehavior.Editable = false;
		m_treeList.OptionsBehavior.ImmediateEditor = false;
		m_treeList.OptionsBehavior.KeepSelectedOnClick = false;
		m_treeList.OptionsView.ShowCheckBoxes = true;
		m_treeList.OptionsView.ShowHorzLines = false;
		m_treeList.OptionsView.ShowIndicator = false;
		m_treeList.OptionsView.ShowVertLines = false;
		m_treeList.Size = new System.Drawing.Size(607, 438);
		m_treeList.TabIndex = 5;
		m_treeList.BeforeCheckNode += OnBeforeCheckNode;
		m_treeList.MouseUp += OnMouseUp;
		m_treeList.AfterCheckNode += OnAfterCheckNode;
		// 
		// m_colTree
		// 
		m_colTree.Caption = "Event";
		m_colTree.FieldName = "Event";
		m_colTree.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Left;
		m_colTree.MinWidth = 49;
		m_colTree.Name = "m_colTree";
		m_colTree.OptionsColumn.AllowEdit = false;
		m_colTree.OptionsColumn.AllowMove = false;
		m_colTree.OptionsColumn.AllowMoveToCustomizationForm = false;
		m_colTree.OptionsColumn.ReadOnly = true;
		m_colTree.OptionsColumn.ShowInCustomizationForm = false;
		m_colTree.Visible = true;
		m_colTree.VisibleIndex = 0;
		// 
		// m_barManager
		// 
		m_barManager.DockControls.Add(barDockControlTop);
		m_barManager.DockControls.Add(barDockControlBottom);
		m_barManager.DockControls.Add(barDockControlLeft);
		m_barManager.DockControls.Add(barDockControlRight);
		m_barManager.Form = this;
		m_barManager.Images = m_images;
		m_barManager.Items.AddRange(new BarItem[] { m_btnPopUpExpandAll, m_btnPopUpCollapseAll });
		m_barManager.MaxItemId = 2;
		m_barManager.AllowCustomization = false;
		// 
		// barDockControlTop
		// 
		barDockControlTop.CausesValidation = false;
		barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
		barDockControlTop.Location = new System.Drawing.Point(0, 0);
		barDockControlTop.Size = new System.Drawing.Size(607, 0);
		// 
		// barDockControlBottom
		// 
		barDockControlBottom.CausesValidation = false;
		barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
		barDockControlBottom.Location = new System.Drawing.Point(0, 438);
		barDockControlBottom.Size = new System.Drawing.Size(607, 0);
		// 
		// barDockControlLeft
		// 
		barDockControlLeft.CausesValidation = false;
		barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
		barDockControlLeft.Location = new System.Drawing.Point(0, 0);
		barDockControlLeft.Size = new System.Drawing.Size(0, 438);
		// 
		// barDockControlRight
		// 
		barDockControlRight.CausesValidation = false;
		barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
		barDockControlRight.Location = new System.Drawing.Point(607, 0);
		barDockControlRight.Size = new System.Drawing.Size(0, 438);
		// 
		// m_images
		// 
		m_images.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("m_images.ImageStream")));
		m_images.Images.SetKeyName(0, "Expand.png");
		m_images.Images.SetKeyName(1, "Collapse.png");
		// 
		// m_btnPopUpExpandAll
		// 
		m_btnPopUpExpandAll.Caption = Properties.Resources.Expand_All;
		m_btnPopUpExpandAll.Id = 0;
		m_btnPopUpExpandAll.ImageIndex = 0;
		m_btnPopUpExpandAll.Name = "m_btnPopUpExpandAll";
		m_btnPopUpExpandAll.ItemClick += OnExpandAll;
		// 
		// m_btnPopUpCollapseAll
		// 
		m_btnPopUpCollapseAll.Caption = Properties.Resources.Collapse_All;
		m_btnPopUpCollapseAll.Id = 1;
		m_btnPopUpCollapseAll.ImageIndex = 1;
		m_btnPopUpCollapseAll.Name = "m_btnPopUpCollapseAll";
		m_btnPopUpCollapseAll.ItemClick += OnCollapseAll;
		// 
		// m_popupMenuTreeList
		// 
		m_popupMenuTreeList.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(BarLinkUserDefines.PaintStyle, m_btnPopUpExpandAll, DevExpress.XtraBars.BarItemPaintStyle.Standard), new LinkPersistInfo(BarLinkUserDefines.PaintStyle, m_btnPopUpCollapseAll, DevExpress.XtraBars.BarItemPaintStyle.Standard) });
		m_popupMenuTreeList.Manager = m_barManager;
		m_popupMenuTreeList.Name = "m_popupMenuTreeList";
		// 
		// EventDefinitionTreeControl
		// 
		AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		Controls.Add(m_treeList);
		Controls.Add(barDockControlLeft);
		Controls.Add(barDockControlRight);
		Controls.Add(barDockControlBottom);
		Controls.Add(barDockControlTop);
		Name = "EventDefinitionTreeControl";
		Size = new System.Drawing.Size(607, 438);
		((System.ComponentModel.ISupportInitialize)(m_treeList)).EndInit();
		((System.ComponentModel.ISupportInitialize)(m_barManager)).EndInit();
		((System.ComponentModel.ISupportInitialize)(m_images)).EndInit();
		((System.ComponentModel.ISupportInitialize)(m_popupMenuTreeList)).EndInit();
		this.ResumeLayout(false);
	}
}

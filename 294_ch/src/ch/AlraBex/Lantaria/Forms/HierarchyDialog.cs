using System;
using System.ComponentModel;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList;

namespace ch.AlraBex.Lantaria.Forms
{
	public class HierarchyDialog : LantariaDialogBox, ISelectionTreeListUI
	{
		private System.Windows.Forms.TableLayoutPanel m_tlpMain;
		private DevExpress.XtraEditors.SimpleButton m_btnClose;
		private ch.AlraBex.Lantaria.Controls.SelectionTreeList.SelectionTreeList m_treeList;

		public HierarchyDialog()
		{
			this.InitializeComponent();
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ISelectionTreeListModel Model
		{
			get
			{
				return m_treeList.Model;
			}
			set
			{
				m_treeList.Model = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ch.AlraBex.Lantaria.Controls.SelectionTreeList.SelectionTreeList SelectionTreeList
		{
			get
			{
				return m_treeList;
			}
		}

		ISelectionTreeListNode[] ISelectionTreeListUI.SelectedNodes
		{
			get
			{
				return ((ISelectionTreeListUI)m_treeList).SelectedNodes;
			}
			set
			{
				((ISelectionTreeListUI)m_treeList).SelectedNodes = value;
			}
		}

		ISelectionTreeListNode[] ISelectionTreeListUI.CheckedNodes
		{
			set
			{
				((ISelectionTreeListUI)m_treeList).CheckedNodes = value;
			}
		}

		void ISelectionTreeListUI.UpdateAvailableViews()
		{
			((ISelectionTreeListUI)m_treeList).UpdateAvailableViews();
		}

		void ISelectionTreeListUI.UpdateMultiSelect()
		{
			((ISelectionTreeListUI)m_treeList).UpdateMultiSelect();
		}

		void ISelectionTreeListUI.UpdateCheckBoxSelection()
		{
			((ISelectionTreeListUI)m_treeList).UpdateCheckBoxSelection();
		}

		void ISelectionTreeListUI.UpdateLeafSelection()
		{
			((ISelectionTreeListUI)m_treeList).UpdateLeafSelection();
		}

		void ISelectionTreeListUI.ScrollToFirstSelectedNode()
		{
			((ISelectionTreeListUI)m_treeList).ScrollToFirstSelectedNode();
		}

		private void OnCloseClick(object sender, EventArgs e)
		{
			this.Close();
		}

		private void InitializeComponent()
		{
			this.m_tlpMain = new System.Windows.Forms.TableLayoutPanel();
			this.m_btnClose = new DevExpress.XtraEditors.SimpleButton();
			this.m_treeList = new ch.AlraBex.Lantaria.Controls.SelectionTreeList.SelectionTreeList();
			this.m_tlpMain.SuspendLayout();
			this.SuspendLayout();
			this.m_tlpMain.ColumnCount = 2;
			this.m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_tlpMain.Controls.Add(this.m_treeList, 0, 0);
			this.m_tlpMain.Controls.Add(this.m_btnClose, 1, 1);
			this.m_tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tlpMain.Location = new System.Drawing.Point(0, 0);
			this.m_tlpMain.RowCount = 2;
			this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tlpMain.Size = new System.Drawing.Size(521, 437);
			this.m_tlpMain.TabIndex = 0;
			this.m_btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_btnClose.Size = new System.Drawing.Size(75, 23);
			this.m_btnClose.TabIndex = 1;
			this.m_btnClose.Text = DialogResult.OK.ToString();
			this.m_btnClose.Click += new System.EventHandler(this.OnCloseClick);
			this.m_tlpMain.SetColumnSpan(this.m_treeList, 2);
			this.m_treeList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_treeList.TabIndex = 0;
			this.CancelButton = this.m_btnClose;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(521, 437);
			this.Controls.Add(this.m_tlpMain);
			this.m_tlpMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}

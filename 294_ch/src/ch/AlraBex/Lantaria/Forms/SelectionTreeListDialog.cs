/*
 * Puts a SelectionTreeList in a dialog with OK and Cancel buttons and forwards the
 * ISelectionTreeListUI members to that tree list. Setting Model moves the selection-changed
 * subscription to the new model and refreshes the OK button at once. As a result OK is enabled
 * only while at least one item is selected. Both buttons close the form, and a double-click
 * accepts directly when the list is in plain single selection.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Controls.SelectionTreeList;

namespace ch.AlraBex.Lantaria.Forms
{
	public class SelectionTreeListDialog : LantariaDialogBox, ISelectionTreeListUI
	{
		#region Private fields
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TableLayoutPanel m_tlpMain;
		private DevExpress.XtraEditors.SimpleButton m_btnOk;
		private DevExpress.XtraEditors.SimpleButton m_btnCancel;
		private ch.AlraBex.Lantaria.Controls.SelectionTreeList.SelectionTreeList m_treeList;
		#endregion

		#region Public properties

		/// <summary>
		/// The designer neither shows nor serializes this property. The old model's handler is
		/// removed first, so a replaced model no longer toggles this dialog's OK button.
		/// </summary>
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
				if (m_treeList.Model != null)
				{
					m_treeList.Model.SelectedItemsChanged -= OnModelSelectedItemsChanged;
				}

				m_treeList.Model = value;

				if (m_treeList.Model != null)
				{
					m_treeList.Model.SelectedItemsChanged += OnModelSelectedItemsChanged;
				}

				// The handler is called with null arguments to bring OK in line with the new
				// model's current selection, and with a null model OK keeps its previous state.
				this.OnModelSelectedItemsChanged(null, null);
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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

		/// <summary>
		/// Write-only: checked nodes can be pushed into the tree list but cannot be read back
		/// through this dialog.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		ISelectionTreeListNode[] ISelectionTreeListUI.CheckedNodes
		{
			set
			{
				((ISelectionTreeListUI)m_treeList).CheckedNodes = value;
			}
		}
		#endregion

		#region Constructor
		public SelectionTreeListDialog()
		{
			InitializeComponent();
		}
		#endregion

		#region ISelectionTreeListUI Members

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

		#endregion

		#region Events

		private void OnModelSelectedItemsChanged(object sender, EventArgs e)
		{
			if (m_treeList.Model != null)
			{
				this.m_btnOk.Enabled = m_treeList.Model.SelectedItems.Length > 0;
			}
		}

		/// <summary>
		/// OK and Cancel share this handler, and the form's OK or Cancel result comes from each
		/// button's DialogResult set in the designer code.
		/// </summary>
		private void OnButtonClick(object sender, EventArgs e)
		{
			this.Close();
		}

		private void OnSelectionTreeListNodeDoubleClick(object sender, EventArgs e)
		{
			// A double-click counts as picking one item only when there are no check boxes and no
			// multi-select, and it is ignored when nothing is selected.
			if (!this.m_treeList.Model.ShowCheckBoxes
				&& !this.m_treeList.Model.MultiSelect
				&& this.m_treeList.Model.SelectedItems.Length > 0)
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		} 
		#endregion

		#region Component Designer generated code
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
			this.m_tlpMain = new System.Windows.Forms.TableLayoutPanel();
			this.m_btnOk = new DevExpress.XtraEditors.SimpleButton();
			this.m_btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.m_treeList = new ch.AlraBex.Lantaria.Controls.SelectionTreeList.SelectionTreeList();
			this.m_tlpMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// m_tlpMain
			// 
			this.m_tlpMain.ColumnCount = 3;
			this.m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_tlpMain.Controls.Add(this.m_btnOk, 1, 1);
			this.m_tlpMain.Controls.Add(this.m_btnCancel, 2, 1);
			this.m_tlpMain.Controls.Add(this.m_treeList, 0, 0);
			this.m_tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tlpMain.Location = new System.Drawing.Point(0, 0);
			this.m_tlpMain.RowCount = 2;
			this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.m_tlpMain.Size = new System.Drawing.Size(721, 437);
			this.m_tlpMain.TabIndex = 0;
			// 
			// m_btnOk
			// 
			this.m_btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_btnOk.Location = new System.Drawing.Point(562, 411);
			this.m_btnOk.Size = new System.Drawing.Size(75, 23);
			this.m_btnOk.TabIndex = 0;
			this.m_btnOk.Click += new System.EventHandler(this.OnButtonClick);
			// 
			// m_btnCancel
			// 
			this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_btnCancel.Location = new System.Drawing.Point(643, 411);
			this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
			this.m_btnCancel.TabIndex = 1;
			this.m_btnCancel.Click += new System.EventHandler(this.OnButtonClick);
			// 
			// m_treeList
			// 
			this.m_tlpMain.SetColumnSpan(this.m_treeList, 3);
			this.m_treeList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_treeList.Location = new System.Drawing.Point(3, 3);
			this.m_treeList.Size = new System.Drawing.Size(715, 402);
			this.m_treeList.TabIndex = 2;
			this.m_treeList.NodeDoubleClick += new System.EventHandler(this.OnSelectionTreeListNodeDoubleClick);
			// 
			// SelectionTreeListDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(721, 437);
			this.Controls.Add(this.m_tlpMain);
			this.m_tlpMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}

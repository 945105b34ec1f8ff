/*
 * Provides a modal WinForms dialog for managing a list of physical-quantity unit sets: creating,
 * duplicating, renaming, deleting, activating, reordering, importing and exporting them. The
 * caller assigns PreferencesSets, ActiveUnitSet and PreferedUnitSet before showing the dialog, and
 * reads them back afterwards. Every button handler edits the in-memory list or the two selected
 * sets, then calls PopulateGrid, which rebuilds the tree from the list and refocuses the preferred
 * set. Focus changes in the tree update the preferred set, and UpdateUserInterface enables or
 * disables the buttons from it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Localization;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.XtraTreeList.StyleFormatConditions;
using DevExpress.XtraTreeList.ViewInfo;
using DevExpress.Utils.Menu;
using System.Drawing;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Forms
{
	public class ManageUnitSetsDialog : LantariaDialogBox
	{
		#region Properties

		/// <summary>
		/// Builds a fresh list of every set's SystemName on each read, so name checks made inside a
		/// loop always see sets added earlier in the same handler.
		/// </summary>
		private List<string> ExistingSystemNames
		{
			get
			{ return new List<string>(from set in m_preferencesSets select set.SystemName); }
		}

		public List<PhysicalQuantityPreferencesSet> PreferencesSets
		{
			get
			{ return m_preferencesSets; }
			// Stores each incoming set's Clone() in a new list, so adding, removing or reordering
			// here does not change the caller's list until the getter is read back.
			set
			{
				m_preferencesSets = new List<PhysicalQuantityPreferencesSet>();
				foreach (PhysicalQuantityPreferencesSet set in value)
					m_preferencesSets.Add(set.Clone());
			}
		}

		public PhysicalQuantityPreferencesSet PreferedUnitSet
		{
			get { return m_preferedUnitSet; }
			set { m_preferedUnitSet = value; }
		}

		/// <summary>
		/// Must be non-null before the form loads, because PopulateGrid and UpdateUserInterface
		/// read its Name without a null check.
		/// </summary>
		public PhysicalQuantityPreferencesSet ActiveUnitSet
		{
			get { return m_activeUnitSet; }
			set { m_activeUnitSet = value; }
		}

		#endregion Properties

		#region Construction

		public ManageUnitSetsDialog()
		{
			InitializeComponent();

			// Prepare access to the images
			m_imageOk = Winform.Properties.Resources.ImageOK;
			// Uses the top-left pixel's colour as the transparent colour, so the bitmap's
			// background does not show in the IsActive cell.
			m_imageOk.MakeTransparent(m_imageOk.GetPixel(0, 0));
			m_imageTransparent = Winform.Properties.Resources.ImageTransparent;
			m_imageTransparent.MakeTransparent(m_imageTransparent.GetPixel(0, 0));
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Since we don't have a parent => center it
			CenterToParent();
		}

		protected override void OnFormLoaded()
		{
			base.OnFormLoaded();

			// The grid is filled before UpdateUserInterface runs, because the first and last set
			// used for the move buttons are read from the tree nodes.
			PopulateGrid();

			UpdateUserInterface();
		}

		#endregion Construction

		#region Implementation

		/// <summary>
		/// Derives each button's Enabled state from the focused set. System-defined sets can be
		/// duplicated, activated and exported, but not renamed, deleted or moved, and the active
		/// set (matched by Name) cannot be deleted.
		/// </summary>
		private void UpdateUserInterface()
		{
			m_btnDuplicate.Enabled = m_preferedUnitSet != null;
			m_btnRename.Enabled = m_preferedUnitSet != null && !m_preferedUnitSet.IsSystemDefined;
			m_btnDelete.Enabled = m_preferedUnitSet != null && !m_preferedUnitSet.IsSystemDefined && m_preferedUnitSet.Name != m_activeUnitSet.Name;
			m_btnSetActive.Enabled = m_preferedUnitSet != null;
			m_btnExport.Enabled = m_preferedUnitSet != null;

			// Handle move buttons
			PhysicalQuantityPreferencesSet firstSet = GetFirstNonSystemPreferencesSet();
			// Move Up is disabled on the first non-system node, since a set is not moved above
			// that position; with no nodes at all, both move buttons are disabled.
			if (firstSet != null)
				m_btnMoveUp.Enabled = m_preferedUnitSet != null && !m_preferedUnitSet.IsSystemDefined && firstSet.Name != m_preferedUnitSet.Name;
			else m_btnMoveUp.Enabled = false;
			// Takes the Tag of whatever node is last in the tree, or null when the tree is empty.
			PhysicalQuantityPreferencesSet lastSet = GetLastNonSystemPreferencesSet();
			if (lastSet != null)
				m_btnMoveDown.Enabled = m_preferedUnitSet != null && !m_preferedUnitSet.IsSystemDefined && lastSet.SystemName != m_preferedUnitSet.SystemName;
			else m_btnMoveDown.Enabled = false;
		}

		private void OnFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
		{
			// Nodes without a tag are ignored, so the previous preferred set and the button states
			// stay as they were.
			if (e.Node != null && e.Node.Tag != null)
			{
				m_preferedUnitSet = e.Node.Tag as PhysicalQuantityPreferencesSet;
				UpdateUserInterface();
			}
		}

		private void OnTreeListPopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
		{
			// Hides the hide, remove and customization entries of the column-header menu, so the
			// user cannot take away the columns that PopulateGrid sets up.
			if (e.Menu.MenuType == TreeListMenuType.Column)
			{
				DXSubMenuItem subMenuItem = e.Menu;
				DXMenuItemCollection items = subMenuItem.Items;
				foreach (DXMenuItem item in items)
				{
					if (item.Tag is TreeListStringId)
					{
						TreeListStringId treeListStringId = (TreeListStringId)item.Tag;
						if (treeListStringId == TreeListStringId.MenuColumnHideColumn ||
							treeListStringId == TreeListStringId.MenuColumnRemoveColumn ||
							treeListStringId == TreeListStringId.MenuColumnColumnCustomization)
							item.Visible = false;
					}
				}
			}
		}

		private void PopulateGrid()
		{
			// Checked before the data source is assigned: only on the first fill does the tree
			// have no columns, so the column setup below runs once.
			bool hasColumns = m_treeList.Columns.Count > 0;

			// Prepare the data source
			DataTable dt = new DataTable();
			dt.Columns.Add(new DataColumn("ID", typeof(int)));											// Will be used to generate the tree structure
			dt.Columns.Add(new DataColumn("ID_parent", typeof(int)));									// Will be used to generate the tree structure
			dt.Columns.Add(new DataColumn("UnitSetName", typeof(string)));
			dt.Columns.Add(new DataColumn("IsActive", typeof(Image)));
			dt.Columns.Add(new DataColumn("PreferencesSet", typeof(PhysicalQuantityPreferencesSet)));

			// Rows are numbered in list order, so the tree shows the sets in the order of
			// m_preferencesSets, which is the order the move buttons change.
			int id = 0;
			foreach (PhysicalQuantityPreferencesSet set in m_preferencesSets)
			{
				DataRow row = dt.NewRow();
				row["ID"] = id++;
				row["ID_parent"] = -1;
				row["UnitSetName"] = set.Name;
				// The active set is found by Name, not by reference, because m_activeUnitSet may
				// be a separate object from the matching list entry.
				row["IsActive"] = set.Name == m_activeUnitSet.Name ? m_imageOk : m_imageTransparent;
				row["PreferencesSet"] = set;
				dt.Rows.Add(row);
			}

			m_treeList.BeginUpdate();
			m_treeList.ClearNodes();
			dt.AcceptChanges();
			m_treeList.DataSource = dt;
			m_treeList.ExpandAll();

			// Do tagging of nodes and select the preferred set
			TreeListNode preferedNode = null;
			foreach (TreeListNode node in m_treeList.Nodes)
			{
				PhysicalQuantityPreferencesSet preferencesSet = (PhysicalQuantityPreferencesSet)node.GetValue("PreferencesSet");
				// Each node's Tag holds the set itself; every handler reads the selection back
				// through Tag instead of through the data row.
				node.Tag = preferencesSet;
				// The node to focus is also matched by Name; if no set matches, no node is
				// focused.
				if (preferencesSet.Name == m_preferedUnitSet.Name)
					preferedNode = node;
			}

			if (preferedNode != null)
				m_treeList.SetFocusedNode(preferedNode);

			if (!hasColumns)
			{
				// The set object is only needed for tagging, so its column is removed from view.
				m_treeList.Columns.Remove(m_treeList.Columns["PreferencesSet"]);
				foreach (TreeListColumn column in m_treeList.Columns)
				{
					if (column.FieldName == "IsActive")
					{
						// Sizes the icon column to the width of the text "IsActive" in the tree
						// font, and fixes that width so BestFitColumns does not change it.
						column.Width = TextRenderer.MeasureText(Graphics.FromHwnd(Handle), "IsActive", m_treeList.Font).Width;
						column.OptionsColumn.FixedWidth = true;
						column.ColumnEdit = m_repositoryItemPictureEdit;
						m_repositoryItemPictureEdit.ShowMenu = false;
					}
					column.OptionsColumn.AllowSort = false;
				}
				m_treeList.BestFitColumns();
			}

			m_treeList.EndUpdate();
		}

		/// <summary>
		/// Returns the first tagged set that is not system-defined, or null when there is none.
		/// </summary>
		private PhysicalQuantityPreferencesSet GetFirstNonSystemPreferencesSet()
		{
			if (m_treeList.Nodes.Count > 0)
				return (from node in m_treeList.Nodes.Cast<TreeListNode>() select node.Tag as PhysicalQuantityPreferencesSet).FirstOrDefault(set => set != null && !set.IsSystemDefined);
			return null;
		}

		private PhysicalQuantityPreferencesSet GetLastNonSystemPreferencesSet()
		{
			if (m_treeList.Nodes.Count > 0)
				return (m_treeList.Nodes[m_treeList.Nodes.Count - 1].Tag as PhysicalQuantityPreferencesSet);
			return null;
		}

		#endregion Implementation

		#region Buttons events

		/// <summary>
		/// Example: if the base new name is taken, the loop formats candidates with 1, 2 and so on
		/// until a name no set uses.
		/// </summary>
		private void OnButtonNew(object sender, EventArgs e)
		{
			// Find the next free name for the new set
			int counter = 1;
			string newName = Winform.Properties.Resources.UnitSetNew_NewName;
			while (ExistingSystemNames.Contains(newName))
				newName = string.Format(Winform.Properties.Resources.UnitSetNew_NewNameFormat, counter++);

			NewUnitPreferencesDialog dialog = new NewUnitPreferencesDialog()
			{
				UnitPreferencesName = newName,
				Caption = Winform.Properties.Resources.UnitSetNew_Caption,
				Label = Winform.Properties.Resources.UnitSetName_Label,
				ExistingNames = ExistingSystemNames,
			};
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				try
				{
					PhysicalQuantityPreferencesSet newSet;
					// The new set starts as a clone of the metric or the imperial system set,
					// found by SystemName. If that set is not in the list, First throws, and the
					// catch below reports the error.
					if (dialog.IsImportingUnitsFromMetricsUnits)
					{
						newSet = m_preferencesSets.First(ps => ps.SystemName == PhysicalQuantityPreferencesSet.METRIC_SET_SYSTEM_NAME).Clone();
					}
					else
					{
						newSet = m_preferencesSets.First(ps => ps.SystemName == PhysicalQuantityPreferencesSet.IMPERIAL_SET_SYSTEM_NAME).Clone();
					}
					newSet.SystemName = dialog.UnitPreferencesName;
					m_preferencesSets.Add(newSet);
					// Making the new set preferred lets PopulateGrid focus it.
					m_preferedUnitSet = newSet;

					PopulateGrid();
				}
				catch (Exception ex)
				{
					LantariaMessageBox.ShowUnhandledError(this, Winform.Properties.Resources.UnitSetNew_Caption, ex);
				}
			}
		}

		private void OnButtonDuplicate(object sender, EventArgs e)
		{
			// Create a preferences name from the current name of the selected set
			// and find the next free name
			int counter = 1;
			// Builds the candidate from the copy prefix plus the source name, then retries with a
			// counter in the format until the name is free.
			string newName = Winform.Properties.Resources.UnitSetCopyOf_NewName + m_preferedUnitSet.Name;
			while (ExistingSystemNames.Contains(newName))
				newName = string.Format(Winform.Properties.Resources.UnitSetCopyOf_NewNameFormat, counter++, m_preferedUnitSet.Name);

			NewUnitPreferencesDialog dialog = new NewUnitPreferencesDialog()
			{
				UnitPreferencesName = newName,
				Caption = Winform.Properties.Resources.UnitSetDuplicate_Caption,
				Label = Winform.Properties.Resources.UnitSetName_Label,
				ExistingNames = ExistingSystemNames,
			};
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				try
				{
					// The preferred set is not changed here, so after the refresh the focus stays
					// on the source set, not on the copy.
					PhysicalQuantityPreferencesSet newSet = m_preferedUnitSet.Clone();
					newSet.SystemName = dialog.UnitPreferencesName;
					m_preferencesSets.Add(newSet);

					PopulateGrid();
				}
				catch (Exception ex)
				{
					LantariaMessageBox.ShowUnhandledError(this, Winform.Properties.Resources.UnitSetDuplicate_Caption, ex);
				}
			}
		}

		private void OnButtonRename(object sender, EventArgs e)
		{
			NewUnitPreferencesDialog dialog = new NewUnitPreferencesDialog()
			{
				UnitPreferencesName = m_preferedUnitSet.Name,
				Caption = Winform.Properties.Resources.UnitSetRename_Caption,
				Label = Winform.Properties.Resources.UnitSetName_Label,
				ExistingNames = ExistingSystemNames,
			};
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				try
				{
					// If we rename the active set => rename also the active set
					if (m_preferedUnitSet.Name == m_activeUnitSet.Name)
						m_activeUnitSet.SystemName = dialog.UnitPreferencesName;
					m_preferedUnitSet.SystemName = dialog.UnitPreferencesName;
					PopulateGrid();
				}
				catch (Exception ex)
				{
					LantariaMessageBox.ShowUnhandledError(this, Winform.Properties.Resources.UnitSetRename_Caption, ex);
				}
			}
		}

		private void OnButtonDelete(object sender, EventArgs e)
		{
			string message = string.Format(Winform.Properties.Resources.UnitSetDelete_Message, m_preferedUnitSet.Name);
			if (LantariaMessageBox.ShowQuestionYesNo(this, Winform.Properties.Resources.UnitSetDelete_Caption, message) == DialogResult.Yes)
			{
				try
				{
					// Works on the node that is both focused and selected, not on
					// m_preferedUnitSet directly.
					TreeListNode selectedNode = (from node in m_treeList.Nodes.Cast<TreeListNode>()
												 where node.Focused && node.Selected
												 select node).FirstOrDefault();
					if (selectedNode != null)
					{
						PhysicalQuantityPreferencesSet set = selectedNode.Tag as PhysicalQuantityPreferencesSet;
						if (set != null)
						{
							// Remember the index of the current set
							int indexOfPreferedUnitSet = m_preferencesSets.IndexOf(set);

							if (set.Name == m_preferedUnitSet.Name)
								m_preferedUnitSet = null;
							// Remove the preferences from the list
							m_preferencesSets.RemoveAt(indexOfPreferedUnitSet);

							//the following code is needed in case the deleted item was the last one in the list
							if (indexOfPreferedUnitSet == m_preferencesSets.Count)
								indexOfPreferedUnitSet = m_preferencesSets.Count - 1;
							m_preferedUnitSet = m_preferencesSets[indexOfPreferedUnitSet];
						}
					}

					PopulateGrid();
				}
				catch (Exception ex)
				{
					LantariaMessageBox.ShowUnhandledError(this, Winform.Properties.Resources.UnitSetDelete_Caption, ex);
				}
			}
		}

		private void OnButtonSetActive(object sender, EventArgs e)
		{
			try
			{
				TreeListNode selectedNode = (from node in m_treeList.Nodes.Cast<TreeListNode>()
											 where node.Focused && node.Selected
											 select node).FirstOrDefault();
				if (selectedNode != null)
				{
					PhysicalQuantityPreferencesSet set = selectedNode.Tag as PhysicalQuantityPreferencesSet;
					if (set != null)
					{
						// The active set becomes the list instance itself and is also made
						// preferred, so the refresh marks it and focuses it.
						m_activeUnitSet = set;
						m_preferedUnitSet = m_activeUnitSet;
					}
				}
				PopulateGrid();
			}
			catch (Exception ex)
			{
				LantariaMessageBox.ShowUnhandledError(this, Winform.Properties.Resources.UnitSetActive_Caption, ex);
			}
		}

		private void OnButtonImport(object sender, EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog
			{
				Filter = Winform.Properties.Resources.CymeDorUnitPreferencesSetFileFilter,
				FilterIndex = 0,
				Multiselect = false
			};
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				try
				{
					// A FileFormatException from reading is shown with its own message; any other
					// exception goes to the unhandled-error box.
					PhysicalQuantityPreferencesSet set = LantariaPhysicalQuantityPreferencesSettings.Instance.ReadPreferencesSetFromXmlFile(dlg.FileName);

					// Make sure the name of the unit set doesn't exist yet
					int nextCounter = 1;
					string name = set.SystemName;
					// Example: if the imported SystemName is taken, candidates are the name plus
					// the separator, a counter starting at 1, and the indicator, until one is
					// free.
					while (ExistingSystemNames.Contains(name))
						name = set.SystemName + Winform.Properties.Resources.PrefsImportName_Separator + nextCounter++ + Winform.Properties.Resources.PrefsImportName_Indicator;
					set.SystemName = name;

					m_preferencesSets.Add(set);
					PopulateGrid();
				}
				catch (FileFormatException ex)
				{
					LantariaMessageBox.ShowError(ex.Message);
				}
				catch (Exception ex)
				{
					LantariaMessageBox.ShowUnhandledError(this, Winform.Properties.Resources.UnitSetImport_Caption, ex);
				}
			}
		}

		private void OnButtonExport(object sender, EventArgs e)
		{
			TreeListNode selectedNode = (from node in m_treeList.Nodes.Cast<TreeListNode>()
										 where node.Focused && node.Selected
										 select node).FirstOrDefault();
			if (selectedNode != null)
			{
				PhysicalQuantityPreferencesSet set = selectedNode.Tag as PhysicalQuantityPreferencesSet;
				if (set != null)
				{
					SaveFileDialog dlg = new SaveFileDialog
					{
						Filter = Winform.Properties.Resources.CymeDorUnitPreferencesSetFileFilter,
						FilterIndex = 0,
						FileName = set.Name,
					};
					// The suggested file name is the set's Name; the file is only written after
					// the user confirms the save dialog.
					if (dlg.ShowDialog() == DialogResult.OK)
					{
						try
						{
							LantariaPhysicalQuantityPreferencesSettings.Instance.WritePreferencesSetAsXmlFile(dlg.FileName, set);
						}
						catch (Exception ex)
						{
							LantariaMessageBox.ShowUnhandledError(this, Winform.Properties.Resources.UnitSetExport_Caption, ex);
						}
					}
				}
			}
		}

		private void OnButtonMoveUp(object sender, EventArgs e)
		{
			for (int i = 0; i < m_preferencesSets.Count; i++)
			{
				// The set is found by Name. Example: for [A, B, C] with C preferred, C is removed
				// at index 2 and inserted at index 1, giving [A, C, B]. At index 0, nothing moves.
				if (m_preferencesSets[i].Name == m_preferedUnitSet.Name && i != 0) // Only if this is not the first one
				{
					m_preferencesSets.RemoveAt(i);
					m_preferencesSets.Insert(i - 1, m_preferedUnitSet);
					break;
				}
			}
			PopulateGrid();
		}

		private void OnButtonMoveDown(object sender, EventArgs e)
		{
			for (int i = 0; i < m_preferencesSets.Count; i++)
			{
				// Mirror of Move Up. The last position is left unchanged, and otherwise the set
				// swaps with its successor. The loop breaks after one move, so the set is not
				// moved again when the loop reaches it at its new index.
				if (m_preferencesSets[i].Name == m_preferedUnitSet.Name && i != m_preferencesSets.Count - 1) // Only if this is not the last one
				{
					m_preferencesSets.RemoveAt(i);
					m_preferencesSets.Insert(i + 1, m_preferedUnitSet);
					break;
				}
			}
			PopulateGrid();
		}

		#endregion Buttons events

		/// <summary>
		/// Disposes the designer component container when present, then the base form.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays the form out on a 6-column, 12-row table: the tree spans 5 columns and 9 rows, the
		/// action buttons sit in the sixth column, and the move buttons sit under the tree. OK and
		/// Cancel close the dialog with DialogResult.OK or DialogResult.Cancel.
		/// </summary>
		private void InitializeComponent()
		{
			m_btnOK = new SimpleButton();
			m_btnCancel = new SimpleButton();
			m_tblPanel = new System.Windows.Forms.TableLayoutPanel();
			m_btnNew = new SimpleButton();
			m_btnDuplicate = new SimpleButton();
			m_btnRename = new SimpleButton();
			m_btnDelete = new SimpleButton();
			m_btnSetActive = new SimpleButton();
			m_btnImport = new SimpleButton();
			m_btnExport = new SimpleButton();
			m_btnMoveUp = new SimpleButton();
			m_btnMoveDown = new SimpleButton();
			m_treeList = new TreeList();
			m_repositoryItemPictureEdit = new RepositoryItemPictureEdit();
			m_labelControlLineSeparator = new LabelControl();
			m_tblPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(m_treeList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(m_repositoryItemPictureEdit)).BeginInit();
			SuspendLayout();
			// 
			// m_btnOK
			// 
			m_btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			m_tblPanel.SetColumnSpan(m_btnOK, 2);
			m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			m_btnOK.Location = new System.Drawing.Point(198, 274);
			m_btnOK.Name = "m_btnOK";
			m_btnOK.Size = new System.Drawing.Size(75, 23);
			m_btnOK.TabIndex = 2;
			m_btnOK.Text = Winform.Properties.Resources.ApplyLabel;
			// 
			// m_btnCancel
			// 
			m_btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			m_btnCancel.CausesValidation = false;
			m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			m_btnCancel.Location = new System.Drawing.Point(280, 274);
			m_btnCancel.Name = "m_btnCancel";
			m_btnCancel.Size = new System.Drawing.Size(75, 23);
			m_btnCancel.TabIndex = 3;
			m_btnCancel.Text = Winform.Properties.Resources.CloseTranslation;
			// 
			// m_tblPanel
			// 
			m_tblPanel.ColumnCount = 6;
			m_tblPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			m_tblPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			m_tblPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			m_tblPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			m_tblPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			m_tblPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			m_tblPanel.Controls.Add(m_btnNew, 5, 0);
			m_tblPanel.Controls.Add(m_btnDuplicate, 5, 1);
			m_tblPanel.Controls.Add(m_btnRename, 5, 2);
			m_tblPanel.Controls.Add(m_btnDelete, 5, 3);
			m_tblPanel.Controls.Add(m_btnSetActive, 5, 4);
			m_tblPanel.Controls.Add(m_btnImport, 5, 7);
			m_tblPanel.Controls.Add(m_btnExport, 5, 8);
			m_tblPanel.Controls.Add(m_btnOK, 3, 11);
			m_tblPanel.Controls.Add(m_btnCancel, 5, 11);
			m_tblPanel.Controls.Add(m_btnMoveUp, 1, 9);
			m_tblPanel.Controls.Add(m_btnMoveDown, 3, 9);
			m_tblPanel.Controls.Add(m_treeList, 0, 0);
			m_tblPanel.Controls.Add(m_labelControlLineSeparator, 0, 10);
			m_tblPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			m_tblPanel.Location = new System.Drawing.Point(10, 10);
			m_tblPanel.Name = "m_tblPanel";
			m_tblPanel.RowCount = 12;
			m_tblPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			m_tblPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			m_tblPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			m_tblPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			m_tblPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			m_tblPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			m_tblPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			m_tblPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			m_tblPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			m_tblPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			m_tblPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			m_tblPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			m_tblPanel.Size = new System.Drawing.Size(358, 301);
			m_tblPanel.TabIndex = 4;
			// 
			// m_btnNew
			// 
			m_btnNew.Anchor = System.Windows.Forms.AnchorStyles.Left;
			m_btnNew.Location = new System.Drawing.Point(279, 3);
			m_btnNew.Name = "m_btnNew";
			m_btnNew.Size = new System.Drawing.Size(75, 23);
			m_btnNew.TabIndex = 7;
			m_btnNew.Text = Winform.Properties.Resources.UnitSetNew_Caption;
			m_btnNew.Click += OnButtonNew;
			// 
			// m_btnDuplicate
			// 
			m_btnDuplicate.Anchor = System.Windows.Forms.AnchorStyles.Left;
			m_btnDuplicate.Location = new System.Drawing.Point(279, 32);
			m_btnDuplicate.Name = "m_btnDuplicate";
			m_btnDuplicate.Size = new System.Drawing.Size(75, 23);
			m_btnDuplicate.TabIndex = 8;
			m_btnDuplicate.Text = Winform.Properties.Resources.DuplicateLabel;
			m_btnDuplicate.Click += OnButtonDuplicate;
			// 
			// m_btnRename
			// 
			m_btnRename.Anchor = System.Windows.Forms.AnchorStyles.Left;
			m_btnRename.Location = new System.Drawing.Point(279, 61);
			m_btnRename.Name = "m_btnRename";
			m_btnRename.Size = new System.Drawing.Size(75, 23);
			m_btnRename.TabIndex = 9;
			m_btnRename.Text = Winform.Properties.Resources.RenameLabel;
			m_btnRename.Click += OnButtonRename;
			// 
			// m_btnDelete
			// 
			m_btnDelete.Anchor = System.Windows.Forms.AnchorStyles.Left;
			m_btnDelete.Location = new System.Drawing.Point(279, 90);
			m_btnDelete.Name = "m_btnDelete";
			m_btnDelete.Size = new System.Drawing.Size(75, 23);
			m_btnDelete.TabIndex = 10;
			m_btnDelete.Text = Winform.Properties.Resources.DeleteLabel;
			m_btnDelete.Click += OnButtonDelete;
			// 
			// m_btnSetActive
			// 
			m_btnSetActive.Anchor = System.Windows.Forms.AnchorStyles.Left;
			m_btnSetActive.Location = new System.Drawing.Point(279, 119);
			m_btnSetActive.Name = "m_btnSetActive";
			m_btnSetActive.Size = new System.Drawing.Size(75, 23);
			m_btnSetActive.TabIndex = 11;
			m_btnSetActive.Text = Winform.Properties.Resources.Activate;
			m_btnSetActive.Click += OnButtonSetActive;
			// 
			// m_btnImport
			// 
			m_btnImport.Anchor = System.Windows.Forms.AnchorStyles.Left;
			m_btnImport.Location = new System.Drawing.Point(279, 168);
			m_btnImport.Name = "m_btnImport";
			m_btnImport.Size = new System.Drawing.Size(75, 23);
			m_btnImport.TabIndex = 12;
			m_btnImport.Text = Winform.Properties.Resources.ImportWord;
			m_btnImport.Click += OnButtonImport;
			// 
			// m_btnExport
			// 
			m_btnExport.Anchor = System.Windows.Forms.AnchorStyles.Left;
			m_btnExport.Location = new System.Drawing.Point(279, 197);
			m_btnExport.Name = "m_btnExport";
			m_btnExport.Size = new System.Drawing.Size(75, 23);
			m_btnExport.TabIndex = 13;
			m_btnExport.Text = Winform.Properties.Resources.Export;
			m_btnExport.Click += OnButtonExport;
			// 
			// m_btnMoveUp
			// 
			m_btnMoveUp.Anchor = System.Windows.Forms.AnchorStyles.Left;
			m_btnMoveUp.Location = new System.Drawing.Point(41, 226);
			m_btnMoveUp.Name = "m_btnMoveUp";
			m_btnMoveUp.Size = new System.Drawing.Size(75, 23);
			m_btnMoveUp.TabIndex = 5;
			m_btnMoveUp.Text = Winform.Properties.Resources.MoveUpLabel;
			m_btnMoveUp.Click += OnButtonMoveUp;
			// 
			// m_btnMoveDown
			// 
			m_btnMoveDown.Anchor = System.Windows.Forms.AnchorStyles.Right;
			m_btnMoveDown.Location = new System.Drawing.Point(160, 226);
			m_btnMoveDown.Name = "m_btnMoveDown";
			m_btnMoveDown.Size = new System.Drawing.Size(75, 23);
			m_btnMoveDown.TabIndex = 6;
			m_btnMoveDown.Text = Winform.Properties.Resources.MoveDownLabel;
			m_btnMoveDown.Click += OnButtonMoveDown;
			// 
			// m_treeList
			// 
			m_tblPanel.SetColumnSpan(m_treeList, 5);
			m_treeList.Dock = System.Windows.Forms.DockStyle.Fill;
			m_treeList.Location = new System.Drawing.Point(3, 3);
			m_treeList.Name = "m_treeList";
			m_treeList.OptionsBehavior.Editable = false;
			m_treeList.OptionsPrint.UsePrintStyles = true;
			m_treeList.OptionsSelection.EnableAppearanceFocusedCell = false;
			m_treeList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
			m_treeList.OptionsView.ShowHorzLines = false;
			m_treeList.OptionsView.ShowIndicator = false;
			m_treeList.OptionsView.ShowRoot = false;
			m_treeList.OptionsView.ShowVertLines = false;
			m_treeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { m_repositoryItemPictureEdit });
			m_tblPanel.SetRowSpan(m_treeList, 9);
			m_treeList.Size = new System.Drawing.Size(270, 217);
			m_treeList.TabIndex = 14;
			m_treeList.FocusedNodeChanged += OnFocusedNodeChanged;
			m_treeList.PopupMenuShowing += OnTreeListPopupMenuShowing;
			// 
			// m_repositoryItemPictureEdit
			// 
			m_repositoryItemPictureEdit.Name = "m_repositoryItemPictureEdit";
			// 
			// m_labelControlLineSeparator
			// 
			m_labelControlLineSeparator.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			m_tblPanel.SetColumnSpan(m_labelControlLineSeparator, 6);
			m_labelControlLineSeparator.Dock = System.Windows.Forms.DockStyle.Fill;
			m_labelControlLineSeparator.LineVisible = true;
			m_labelControlLineSeparator.Location = new System.Drawing.Point(3, 255);
			m_labelControlLineSeparator.Name = "m_labelControlLineSeparator";
			m_labelControlLineSeparator.Size = new System.Drawing.Size(352, 13);
			m_labelControlLineSeparator.TabIndex = 15;
			// 
			// LantariaUnitPreferencesDialog
			// 
			AcceptButton = m_btnOK;
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			CancelButton = m_btnCancel;
			CausesValidation = false;
			ClientSize = new System.Drawing.Size(378, 321);
			Controls.Add(m_tblPanel);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			Name = "LantariaUnitPreferencesDialog";
			Padding = new System.Windows.Forms.Padding(10);
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = Winform.Properties.Resources.UnitSetManage_Caption;
			m_tblPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(m_treeList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(m_repositoryItemPictureEdit)).EndInit();
			ResumeLayout(false);

		}

		#region Members

		/// <summary>
		/// The working copy of all sets; its order is the display order, and every handler edits
		/// this list before calling PopulateGrid.
		/// </summary>
		private List<PhysicalQuantityPreferencesSet> m_preferencesSets;
		private PhysicalQuantityPreferencesSet m_activeUnitSet;
		/// <summary>
		/// The set focused in the tree and the one the buttons act on; PopulateGrid matches it by
		/// Name to restore focus.
		/// </summary>
		private PhysicalQuantityPreferencesSet m_preferedUnitSet;

		/// <summary>
		/// Images for the IsActive column: a check mark for the active set and a transparent image
		/// for every other row.
		/// </summary>
		private readonly Bitmap m_imageOk;
		private readonly Bitmap m_imageTransparent;

		private System.ComponentModel.IContainer components;
		private SimpleButton m_btnOK;
		private SimpleButton m_btnCancel;
		private System.Windows.Forms.TableLayoutPanel m_tblPanel;
		private SimpleButton m_btnMoveUp;
		private SimpleButton m_btnMoveDown;
		private SimpleButton m_btnNew;
		private SimpleButton m_btnDuplicate;
		private SimpleButton m_btnRename;
		private SimpleButton m_btnDelete;
		private SimpleButton m_btnSetActive;
		private SimpleButton m_btnImport;
		private SimpleButton m_btnExport;
		private TreeList m_treeList;
		private RepositoryItemPictureEdit m_repositoryItemPictureEdit;
		private LabelControl m_labelControlLineSeparator;

		#endregion Members
	}
}

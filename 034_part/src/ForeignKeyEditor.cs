/*
 * Dialog for defining or editing a foreign key constraint on one DataTable and building a
 * ForeignKeyConstraint from the choices. SetConstraint fixes the edited table as the child table,
 * lists the DataSet's tables as parents and loads the column pairs into the grid. Picking a parent
 * table refills the key column choices and clears the grid. Each grid edit rechecks the rows and
 * toggles the OK button, and CreateConstraint reads the selections back into a new constraint.
 */
#pragma warning disable CA1707

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Resources;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Lormenix.Data.Design;

class ForeignKeyEditor : Form {
	protected DataSet dataSet;
	protected DataTable dataTable;
	IContainer components = null;
	protected TextBox name;
	protected Label nameLabel;
	protected Label describeLabel;
	protected Label ptLabel;
	protected ComboBox parentTable;
	protected ComboBox childTable;
	protected Label ctLabel;
	protected DataGridView columns;
	protected Label columnsLabel;
	protected DataGridViewComboBoxColumn keyColumns;
	protected DataGridViewComboBoxColumn fkColumns;
	protected ComboBox update;
	protected Label updateLabel;
	protected ComboBox delete;
	protected Label deleteLabel;
	protected ComboBox accept;
	protected Label acceptLabel;
	protected Button cancel;
	protected Button ok;

	/// <summary>
	/// The child list only ever holds the edited table, so it stays disabled; KeyPreview lets the
	/// form see Escape and Enter before the focused control does.
	/// </summary>
	public ForeignKeyEditor() {
		InitializeComponent();
		childTable.Enabled = false;
		KeyPreview = true;
		KeyDown += KeyDownHandler;
		parentTable.SelectedIndexChanged += SetParentColumns;
		columns.CurrentCellDirtyStateChanged += OnCurrentCellDirtyStateChanged;
		columns.CellValueChanged += OnCellValueChanged;
	}

	/// <summary>
	/// A row fails when exactly one of its two cells holds a name; rows with both cells empty,
	/// including the new-row placeholder, pass, so a grid with no filled rows also counts as valid.
	/// </summary>
	public bool IsDataValid() {	foreach (DataGridViewRow row in columns.Rows) {
		string pr = (string)row.Cells[0].Value;
		string ch = (string)row.Cells[1].Value;
		if (pr == null || pr == "") { if (ch != null && ch != "") { return false; }}
		if (ch == null || ch == "") { if (pr != null && pr != "") { return false; }}
	} return true; }
	void OnCellValueChanged(object sender, DataGridViewCellEventArgs e) { ok.Enabled = IsDataValid(); }
	/// <summary>
	/// Committing on the dirty event makes a combo box choice raise CellValueChanged at once
	/// instead of when the cell loses focus.
	/// </summary>
	void OnCurrentCellDirtyStateChanged(object sender, EventArgs e) { columns.CommitEdit(DataGridViewDataErrorContexts.Commit); }

	/// <summary>
	/// Rows are cleared because names picked from the previous table may not be in the new list;
	/// the leading empty item lets a cell be blanked.
	/// </summary>
	public void AddTableColumns(DataTable table, DataGridViewComboBoxCell.ObjectCollection items) {
		columns.Rows.Clear();
		ok.Enabled = false;
		items.Clear();
		items.Add("");
		foreach (DataColumn col in table.Columns) { items.Add(col.ColumnName); }
	}

	void SetParentColumns(object sender, EventArgs e) {
		DataTable table = dataSet.Tables[(string)parentTable.SelectedItem];
		AddTableColumns(table, keyColumns.Items);
	}

	void KeyDownHandler(object sender, KeyEventArgs e) {
		if (e.KeyCode == Keys.Escape) { DialogResult = DialogResult.Cancel; return; }
		if (e.KeyCode == Keys.Enter && ok.Enabled) { DialogResult = DialogResult.OK; }
	}

	protected override void Dispose(bool disposing) {
		if (disposing && components != null) components.Dispose();
		base.Dispose(disposing);
	}

	public string ConstraintName { get { return name.Text.Trim(); } set { name.Text = value.Trim(); } }

	/// <summary>
	/// Selects the entry for selectedTable, falling back to the first table; on the parent list, a
	/// changed SelectedIndex raises SetParentColumns.
	/// </summary>
	protected void AddDataTables(ComboBox comboBox, DataTable selectedTable) {
		int index = -1;
		comboBox.Items.Clear();
		foreach (DataTable table in dataSet.Tables) { int pos = comboBox.Items.Add(table.TableName);
			if (table == selectedTable) { index = pos; }
		}
		if (index < 0) { index = 0; }
		comboBox.SelectedIndex = index;
	}

	public void SetDataTable(DataTable dataTable) {
		this.dataTable = dataTable; this.dataSet = dataTable.DataSet;
		childTable.Items.Clear();
		childTable.Items.Add(dataTable.TableName);
		childTable.SelectedIndex = 0;
		AddDataTables(parentTable, dataTable);
		AddTableColumns(dataTable, fkColumns.Items);
	}

	public void SetRules(ForeignKeyConstraint constraint) {
		AcceptRejectRule accept_Rule = constraint.AcceptRejectRule;
		if (accept_Rule == AcceptRejectRule.Cascade) { accept.SelectedIndex = 1; } else { accept.SelectedIndex = 0; }
		SetRule(constraint.DeleteRule, delete);
		SetRule(constraint.UpdateRule, update);
	}

	public void SetConstraint(DataTable dataTable, ForeignKeyConstraint constraint) {
		SetDataTable(dataTable); if (constraint == null) { return; }
		ConstraintName = constraint.ConstraintName;
		// Changing the parent selection clears the grid through SetParentColumns, so the rows must
		// be added after this line.
		parentTable.SelectedItem = constraint.RelatedTable.TableName;
		SetRules(constraint); int i = 0;
		foreach (DataColumn pr in constraint.RelatedColumns) {
			columns.Rows.Add(new object[] {pr.ColumnName, constraint.Columns[i++].ColumnName }); }
		ok.Enabled = IsDataValid();
	}

	/// <summary>
	/// Indexes follow the item order None, Cascade, SetNull, SetDefault set in InitializeComponent;
	/// GetRule reverses this mapping.
	/// </summary>
	void SetRule(Rule rule, ComboBox comboBox) {
		switch (rule) {
		case Rule.None: comboBox.SelectedIndex = 0; break;
		case Rule.Cascade: comboBox.SelectedIndex = 1; break;
		case Rule.SetNull: comboBox.SelectedIndex = 2; break;
		default: comboBox.SelectedIndex = 3; break;
		}
	}

	internal Rule GetRule(ComboBox comboBox) {
		switch (comboBox.SelectedIndex) {
		case 0: return Rule.None;
		case 1: return Rule.Cascade;
		case 2: return Rule.SetNull;
		default: return Rule.SetDefault;
		}
	}

	internal void CreateDataColumns(out DataColumn[] parentColumns, out DataColumn[] childColumns) {
		DataTable pt = dataSet.Tables[parentTable.SelectedItem as string];
		DataTable ct = dataSet.Tables[childTable.SelectedItem as string];
		ArrayList pdc = new ArrayList(); ArrayList cdc = new ArrayList();
		foreach (DataGridViewRow row in columns.Rows) {
			string key = (string)row.Cells[0].Value;
			string fk = (string)row.Cells[1].Value;
			// Only fully filled rows become pairs, kept in row order so parentColumns[i] matches
			// childColumns[i]; rows (Id, ParentId), (empty, empty), (Code, ParentCode) give
			// two-element arrays.
			if (key != null && key != "" && fk != null && fk != "") {
				pdc.Add(pt.Columns[key]);
				cdc.Add(ct.Columns[fk]);
			}
		}
		parentColumns = new DataColumn[pdc.Count];
		childColumns = new DataColumn[cdc.Count];
		pdc.CopyTo(parentColumns); cdc.CopyTo(childColumns);
	}

	internal Constraint CreateConstraint() {
		DataColumn[] parentColumns = null; DataColumn[] childColumns = null;
		CreateDataColumns(out parentColumns, out childColumns);
		ForeignKeyConstraint constraint = new ForeignKeyConstraint(ConstraintName, parentColumns, childColumns);
		// Only index 1 of the accept list means Cascade; any other index gives None.
		constraint.AcceptRejectRule = accept.SelectedIndex == 1 ? AcceptRejectRule.Cascade : AcceptRejectRule.None;
		constraint.DeleteRule = GetRule(delete); constraint.UpdateRule = GetRule(update);
		return constraint;
	}

	/// <summary>
	/// Update and delete rules start at Cascade, accept at None, and OK starts disabled; all
	/// visible text comes from the resource manager.
	/// </summary>
	void InitializeComponent() {
		ResourceManager rm = new ResourceManager("Lormenix.Data.Design.ForeignKeyEditor", typeof(Initializer).Assembly);
		name = new TextBox();
		nameLabel = new Label();
		describeLabel = new Label();
		ptLabel = new Label();
		parentTable = new ComboBox();
		childTable = new ComboBox();
		ctLabel = new Label();
		columns = new DataGridView();
		keyColumns = new DataGridViewComboBoxColumn();
		fkColumns = new DataGridViewComboBoxColumn();
		columnsLabel = new Label();
		update = new ComboBox();
		updateLabel = new Label();
		delete = new ComboBox();
		deleteLabel = new Label();
		accept = new ComboBox();
		acceptLabel = new Label();
		cancel = new Button();
		ok = new Button();
		((ISupportInitialize)(columns)).BeginInit();
		SuspendLayout();
		name.Location = new Point(12, 33);
		name.Name = "name";
		name.Size = new Size(244, 20);
		name.TabIndex = 0;
		nameLabel.AutoSize = true;
		nameLabel.Location = new Point(12, 16);
		nameLabel.Name = "nameLabel";
		nameLabel.Size = new Size(38, 12);
		nameLabel.TabIndex = 1;
		nameLabel.Text = rm.GetString("Name");
		describeLabel.AutoSize = true;
		describeLabel.Location = new Point(12, 55);
		describeLabel.Name = "describeLabel";
		describeLabel.Size = new Size(246, 12);
		describeLabel.TabIndex = 2;
		describeLabel.Text = rm.GetString("DescribeForeignKey");
		ptLabel.AutoSize = true;
		ptLabel.Location = new Point(12, 83);
		ptLabel.Name = "ptLabel";
		ptLabel.Size = new Size(67, 12);
		ptLabel.TabIndex = 3;
		ptLabel.Text = rm.GetString("PrimaryTable");
		parentTable.FormattingEnabled = true;
		parentTable.Location = new Point(12, 99);
		parentTable.Name = "parentTable";
		parentTable.Size = new Size(244, 21);
		parentTable.TabIndex = 4;
		childTable.FormattingEnabled = true;
		childTable.Location = new Point(266, 99);
		childTable.Name = "childTable";
		childTable.Size = new Size(244, 21);
		childTable.TabIndex = 6;
		ctLabel.AutoSize = true;
		ctLabel.Location = new Point(266, 83);
		ctLabel.Name = "ctLabel";
		ctLabel.Size = new Size(59, 12);
		ctLabel.TabIndex = 5;
		ctLabel.Text = rm.GetString("ChildTable");
		columns.AllowUserToResizeRows = false;
		columns.EditMode = DataGridViewEditMode.EditOnEnter;
		columns.Columns.AddRange(new DataGridViewColumn[] { keyColumns, fkColumns });
		columns.Location = new Point(12, 146);
		columns.MultiSelect = false;
		columns.Name = "columns";
		columns.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
		columns.RowHeadersVisible = false;
		columns.SelectionMode = DataGridViewSelectionMode.CellSelect;
		columns.ShowCellErrors = false;
		columns.ShowCellToolTips = false;
		columns.ShowEditingIcon = false;
		columns.ShowRowErrors = false;
		columns.Size = new Size(498, 176);
		columns.TabIndex = 7;
		keyColumns.FillWeight = 244F;
		keyColumns.FlatStyle = FlatStyle.Flat;
		keyColumns.HeaderText = rm.GetString("KeyColumns");
		keyColumns.Name = "keyColumns";
		keyColumns.Width = 244;
		fkColumns.FillWeight = 251F;
		fkColumns.FlatStyle = FlatStyle.Flat;
		fkColumns.HeaderText = rm.GetString("FkColumns");
		fkColumns.Name = "fkColumns";
		fkColumns.Width = 251;
		columnsLabel.AutoSize = true;
		columnsLabel.Location = new Point(12, 129);
		columnsLabel.Name = "columnsLabel";
		columnsLabel.Size = new Size(50, 12);
		columnsLabel.TabIndex = 8;
		columnsLabel.Text = rm.GetString("Columns");
		update.FormattingEnabled = true;
		update.Items.AddRange(new object[] { rm.GetString("RuleNone"), rm.GetString("RuleCascade"), rm.GetString("RuleSetNull"), rm.GetString("RuleSetDefault") });
		update.Location = new Point(130, 327);
		update.Name = "update";
		update.SelectedIndex = 1;
		update.Size = new Size(380, 21);
		update.Sorted = false;
		update.TabIndex = 9;
		updateLabel.AutoSize = true;
		updateLabel.Location = new Point(12, 330);
		updateLabel.Name = "updateLabel";
		updateLabel.Size = new Size(65, 13);
		updateLabel.TabIndex = 10;
		updateLabel.Text = rm.GetString("UpdateRule");
		delete.FormattingEnabled = true;
		delete.Items.AddRange(new object[] { rm.GetString("RuleNone"), rm.GetString("RuleCascade"), rm.GetString("RuleSetNull"), rm.GetString("RuleSetDefault") });
		delete.Location = new Point(130, 354);
		delete.Name = "delete";
		delete.SelectedIndex = 1;
		delete.Size = new Size(380, 21);
		delete.Sorted = false;
		delete.TabIndex = 11;
		deleteLabel.AutoSize = true;
		deleteLabel.Location = new Point(12, 357);
		deleteLabel.Name = "deleteLabel";
		deleteLabel.Size = new Size(61, 13);
		deleteLabel.TabIndex = 12;
		deleteLabel.Text = rm.GetString("DeleteRule");
		accept.FormattingEnabled = true;
		accept.Items.AddRange(new object[] { rm.GetString("RuleNone"), rm.GetString("RuleCascade") });
		accept.Location = new Point(130, 382);
		accept.Name = "accept";
		accept.SelectedIndex = 0;
		accept.Size = new Size(379, 21);
		accept.Sorted = false;
		accept.TabIndex = 13;
		acceptLabel.AutoSize = true;
		acceptLabel.Location = new Point(12, 385);
		acceptLabel.Name = "acceptLabel";
		acceptLabel.Size = new Size(100, 13);
		acceptLabel.TabIndex = 14;
		acceptLabel.Text = rm.GetString("AcceptRejectRule");
		cancel.DialogResult = DialogResult.Cancel;
		cancel.Location = new Point(434, 412);
		cancel.Name = "cancel";
		cancel.Size = new Size(75, 23);
		cancel.TabIndex = 15;
		cancel.Text = rm.GetString("Cancel");
		cancel.UseVisualStyleBackColor = true;
		ok.DialogResult = DialogResult.OK;
		ok.Enabled = false;
		ok.Location = new Point(353, 412);
		ok.Name = "ok";
		ok.Size = new Size(75, 23);
		ok.TabIndex = 16;
		ok.Text = rm.GetString("Ok");
		ok.UseVisualStyleBackColor = true;
		AutoScaleDimensions = new SizeF(6F, 13F);
		AutoScaleMode = AutoScaleMode.Font;
		ClientSize = new Size(522, 447);
		Controls.Add(ok);
		Controls.Add(cancel);
		Controls.Add(acceptLabel);
		Controls.Add(accept);
		Controls.Add(deleteLabel);
		Controls.Add(delete);
		Controls.Add(updateLabel);
		Controls.Add(update);
		Controls.Add(columnsLabel);
		Controls.Add(columns);
		Controls.Add(childTable);
		Controls.Add(ctLabel);
		Controls.Add(parentTable);
		Controls.Add(ptLabel);
		Controls.Add(describeLabel);
		Controls.Add(nameLabel);
		Controls.Add(name);
		FormBorderStyle = FormBorderStyle.FixedDialog;
		Name = "ForeignKeyEditor";
		ShowIcon = false;
		ShowInTaskbar = false;
		Text = rm.GetString("ForeignKeyConstraint");
		((ISupportInitialize)(columns)).EndInit();
		ResumeLayout(false);
		PerformLayout();
	}
}

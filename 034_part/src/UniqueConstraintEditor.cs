/*
 * Dialog that lists a DataTable's columns as check boxes and builds a UniqueConstraint from the
 * checked ones. SetConstraint fills the list in table order and, for an existing constraint,
 * restores its name, primary key flag and checked columns; CreateConstraint maps checked list
 * positions back to the table's columns.
 */
#pragma warning disable CA1707

using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Resources;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Lormenix.Data.Design;

class UniqueConstraintEditor : Form {
	DataColumnCollection columnsCollection;
	IContainer components = null;
	CheckedListBox columns;
	Label columnsLabel;
	TextBox name;
	Label nameLabel;
	CheckBox primaryKey;
	Button cancel;
	Button ok;

	public UniqueConstraintEditor() {
		InitializeComponent();
		columns.ItemCheck += new ItemCheckEventHandler(columns_ItemCheck);
		KeyPreview = true;
		KeyDown += KeyDownHandler;
	}

	void KeyDownHandler(object sender, KeyEventArgs e) {
		if (e.KeyCode == Keys.Escape) { DialogResult = DialogResult.Cancel; return; }
		if (e.KeyCode == Keys.Enter && ok.Enabled) { DialogResult = DialogResult.OK; }
	}

	/// <summary>
	/// ItemCheck fires before the new state is stored, so the count is adjusted by the incoming
	/// value: one column checked and being unchecked gives 0 and disables OK.
	/// </summary>
	void columns_ItemCheck(object sender, ItemCheckEventArgs e) {
		int count = columns.CheckedIndices.Count;
		switch (e.NewValue) {
		case CheckState.Unchecked: --count; break;
		case CheckState.Checked: ++count; break;
		}
		ok.Enabled = count > 0;
	}

	protected override void Dispose(bool disposing) {
		if (disposing && components != null) components.Dispose();
		base.Dispose(disposing);
	}

	public string ConstraintName { get { return name.Text.Trim(); } set { name.Text = value.Trim(); } }

	public void SetConstraint(DataTable dataTable, UniqueConstraint constraint) {
		columnsCollection = dataTable.Columns;
		columns.Items.Clear();
		// List positions must match column positions in columnsCollection, which CreateConstraint
		// indexes by checked position.
		foreach (DataColumn col in columnsCollection) {
			columns.Items.Add(col.ColumnName);
		}
		if (constraint == null) return;
		ConstraintName = constraint.ConstraintName;
		primaryKey.Checked = constraint.IsPrimaryKey;
		foreach (DataColumn col in constraint.Columns) {
			int pos = columns.Items.IndexOf(col.ColumnName);
			if (pos >= 0) { columns.SetItemChecked(pos, true); }
		}
	}

	public Constraint CreateConstraint() {
		CheckedListBox.CheckedIndexCollection indices = columns.CheckedIndices;
		// No checked column yields null; the primary key choice is read through IsPrimaryKey and
		// is not passed to the constructor.
		if (indices.Count == 0) return null;
		DataColumn[] cols = new DataColumn[indices.Count];
		int i = 0; foreach (int index in indices) { cols[i] = columnsCollection[index]; i++; }
		return new UniqueConstraint(ConstraintName, cols);
	}

	public bool IsPrimaryKey { get { return primaryKey.Checked; } }

	void InitializeComponent() {
		ResourceManager rm = new ResourceManager("Lormenix.Data.Design.UniqueConstraintEditor", typeof(Initializer).Assembly);
			columns = new CheckedListBox();
			columnsLabel = new Label();
			name = new TextBox();
			nameLabel = new Label();
			primaryKey = new CheckBox();
			cancel = new Button();
			ok = new Button();
			SuspendLayout();
			//columns
			columns.CheckOnClick = true;
			columns.FormattingEnabled = true;
			columns.Location = new Point(12, 73);
			columns.Name = "columns";
			columns.Size = new Size(390, 169);
			columns.Sorted = false;
			columns.TabIndex = 0;
			//columnsLabel
			columnsLabel.AutoSize = true;
			columnsLabel.Location = new Point(12, 56);
			columnsLabel.Name = "columnsLabel";
			columnsLabel.Size = new Size(50, 13);
			columnsLabel.TabIndex = 1;
			columnsLabel.Text = rm.GetString("Columns");
			//name
			name.Location = new Point(12, 34);
			name.Name = "name";
			name.Size = new Size(390, 20);
			name.TabIndex = 2;
			//nameLabel
			nameLabel.AutoSize = true;
			nameLabel.Location = new Point(12, 17);
			nameLabel.Name = "nameLabel";
			nameLabel.Size = new Size(38, 13);
			nameLabel.TabIndex = 3;
			nameLabel.Text = rm.GetString("Name");
			//primaryKey
			primaryKey.AutoSize = true;
			primaryKey.Location = new Point(12, 247);
			primaryKey.Name = "primaryKey";
			primaryKey.Size = new Size(80, 17);
			primaryKey.TabIndex = 4;
			primaryKey.Text = rm.GetString("PrimaryKey");
			primaryKey.UseVisualStyleBackColor = true;
			//cancel
			cancel.DialogResult = DialogResult.Cancel;
			cancel.Location = new Point(327, 281);
			cancel.Name = "cancel";
			cancel.Size = new Size(75, 23);
			cancel.TabIndex = 5;
			cancel.Text = rm.GetString("Cancel");
			cancel.UseVisualStyleBackColor = true;
			//ok
			ok.DialogResult = DialogResult.OK;
			ok.Enabled = false;
			ok.Location = new Point(246, 281);
			ok.Name = "ok";
			ok.Size = new Size(75, 23);
			ok.TabIndex = 6;
			ok.Text = rm.GetString("Ok");
			ok.UseVisualStyleBackColor = true;
			//UniqueConstraintEditor
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(414, 316);
			Controls.Add(ok);
			Controls.Add(cancel);
			Controls.Add(primaryKey);
			Controls.Add(nameLabel);
			Controls.Add(name);
			Controls.Add(columnsLabel);
			Controls.Add(columns);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Name = "UniqueConstraintEditor";
			ShowIcon = false;
			ShowInTaskbar = false;
			Text = rm.GetString("UniqueConstraintEditor");
			ResumeLayout(false);
			PerformLayout();
	}

}

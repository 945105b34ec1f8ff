/*
 * A WinForms pane edits one configuration object's name, per-severity alarm descriptions, severity
 * convention and two-byte server format flag. RegisterControls links four controls to
 * configuration properties by name, and BindParameters attaches a watcher to the SeverityInfoSet
 * property. Each change the watcher reports rebuilds the alarms grid from the configuration. Edits
 * in the grid's description column are written back into the SeverityDescriptions dictionary and
 * mark the document as changed. The m_isUpdatingSeverities flag stops the grid rebuild from being
 * taken for user edits.
 */
using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.ControlsManagement;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Events;
using Nevron.UI.WinForm.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Documents.ParameterPanes
{
	/// <summary>
	/// Represents a root configuration parameter pane.
	/// </summary>
	public class RootPane : ParameterBasePane
	{
		/// <summary>
		/// True only while UpdateAlarmInformation refills the grid, so OnCellValueChanged ignores
		/// the cell writes it makes; the reset sits in a finally block so an exception cannot leave
		/// edits suppressed.
		/// </summary>
		private bool m_isUpdatingSeverities;

		/// <summary>
		/// Initializes a new instance of the <see cref="RootPane"/> type.
		/// </summary>
		public RootPane()
		{
			InitializeComponent();

			// The convention list is filled once, at construction; each item shows the set's
			// DisplayName and keeps its SystemName in Tag.
			PopulateSeverityConventions();

            //Display help icon image and tool tip for Data Format Option
            m_labelControlDataFormatHelpIcon.Appearance.Image = SystemIcons.Question.ToBitmap().ResizeImage(16, 16);
            m_labelControlDataFormatHelpIcon.ToolTip = Properties.Resources.ServerDynamicData_LossOfPrecision;
		}

		/// <inheritdoc />
		protected override void BindParameters()
		{
			var config = GetObject<LantariaConfiguration>();
			base.BindParameters();

            // The watcher is bound after the base bindings, and UnbindParameters detaches it
            // before the base unbinding, so the two methods mirror each other.
            Binder.Bind(config, nameof(LantariaConfiguration.SeverityInfoSet), m_severityConventionWatcher, true);
        }

		/// <inheritdoc />
		protected override void UnbindParameters()
		{
			var config = GetObject<LantariaConfiguration>();

            Binder.Unbind(config, nameof(LantariaConfiguration.SeverityInfoSet), m_severityConventionWatcher);
			base.UnbindParameters();
		}

		/// <inheritdoc />
		protected override void RegisterControls()
		{
			var configType = typeof(LantariaConfiguration);

            // Each registration maps a control to a configuration property by name, with
            // read/write binding and the Master role.
            ControlsManager.RegisterControl(m_txtName, nameof(LantariaConfiguration.Name), configType,
				BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Master);

			ControlsManager.RegisterControl(m_dgvAlarmsDefinition, nameof(LantariaConfiguration.SeverityDescriptions), configType,
				BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Master);

			ControlsManager.RegisterControl(m_cbxSeverityConvention, nameof(LantariaConfiguration.SeverityInfoSet), configType,
				BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Master);

			ControlsManager.RegisterControl(m_checkBoxTwoBytesFormat, nameof(LantariaConfiguration.IsTwoBytesFormatEnabledForServer), configType,
				BindingType.ReadWrite, LantariaAccessRightsDefinitions.LantariaRole.Master);
		}

		/// <summary>
		/// Updates the combo box <see cref="m_cbxSeverityConvention"/> with the severity conventions.
		/// </summary>
		private void PopulateSeverityConventions()
		{
			// Clearing first means a repeated call replaces the items instead of duplicating them.
			m_cbxSeverityConvention.ListBoxItems.Clear();

			foreach (var set in SeverityInfoSetProvider.AllSets)
			{
				m_cbxSeverityConvention.ListBoxItems.Add(new NListBoxItem()
				{
					Text = set.DisplayName,
					Tag = set.SystemName
				});
			}
		}

		/// <summary>
		/// Updates alarm information according to currently selected severity convention.
		/// </summary>
		private void UpdateAlarmInformation()
		{
			m_isUpdatingSeverities = true;

			try
			{
				// Rows are cleared before the null check, so with no configuration the grid is
				// left empty.
				m_dgvAlarmsDefinition.Rows.Clear();

				var config = GetObject<LantariaConfiguration>();

				if (config == null)
					return;

				// Called before any colour, name or description is read for the rows below.
				config.UpdateStaticFields();

				//Severity order must match LANTARIA severity list.
				var displayedSeverities = new[] { SeverityLevel.Severity4, SeverityLevel.Severity3, SeverityLevel.Severity2, SeverityLevel.Severity1, SeverityLevel.Severity0, SeverityLevel.NotApplicable, SeverityLevel.Unknown };

				// Gives seven rows in array order, so row 0 is Severity4 and row 6 is Unknown.
				foreach (var severity in displayedSeverities)
				{
					var newRow = m_dgvAlarmsDefinition.Rows[m_dgvAlarmsDefinition.Rows.Add()];

					newRow.Cells[m_colSeverityColor.Index].Value = severity.GetIcon(config.GetSeverityColor(severity));
					newRow.Cells[m_colSeverityName.Index].Value = config.GetSeverityName(severity, true);

					// A severity with no dictionary entry keeps an empty description cell.
					if (config.SeverityDescriptions.TryGetValue(severity, out string desc))
					{
						newRow.Cells[m_severityDescription.Index].Value = desc;
					}

					// The row's severity is stored here so OnCellValueChanged can find its
					// dictionary key without relying on row order.
					newRow.Tag = severity;
				}
			}
			finally
			{
				m_isUpdatingSeverities = false;
			}
		}
		/// <summary>
		/// Handles the <see cref="BindingWatcher.ValueChanged"/> event of a severity convention watcher.
		/// </summary>
		/// <param name="sender">Updated bindable.</param>
		/// <param name="args">Event arguments.</param>
		private void OnSeverityConventionChanged(IBindable sender, BindableValueChangedArgs args)
		{
			UpdateAlarmInformation();
		}

		/// <summary>
		/// Handles the cell value changed event to register changes for severity alarm description (severity name value can't be changed)
		/// </summary>
		private void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			if (m_isUpdatingSeverities)
				return;

			// Only the description column is handled; a negative RowIndex refers to the header row
			// and is skipped.
			if (e.ColumnIndex == m_severityDescription.Index && e.RowIndex >= 0 && e.RowIndex < m_dgvAlarmsDefinition.Rows.Count)
			{
				var config = GetObject<LantariaConfiguration>();

				if (config == null)
					return;

				// Relies on the Tag set in UpdateAlarmInformation; every row comes from there
				// because users cannot add rows.
				var severity = (SeverityLevel)m_dgvAlarmsDefinition.Rows[e.RowIndex].Tag;

				var description = m_dgvAlarmsDefinition.Rows[e.RowIndex].Cells[e.ColumnIndex].Value as string;

				// A null or empty cell removes the entry. HasChanges is set only if a key was
				// actually removed, so clearing an already empty Severity2 cell marks nothing.
				if (string.IsNullOrEmpty(description))
				{
					if (config.SeverityDescriptions.Remove(severity))
					{
						Helper.HasChanges = true;
						return;
					}
				}
				else
				{
					// The indexer overwrites an existing description, and Add inserts a new one;
					// both paths mark the document as changed.
					if (config.SeverityDescriptions.ContainsKey(severity))
					{
						config.SeverityDescriptions[severity] = description;
					}
					else
					{
						config.SeverityDescriptions.Add(severity, description);
					}
					Helper.HasChanges = true;
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// components is disposed only on the managed path, and base disposal always follows.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this.m_tableMain = new TableLayoutPanel();
            this.m_lblName = new Label();
            this.m_txtName = new LantariaTextBox();
            this.m_grpSeverities = new NGroupBox();
            this.m_tableSeverities = new TableLayoutPanel();
            this.m_dgvAlarmsDefinition = new NDataGridView();
            this.m_colSeverityColor = new DataGridViewImageColumn();
            this.m_colSeverityName = new DataGridViewTextBoxColumn();
            this.m_severityDescription = new DataGridViewTextBoxColumn();
            this.m_lblSeverityConvention = new Label();
            this.m_cbxSeverityConvention = new LantariaComboBox();
            this.m_tableLayoutPanelForTwoBytesFormat = new TableLayoutPanel();
            this.m_checkBoxTwoBytesFormat = new LantariaCheckBox();
            this.m_labelControlDataFormatHelpIcon = new DevExpress.XtraEditors.LabelControl();
            this.m_pnlMain = new NUIPanel();
            this.m_severityConventionWatcher = new BindingWatcher();
            this.m_tableMain.SuspendLayout();
            this.m_grpSeverities.SuspendLayout();
            this.m_tableSeverities.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_dgvAlarmsDefinition)).BeginInit();
            this.m_tableLayoutPanelForTwoBytesFormat.SuspendLayout();
            this.m_pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tableMain
            // 
            this.m_tableMain.ColumnCount = 5;
            this.m_tableMain.ColumnStyles.Add(new ColumnStyle());
            this.m_tableMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 49.99998F));
            this.m_tableMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 16F));
            this.m_tableMain.ColumnStyles.Add(new ColumnStyle());
            this.m_tableMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50.00002F));
            this.m_tableMain.Controls.Add(this.m_lblName, 0, 0);
            this.m_tableMain.Controls.Add(this.m_txtName, 1, 0);
            this.m_tableMain.Controls.Add(this.m_grpSeverities, 0, 2);
            this.m_tableMain.Controls.Add(this.m_tableLayoutPanelForTwoBytesFormat, 0, 3);
            this.m_tableMain.Dock = DockStyle.Fill;
            this.m_tableMain.Location = new Point(0, 0);
            this.m_tableMain.Name = "m_tableMain";
            this.m_tableMain.Padding = new Padding(10, 10, 10, 0);
            this.m_tableMain.RowCount = 5;
            this.m_tableMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.m_tableMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 17F));
            this.m_tableMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 230F));
            this.m_tableMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.m_tableMain.RowStyles.Add(new RowStyle());
            this.m_tableMain.Size = new Size(612, 318);
            this.m_tableMain.TabIndex = 0;
            // 
            // m_lblName
            // 
            this.m_lblName.AutoSize = true;
            this.m_lblName.Dock = DockStyle.Fill;
            this.m_lblName.ImeMode = ImeMode.NoControl;
            this.m_lblName.Location = new Point(13, 10);
            this.m_lblName.Name = "m_lblName";
            this.m_lblName.Size = new Size(38, 26);
            this.m_lblName.TabIndex = 0;
            this.m_lblName.Text = "Name";
            this.m_lblName.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_txtName
            // 
            this.m_txtName.Dock = DockStyle.Fill;
            this.m_txtName.Enabled = true;
            this.m_txtName.FieldReadOnly = false;
            this.m_txtName.InformationMessage = "";
            this.m_txtName.IsForwardNavigation = false;
            this.m_txtName.Location = new Point(56, 13);
            this.m_txtName.Margin = new Padding(2, 3, 3, 1);
            this.m_txtName.Name = "m_txtName";
            this.m_txtName.NavigationName = null;
            this.m_txtName.ReadOnly = false;
            this.m_txtName.ShowNavigation = false;
            this.m_txtName.Size = new Size(204, 22);
            this.m_txtName.TabIndex = 1;
            this.m_txtName.UseDefaultLookAndFeel = true;
            this.m_txtName.UseSystemPasswordChar = false;
            // 
            // m_grpSeverities
            // 
            this.m_tableMain.SetColumnSpan(this.m_grpSeverities, 5);
            this.m_grpSeverities.Controls.Add(this.m_tableSeverities);
            this.m_grpSeverities.Dock = DockStyle.Fill;
            this.m_grpSeverities.Location = new Point(13, 56);
            this.m_grpSeverities.Name = "m_grpSeverities";
            this.m_grpSeverities.Size = new Size(586, 224);
            this.m_grpSeverities.TabIndex = 8;
            this.m_grpSeverities.TabStop = false;
            this.m_grpSeverities.Text = "Alarms definition";
            // 
            // m_tableSeverities
            // 
            this.m_tableSeverities.ColumnCount = 3;
            this.m_tableSeverities.ColumnStyles.Add(new ColumnStyle());
            this.m_tableSeverities.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.m_tableSeverities.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.m_tableSeverities.Controls.Add(this.m_dgvAlarmsDefinition, 0, 1);
            this.m_tableSeverities.Controls.Add(this.m_lblSeverityConvention, 0, 0);
            this.m_tableSeverities.Controls.Add(this.m_cbxSeverityConvention, 1, 0);
            this.m_tableSeverities.Dock = DockStyle.Fill;
            this.m_tableSeverities.Location = new Point(3, 16);
            this.m_tableSeverities.Name = "m_tableSeverities";
            this.m_tableSeverities.RowCount = 2;
            this.m_tableSeverities.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            this.m_tableSeverities.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.m_tableSeverities.Size = new Size(580, 205);
            this.m_tableSeverities.TabIndex = 1;
            // 
            // m_dgvAlarmsDefinition
            // 
            this.m_dgvAlarmsDefinition.AllowUserToAddRows = false;
            this.m_dgvAlarmsDefinition.AllowUserToDeleteRows = false;
            this.m_dgvAlarmsDefinition.BackgroundColor = Color.FromArgb(((byte)(225)), ((byte)(225)), ((byte)(225)));
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.m_dgvAlarmsDefinition.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.m_dgvAlarmsDefinition.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_dgvAlarmsDefinition.Columns.AddRange(new DataGridViewColumn[] {
            this.m_colSeverityColor,
            this.m_colSeverityName,
            this.m_severityDescription});
            this.m_tableSeverities.SetColumnSpan(this.m_dgvAlarmsDefinition, 3);
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.ControlLightLight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.m_dgvAlarmsDefinition.DefaultCellStyle = dataGridViewCellStyle2;
            this.m_dgvAlarmsDefinition.Dock = DockStyle.Fill;
            this.m_dgvAlarmsDefinition.EditMode = DataGridViewEditMode.EditOnKeystroke;
            this.m_dgvAlarmsDefinition.GridColor = Color.FromArgb(((byte)(180)), ((byte)(180)), ((byte)(180)));
            this.m_dgvAlarmsDefinition.Location = new Point(3, 27);
            this.m_dgvAlarmsDefinition.Name = "m_dgvAlarmsDefinition";
            this.m_dgvAlarmsDefinition.RowHeadersVisible = false;
            this.m_dgvAlarmsDefinition.RowTemplate.DefaultCellStyle.ForeColor = Color.Black;
            this.m_dgvAlarmsDefinition.RowTemplate.ReadOnly = false;
            this.m_dgvAlarmsDefinition.ScrollBars = ScrollBars.None;
            this.m_dgvAlarmsDefinition.Size = new Size(574, 175);
            this.m_dgvAlarmsDefinition.TabIndex = 0;
            this.m_dgvAlarmsDefinition.CellValueChanged += OnCellValueChanged;
            // 
            // m_colSeverityColor
            // 
            this.m_colSeverityColor.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.m_colSeverityColor.HeaderText = "Color";
            this.m_colSeverityColor.Name = "m_colSeverityColor";
            this.m_colSeverityColor.Width = 37;
            // 
            // m_colSeverityName
            // 
            this.m_colSeverityName.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.m_colSeverityName.HeaderText = "Name";
            this.m_colSeverityName.Name = "m_colSeverityName";
            this.m_colSeverityName.ReadOnly = true;
            this.m_colSeverityName.Width = 60;
            // 
            // m_severityDescription
            // 
            this.m_severityDescription.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.m_severityDescription.HeaderText = "Description";
            this.m_severityDescription.Name = "m_severityDescription";
            // 
            // m_lblSeverityConvention
            // 
            this.m_lblSeverityConvention.AutoSize = true;
            this.m_lblSeverityConvention.Dock = DockStyle.Fill;
            this.m_lblSeverityConvention.Location = new Point(3, 0);
            this.m_lblSeverityConvention.Name = "m_lblSeverityConvention";
            this.m_lblSeverityConvention.Size = new Size(64, 24);
            this.m_lblSeverityConvention.TabIndex = 1;
            this.m_lblSeverityConvention.Text = "Convention";
            this.m_lblSeverityConvention.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // m_cbxSeverityConvention
            // 
            this.m_cbxSeverityConvention.Dock = DockStyle.Fill;
            this.m_cbxSeverityConvention.DropDownWidth = 0;
            this.m_cbxSeverityConvention.Editable = false;
            this.m_cbxSeverityConvention.FieldReadOnly = false;
            this.m_cbxSeverityConvention.ImageList = null;
            this.m_cbxSeverityConvention.Location = new Point(72, 3);
            this.m_cbxSeverityConvention.Margin = new Padding(2, 3, 3, 1);
            this.m_cbxSeverityConvention.Name = "m_cbxSeverityConvention";
            this.m_cbxSeverityConvention.SelectedIndex = -1;
            this.m_cbxSeverityConvention.SelectedItem = null;
            this.m_cbxSeverityConvention.SelectedValue = null;
            this.m_cbxSeverityConvention.Size = new Size(250, 20);
            this.m_cbxSeverityConvention.Sorted = false;
            this.m_cbxSeverityConvention.TabIndex = 2;
            this.m_cbxSeverityConvention.UseAutoDropDownWidth = true;
            this.m_cbxSeverityConvention.UseAutoFill = true;
            // 
            // m_tableLayoutPanelForTwoBytesFormat
            // 
            this.m_tableLayoutPanelForTwoBytesFormat.ColumnCount = 2;
            this.m_tableMain.SetColumnSpan(this.m_tableLayoutPanelForTwoBytesFormat, 5);
            this.m_tableLayoutPanelForTwoBytesFormat.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.m_tableLayoutPanelForTwoBytesFormat.ColumnStyles.Add(new ColumnStyle());
            this.m_tableLayoutPanelForTwoBytesFormat.Controls.Add(this.m_checkBoxTwoBytesFormat, 0, 0);
            this.m_tableLayoutPanelForTwoBytesFormat.Controls.Add(this.m_labelControlDataFormatHelpIcon, 1, 0);
            this.m_tableLayoutPanelForTwoBytesFormat.Location = new Point(13, 286);
            this.m_tableLayoutPanelForTwoBytesFormat.Name = "m_tableLayoutPanelForTwoBytesFormat";
            this.m_tableLayoutPanelForTwoBytesFormat.RowCount = 1;
            this.m_tableLayoutPanelForTwoBytesFormat.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.m_tableLayoutPanelForTwoBytesFormat.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.m_tableLayoutPanelForTwoBytesFormat.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.m_tableLayoutPanelForTwoBytesFormat.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.m_tableLayoutPanelForTwoBytesFormat.Size = new Size(265, 20);
            this.m_tableLayoutPanelForTwoBytesFormat.TabIndex = 10;
            // 
            // m_checkBoxTwoBytesFormat
            // 
            this.m_checkBoxTwoBytesFormat.AutoSize = true;
            this.m_checkBoxTwoBytesFormat.ButtonProperties.BorderOffset = 2;
            this.m_checkBoxTwoBytesFormat.Location = new Point(3, 3);
            this.m_checkBoxTwoBytesFormat.Name = "m_checkBoxTwoBytesFormat";
            this.m_checkBoxTwoBytesFormat.Size = new Size(232, 14);
            this.m_checkBoxTwoBytesFormat.TabIndex = 8;
            this.m_checkBoxTwoBytesFormat.Text = "Reduced precision (coarse) in 2KB buffer";
            // 
            // m_labelControlDataFormatHelpIcon
            // 
            this.m_labelControlDataFormatHelpIcon.AllowHtmlTextInToolTip = DevExpress.Utils.DefaultBoolean.True;
            this.m_labelControlDataFormatHelpIcon.Location = new Point(245, 0);
            this.m_labelControlDataFormatHelpIcon.Margin = new Padding(0);
            this.m_labelControlDataFormatHelpIcon.MaximumSize = new Size(20, 20);
            this.m_labelControlDataFormatHelpIcon.MinimumSize = new Size(20, 20);
            this.m_labelControlDataFormatHelpIcon.Name = "m_labelControlDataFormatHelpIcon";
            this.m_labelControlDataFormatHelpIcon.Size = new Size(20, 20);
            this.m_labelControlDataFormatHelpIcon.TabIndex = 9;
            // 
            // m_pnlMain
            // 
            this.m_pnlMain.Border.Style = Nevron.UI.BorderStyle3D.Single;
            this.m_pnlMain.Controls.Add(this.m_tableMain);
            this.m_pnlMain.Dock = DockStyle.Fill;
            this.m_pnlMain.Location = new Point(0, 0);
            this.m_pnlMain.Name = "m_pnlMain";
            this.m_pnlMain.Padding = new Padding(10);
            this.m_pnlMain.Size = new Size(612, 318);
            this.m_pnlMain.TabIndex = 0;
            this.m_pnlMain.Text = "nuiPanel1";
            this.m_pnlMain.UseCustomScrollBars = false;
            // 
            // m_severityConventionWatcher
            // 
            this.m_severityConventionWatcher.ValueChanged += OnSeverityConventionChanged;
            // 
            // RootPane
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.m_pnlMain);
            this.MinimumSize = new Size(525, 280);
            this.Name = "RootPane";
            this.Size = new Size(612, 318);
            this.m_tableMain.ResumeLayout(false);
            this.m_tableMain.PerformLayout();
            this.m_grpSeverities.ResumeLayout(false);
            this.m_tableSeverities.ResumeLayout(false);
            this.m_tableSeverities.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_dgvAlarmsDefinition)).EndInit();
            this.m_tableLayoutPanelForTwoBytesFormat.ResumeLayout(false);
            this.m_tableLayoutPanelForTwoBytesFormat.PerformLayout();
            this.m_pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);

		}

        #endregion

        private System.ComponentModel.IContainer components;
        private TableLayoutPanel m_tableMain;
        private NUIPanel m_pnlMain;
        private Label m_lblName;
        private LantariaTextBox m_txtName;
        private NGroupBox m_grpSeverities;
        /// <summary>
        /// Holds one row per displayed severity; only the description column can be edited.
        /// </summary>
        private NDataGridView m_dgvAlarmsDefinition;
        private TableLayoutPanel m_tableSeverities;
        private Label m_lblSeverityConvention;
        private LantariaComboBox m_cbxSeverityConvention;
        private DataGridViewImageColumn m_colSeverityColor;
        private DataGridViewTextBoxColumn m_colSeverityName;
        private DataGridViewTextBoxColumn m_severityDescription;
        /// <summary>
        /// Raises ValueChanged for SeverityInfoSet; InitializeComponent connects it to
        /// OnSeverityConventionChanged.
        /// </summary>
        private BindingWatcher m_severityConventionWatcher;
        private LantariaCheckBox m_checkBoxTwoBytesFormat;
        /// <summary>
        /// Gets its question-mark image and tooltip text in the constructor, not in
        /// InitializeComponent.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl m_labelControlDataFormatHelpIcon;
        private TableLayoutPanel m_tableLayoutPanelForTwoBytesFormat;
    }
}

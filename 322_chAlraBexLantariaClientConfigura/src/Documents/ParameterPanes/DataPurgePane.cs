/*
 * A Windows Forms pane for editing data purge parameters. The constructor builds the control tree
 * in InitializeComponent: a header with name and state editors, a "Data span" group, and an
 * "Output file settings" group with two check boxes. The Data span group frames a duration box
 * between input and purge pictures. RegisterControls hands the five editors to the base
 * ControlsManager, each under a string key. Dispose releases the components container before the
 * base class disposes.
 */
using System.Windows.Forms;

using ch.AlraBex.Lantaria.AccessRights;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Documents.ParameterPanes
{
	/// <summary>
	/// Pane used to edit/view data purge parameters.
	/// </summary>
	public class DataPurgePane : ParameterBasePane
	{
		#region components

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.LabelControl m_labelControlDataLogging;
		private Panel m_panelArrow1;
		private TableLayoutPanel m_tableLayoutPanelDataSpanMiddle;
		/// <summary>
		/// Together with the three panels below, this one-row table draws a black bracket under the
		/// duration box. Its columns are 1, fill and 3 pixels wide. The left and right panels are
		/// 1×16 vertical bars, and the up panel is a 608×1 line joining them.
		/// </summary>
		private TableLayoutPanel m_tableLayoutPanelTotalDataSpanSegment;
		private Panel m_panelTotalDataSpanSegmentLeft;
		private Panel m_panelTotalDataSpanSegmentRight;
		private Panel m_panelTotalDataSpanSegmentUp;
		private DevExpress.XtraEditors.LabelControl m_labelOnlineDatabaseTimeSpan;
		private Client.Configurator.Controls.DurationBox.LantariaDurationBox m_durationBoxOnlineDatabaseTimeSpan;
		private TableLayoutPanel m_tableLayoutPanelDataSpanRight;
		private TableLayoutPanel m_tableLayoutPanelDataSpan;
		private TableLayoutPanel m_tableLayoutPanelGlobal;
		private TableLayoutPanel m_tableLayoutPanelHeader;
		private TableLayoutPanel m_tableLayoutPanelHeaderRight;
		private DevExpress.XtraEditors.LabelControl m_labelState;
		private Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox m_enabledDisabledBoxState;
		private TableLayoutPanel m_tableLayoutPanelHeaderLeft;
		private DevExpress.XtraEditors.LabelControl m_labelName;
		private Client.Configurator.Controls.TextBox.LantariaTextBox m_textBoxName;
		private DevExpress.XtraEditors.GroupControl m_groupBoxOutputFileSettings;
		private TableLayoutPanel m_tableLayoutPanel;
		private Client.Configurator.Controls.CheckBox.LantariaCheckBox m_checkBoxCreateLogReportFile;
		private Configurator.Controls.CheckBox.LantariaCheckBox m_checkBoxCreateSummaryFile;
		private DevExpress.XtraEditors.GroupControl m_groupBoxDataSpan;
		private DevExpress.XtraEditors.LabelControl m_labelControlOnlineDatabase;
		private TableLayoutPanel m_tableLayoutPanelDataSpanLeft;
		private DevExpress.XtraEditors.LabelControl m_labelControlDataPurge;
		private Panel m_panelArrow2;
		private Panel m_panelTrash;

		public DataPurgePane()
		{
			InitializeComponent();
		}

		#region ControlsManager

		/// <summary>
		/// Registers the controls.
		/// </summary>
		protected override void RegisterControls()
		{
			base.ControlsManager.RegisterControl(m_textBoxName, "Name");
			// The state editor is the only one registered with role arguments, Service and Admin;
			// the other four pass only their key.
			base.ControlsManager.RegisterControl(m_enabledDisabledBoxState, "State", LantariaAccessRightsDefinitions.LantariaRole.Service, LantariaAccessRightsDefinitions.LantariaRole.Admin);
			base.ControlsManager.RegisterControl(m_durationBoxOnlineDatabaseTimeSpan, "OnlineDatabaseTimeSpan");
			base.ControlsManager.RegisterControl(m_checkBoxCreateLogReportFile, "CreateLogReportFile");
			base.ControlsManager.RegisterControl(m_checkBoxCreateSummaryFile, "CreateSummaryFile");
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion


		/// <summary>
		/// Every table is suspended, and every editor's Properties is put in BeginInit, before any
		/// property is set. EndInit and ResumeLayout then run after the whole tree is built, so
		/// layout happens once on finished controls. In the global table, rows are auto-sized for
		/// the header, then 24 pixels of gap, 270 for Data span, 24 of gap, and auto-sized for the
		/// output files, with the rest filling.
		/// </summary>
		private void InitializeComponent()
		{
			m_labelControlDataLogging = new DevExpress.XtraEditors.LabelControl();
			m_panelArrow1 = new Panel();
			m_tableLayoutPanelDataSpanMiddle = new TableLayoutPanel();
			m_durationBoxOnlineDatabaseTimeSpan = new Client.Configurator.Controls.DurationBox.LantariaDurationBox();
			m_labelOnlineDatabaseTimeSpan = new DevExpress.XtraEditors.LabelControl();
			m_tableLayoutPanelTotalDataSpanSegment = new TableLayoutPanel();
			m_panelTotalDataSpanSegmentLeft = new Panel();
			m_panelTotalDataSpanSegmentRight = new Panel();
			m_panelTotalDataSpanSegmentUp = new Panel();
			m_labelControlOnlineDatabase = new DevExpress.XtraEditors.LabelControl();
			m_tableLayoutPanelDataSpanRight = new TableLayoutPanel();
			m_tableLayoutPanelDataSpan = new TableLayoutPanel();
			m_tableLayoutPanelDataSpanLeft = new TableLayoutPanel();
			m_panelTrash = new Panel();
			m_panelArrow2 = new Panel();
			m_labelControlDataPurge = new DevExpress.XtraEditors.LabelControl();
			m_tableLayoutPanelGlobal = new TableLayoutPanel();
			m_tableLayoutPanelHeader = new TableLayoutPanel();
			m_tableLayoutPanelHeaderRight = new TableLayoutPanel();
			m_labelState = new DevExpress.XtraEditors.LabelControl();
			m_enabledDisabledBoxState = new Client.Configurator.Controls.ComboBox.LantariaEnabledDisabledBox();
			m_tableLayoutPanelHeaderLeft = new TableLayoutPanel();
			m_labelName = new DevExpress.XtraEditors.LabelControl();
			m_textBoxName = new Client.Configurator.Controls.TextBox.LantariaTextBox();
			m_groupBoxOutputFileSettings = new DevExpress.XtraEditors.GroupControl();
			m_tableLayoutPanel = new TableLayoutPanel();
			m_checkBoxCreateLogReportFile = new Client.Configurator.Controls.CheckBox.LantariaCheckBox();
			m_checkBoxCreateSummaryFile = new Client.Configurator.Controls.CheckBox.LantariaCheckBox();
			m_groupBoxDataSpan = new DevExpress.XtraEditors.GroupControl();
			m_tableLayoutPanelDataSpanMiddle.SuspendLayout();
			m_durationBoxOnlineDatabaseTimeSpan.Properties.BeginInit();
			m_tableLayoutPanelTotalDataSpanSegment.SuspendLayout();
			m_tableLayoutPanelDataSpanRight.SuspendLayout();
			m_tableLayoutPanelDataSpan.SuspendLayout();
			m_tableLayoutPanelDataSpanLeft.SuspendLayout();
			m_tableLayoutPanelGlobal.SuspendLayout();
			m_tableLayoutPanelHeader.SuspendLayout();
			m_tableLayoutPanelHeaderRight.SuspendLayout();
			m_enabledDisabledBoxState.Properties.BeginInit();
			m_tableLayoutPanelHeaderLeft.SuspendLayout();
			m_textBoxName.Properties.BeginInit();
			m_groupBoxOutputFileSettings.BeginInit();
			m_groupBoxOutputFileSettings.SuspendLayout();
			m_tableLayoutPanel.SuspendLayout();
			m_checkBoxCreateLogReportFile.Properties.BeginInit();
			m_checkBoxCreateSummaryFile.Properties.BeginInit();
			m_groupBoxDataSpan.BeginInit();
			m_groupBoxDataSpan.SuspendLayout();
			SuspendLayout();
			// 
			// m_labelControlDataLogging
			// 
			m_labelControlDataLogging.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			m_labelControlDataLogging.Dock = DockStyle.Fill;
			m_labelControlDataLogging.Location = new System.Drawing.Point(43, 19);
			m_labelControlDataLogging.Name = "m_labelControlDataLogging";
			m_labelControlDataLogging.Size = new System.Drawing.Size(41, 77);
			m_labelControlDataLogging.TabIndex = 14;
			m_labelControlDataLogging.Text = "Input";
			// 
			// m_panelArrow1
			// 
			m_panelArrow1.BackgroundImage = Properties.Resources.Arrow1;
			m_panelArrow1.BackgroundImageLayout = ImageLayout.Stretch;
			m_panelArrow1.Dock = DockStyle.Fill;
			m_panelArrow1.Location = new System.Drawing.Point(3, 19);
			m_panelArrow1.Name = "m_panelArrow1";
			m_panelArrow1.Size = new System.Drawing.Size(34, 77);
			m_panelArrow1.TabIndex = 17;
			// 
			// m_tableLayoutPanelDataSpanMiddle
			// 
			m_tableLayoutPanelDataSpanMiddle.ColumnCount = 1;
			m_tableLayoutPanelDataSpanMiddle.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			m_tableLayoutPanelDataSpanMiddle.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
			m_tableLayoutPanelDataSpanMiddle.Controls.Add(m_durationBoxOnlineDatabaseTimeSpan, 0, 1);
			m_tableLayoutPanelDataSpanMiddle.Controls.Add(m_labelOnlineDatabaseTimeSpan, 0, 0);
			m_tableLayoutPanelDataSpanMiddle.Controls.Add(m_tableLayoutPanelTotalDataSpanSegment, 0, 2);
			m_tableLayoutPanelDataSpanMiddle.Controls.Add(m_labelControlOnlineDatabase, 0, 3);
			m_tableLayoutPanelDataSpanMiddle.Dock = DockStyle.Fill;
			m_tableLayoutPanelDataSpanMiddle.Location = new System.Drawing.Point(90, 0);
			m_tableLayoutPanelDataSpanMiddle.Margin = new Padding(0);
			m_tableLayoutPanelDataSpanMiddle.Name = "m_tableLayoutPanelDataSpanMiddle";
			m_tableLayoutPanelDataSpanMiddle.RowCount = 5;
			m_tableLayoutPanelDataSpanMiddle.RowStyles.Add(new RowStyle());
			m_tableLayoutPanelDataSpanMiddle.RowStyles.Add(new RowStyle());
			m_tableLayoutPanelDataSpanMiddle.RowStyles.Add(new RowStyle());
			m_tableLayoutPanelDataSpanMiddle.RowStyles.Add(new RowStyle());
			m_tableLayoutPanelDataSpanMiddle.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			m_tableLayoutPanelDataSpanMiddle.Size = new System.Drawing.Size(618, 242);
			m_tableLayoutPanelDataSpanMiddle.TabIndex = 14;
			// 
			// m_durationBoxOnlineDatabaseTimeSpan
			// 
			m_durationBoxOnlineDatabaseTimeSpan.Anchor = AnchorStyles.None;
			m_durationBoxOnlineDatabaseTimeSpan.TabStop = false;
			m_durationBoxOnlineDatabaseTimeSpan.BindingPropertyName = null;
			m_durationBoxOnlineDatabaseTimeSpan.Location = new System.Drawing.Point(208, 22);
			m_durationBoxOnlineDatabaseTimeSpan.Margin = new Padding(2, 3, 3, 1);
			m_durationBoxOnlineDatabaseTimeSpan.Name = "m_durationBoxOnlineDatabaseTimeSpan";
			m_durationBoxOnlineDatabaseTimeSpan.Size = new System.Drawing.Size(201, 20);
			m_durationBoxOnlineDatabaseTimeSpan.TabIndex = 8;
			m_durationBoxOnlineDatabaseTimeSpan.UseDefaultLookAndFeel = true;
			// 
			// m_labelOnlineDatabaseTimeSpan
			// 
			m_labelOnlineDatabaseTimeSpan.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			m_labelOnlineDatabaseTimeSpan.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			m_labelOnlineDatabaseTimeSpan.Dock = DockStyle.Fill;
			m_labelOnlineDatabaseTimeSpan.Location = new System.Drawing.Point(3, 3);
			m_labelOnlineDatabaseTimeSpan.Name = "m_labelOnlineDatabaseTimeSpan";
			m_labelOnlineDatabaseTimeSpan.Size = new System.Drawing.Size(612, 13);
			m_labelOnlineDatabaseTimeSpan.TabIndex = 6;
			m_labelOnlineDatabaseTimeSpan.Text = "Time span of the online database";
			// 
			// m_tableLayoutPanelTotalDataSpanSegment
			// 
			m_tableLayoutPanelTotalDataSpanSegment.AutoSize = true;
			m_tableLayoutPanelTotalDataSpanSegment.ColumnCount = 3;
			m_tableLayoutPanelTotalDataSpanSegment.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 1F));
			m_tableLayoutPanelTotalDataSpanSegment.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			m_tableLayoutPanelTotalDataSpanSegment.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 3F));
			m_tableLayoutPanelTotalDataSpanSegment.Controls.Add(m_panelTotalDataSpanSegmentLeft, 0, 0);
			m_tableLayoutPanelTotalDataSpanSegment.Controls.Add(m_panelTotalDataSpanSegmentRight, 2, 0);
			m_tableLayoutPanelTotalDataSpanSegment.Controls.Add(m_panelTotalDataSpanSegmentUp, 1, 0);
			m_tableLayoutPanelTotalDataSpanSegment.Dock = DockStyle.Fill;
			m_tableLayoutPanelTotalDataSpanSegment.Location = new System.Drawing.Point(3, 46);
			m_tableLayoutPanelTotalDataSpanSegment.Name = "m_tableLayoutPanelTotalDataSpanSegment";
			m_tableLayoutPanelTotalDataSpanSegment.RowCount = 1;
			m_tableLayoutPanelTotalDataSpanSegment.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			m_tableLayoutPanelTotalDataSpanSegment.Size = new System.Drawing.Size(612, 16);
			m_tableLayoutPanelTotalDataSpanSegment.TabIndex = 19;
			// 
			// m_panelTotalDataSpanSegmentLeft
			// 
			m_panelTotalDataSpanSegmentLeft.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			m_panelTotalDataSpanSegmentLeft.BackColor = System.Drawing.Color.Black;
			m_panelTotalDataSpanSegmentLeft.BackgroundImageLayout = ImageLayout.None;
			m_panelTotalDataSpanSegmentLeft.Location = new System.Drawing.Point(0, 0);
			m_panelTotalDataSpanSegmentLeft.Margin = new Padding(0);
			m_panelTotalDataSpanSegmentLeft.Name = "m_panelTotalDataSpanSegmentLeft";
			m_panelTotalDataSpanSegmentLeft.Size = new System.Drawing.Size(1, 16);
			m_panelTotalDataSpanSegmentLeft.TabIndex = 17;
			// 
			// m_panelTotalDataSpanSegmentRight
			// 
			m_panelTotalDataSpanSegmentRight.BackColor = System.Drawing.Color.Black;
			m_panelTotalDataSpanSegmentRight.BackgroundImageLayout = ImageLayout.None;
			m_panelTotalDataSpanSegmentRight.Location = new System.Drawing.Point(609, 0);
			m_panelTotalDataSpanSegmentRight.Margin = new Padding(0);
			m_panelTotalDataSpanSegmentRight.Name = "m_panelTotalDataSpanSegmentRight";
			m_panelTotalDataSpanSegmentRight.Size = new System.Drawing.Size(1, 16);
			m_panelTotalDataSpanSegmentRight.TabIndex = 18;
			// 
			// m_panelTotalDataSpanSegmentUp
			// 
			m_panelTotalDataSpanSegmentUp.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			m_panelTotalDataSpanSegmentUp.BackColor = System.Drawing.Color.Black;
			m_panelTotalDataSpanSegmentUp.BackgroundImageLayout = ImageLayout.None;
			m_panelTotalDataSpanSegmentUp.Location = new System.Drawing.Point(1, 0);
			m_panelTotalDataSpanSegmentUp.Margin = new Padding(0);
			m_panelTotalDataSpanSegmentUp.Name = "m_panelTotalDataSpanSegmentUp";
			m_panelTotalDataSpanSegmentUp.Size = new System.Drawing.Size(608, 1);
			m_panelTotalDataSpanSegmentUp.TabIndex = 19;
			// 
			// m_labelControlOnlineDatabase
			// 
			m_labelControlOnlineDatabase.Appearance.BackColor = System.Drawing.Color.Red;
			m_labelControlOnlineDatabase.Appearance.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			m_labelControlOnlineDatabase.Appearance.ForeColor = System.Drawing.Color.White;
			m_labelControlOnlineDatabase.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			m_labelControlOnlineDatabase.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			m_labelControlOnlineDatabase.Dock = DockStyle.Fill;
			m_labelControlOnlineDatabase.Location = new System.Drawing.Point(3, 68);
			m_labelControlOnlineDatabase.Name = "m_labelControlOnlineDatabase";
			m_labelControlOnlineDatabase.Padding = new Padding(30, 8, 30, 8);
			m_labelControlOnlineDatabase.Size = new System.Drawing.Size(612, 41);
			m_labelControlOnlineDatabase.TabIndex = 10;
			m_labelControlOnlineDatabase.Text = "Online database";
			// 
			// m_tableLayoutPanelDataSpanRight
			// 
			m_tableLayoutPanelDataSpanRight.ColumnCount = 2;
			m_tableLayoutPanelDataSpanRight.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40F));
			m_tableLayoutPanelDataSpanRight.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 44F));
			m_tableLayoutPanelDataSpanRight.Controls.Add(m_labelControlDataLogging, 1, 1);
			m_tableLayoutPanelDataSpanRight.Controls.Add(m_panelArrow1, 0, 1);
			m_tableLayoutPanelDataSpanRight.Dock = DockStyle.Fill;
			m_tableLayoutPanelDataSpanRight.Location = new System.Drawing.Point(711, 0);
			m_tableLayoutPanelDataSpanRight.Margin = new Padding(3, 0, 0, 0);
			m_tableLayoutPanelDataSpanRight.Name = "m_tableLayoutPanelDataSpanRight";
			m_tableLayoutPanelDataSpanRight.RowCount = 3;
			m_tableLayoutPanelDataSpanRight.RowStyles.Add(new RowStyle(SizeType.Absolute, 16F));
			m_tableLayoutPanelDataSpanRight.RowStyles.Add(new RowStyle(SizeType.Absolute, 83F));
			m_tableLayoutPanelDataSpanRight.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			m_tableLayoutPanelDataSpanRight.Size = new System.Drawing.Size(87, 242);
			m_tableLayoutPanelDataSpanRight.TabIndex = 15;
			// 
			// m_tableLayoutPanelDataSpan
			// 
			m_tableLayoutPanelDataSpan.ColumnCount = 3;
			m_tableLayoutPanelDataSpan.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
			m_tableLayoutPanelDataSpan.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			m_tableLayoutPanelDataSpan.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 90F));
			m_tableLayoutPanelDataSpan.Controls.Add(m_tableLayoutPanelDataSpanLeft, 0, 0);
			m_tableLayoutPanelDataSpan.Controls.Add(m_tableLayoutPanelDataSpanRight, 2, 0);
			m_tableLayoutPanelDataSpan.Controls.Add(m_tableLayoutPanelDataSpanMiddle, 1, 0);
			m_tableLayoutPanelDataSpan.Dock = DockStyle.Fill;
			m_tableLayoutPanelDataSpan.Location = new System.Drawing.Point(2, 20);
			m_tableLayoutPanelDataSpan.Name = "m_tableLayoutPanelDataSpan";
			m_tableLayoutPanelDataSpan.RowCount = 1;
			m_tableLayoutPanelDataSpan.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			m_tableLayoutPanelDataSpan.Size = new System.Drawing.Size(798, 242);
			m_tableLayoutPanelDataSpan.TabIndex = 16;
			// 
			// m_tableLayoutPanelDataSpanLeft
			// 
			m_tableLayoutPanelDataSpanLeft.ColumnCount = 2;
			m_tableLayoutPanelDataSpanLeft.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 40F));
			m_tableLayoutPanelDataSpanLeft.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 44F));
			m_tableLayoutPanelDataSpanLeft.Controls.Add(m_panelTrash, 0, 2);
			m_tableLayoutPanelDataSpanLeft.Controls.Add(m_panelArrow2, 1, 1);
			m_tableLayoutPanelDataSpanLeft.Controls.Add(m_labelControlDataPurge, 0, 1);
			m_tableLayoutPanelDataSpanLeft.Dock = DockStyle.Fill;
			m_tableLayoutPanelDataSpanLeft.Location = new System.Drawing.Point(0, 0);
			m_tableLayoutPanelDataSpanLeft.Margin = new Padding(0, 0, 3, 0);
			m_tableLayoutPanelDataSpanLeft.Name = "m_tableLayoutPanelDataSpanLeft";
			m_tableLayoutPanelDataSpanLeft.RowCount = 4;
			m_tableLayoutPanelDataSpanLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 85F));
			m_tableLayoutPanelDataSpanLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 83F));
			m_tableLayoutPanelDataSpanLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 51F));
			m_tableLayoutPanelDataSpanLeft.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			m_tableLayoutPanelDataSpanLeft.Size = new System.Drawing.Size(87, 242);
			m_tableLayoutPanelDataSpanLeft.TabIndex = 16;
			// 
			// m_panelTrash
			// 
			m_panelTrash.BackgroundImage = Properties.Resources.Trash;
			m_panelTrash.BackgroundImageLayout = ImageLayout.Center;
			m_tableLayoutPanelDataSpanLeft.SetColumnSpan(m_panelTrash, 2);
			m_panelTrash.Dock = DockStyle.Fill;
			m_panelTrash.Location = new System.Drawing.Point(23, 171);
			m_panelTrash.Margin = new Padding(23, 3, 3, 3);
			m_panelTrash.Name = "m_panelTrash";
			m_panelTrash.Size = new System.Drawing.Size(61, 45);
			m_panelTrash.TabIndex = 18;
			// 
			// m_panelArrow2
			// 
			m_panelArrow2.BackgroundImage = Properties.Resources.Arrow3;
			m_panelArrow2.BackgroundImageLayout = ImageLayout.Stretch;
			m_panelArrow2.Dock = DockStyle.Fill;
			m_panelArrow2.Location = new System.Drawing.Point(43, 88);
			m_panelArrow2.Name = "m_panelArrow2";
			m_panelArrow2.Size = new System.Drawing.Size(41, 77);
			m_panelArrow2.TabIndex = 17;
			// 
			// m_labelControlDataPurge
			// 
			m_labelControlDataPurge.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
			m_labelControlDataPurge.Dock = DockStyle.Fill;
			m_labelControlDataPurge.Location = new System.Drawing.Point(3, 88);
			m_labelControlDataPurge.Name = "m_labelControlDataPurge";
			m_labelControlDataPurge.Size = new System.Drawing.Size(34, 77);
			m_labelControlDataPurge.TabIndex = 14;
			m_labelControlDataPurge.Text = "Purge";
			// 
			// m_tableLayoutPanelGlobal
			// 
			m_tableLayoutPanelGlobal.ColumnCount = 1;
			m_tableLayoutPanelGlobal.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			m_tableLayoutPanelGlobal.Controls.Add(m_tableLayoutPanelHeader, 0, 0);
			m_tableLayoutPanelGlobal.Controls.Add(m_groupBoxOutputFileSettings, 0, 4);
			m_tableLayoutPanelGlobal.Controls.Add(m_groupBoxDataSpan, 0, 2);
			m_tableLayoutPanelGlobal.Dock = DockStyle.Fill;
			m_tableLayoutPanelGlobal.Location = new System.Drawing.Point(10, 10);
			m_tableLayoutPanelGlobal.Name = "m_tableLayoutPanelGlobal";
			m_tableLayoutPanelGlobal.RowCount = 6;
			m_tableLayoutPanelGlobal.RowStyles.Add(new RowStyle());
			m_tableLayoutPanelGlobal.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
			m_tableLayoutPanelGlobal.RowStyles.Add(new RowStyle(SizeType.Absolute, 270F));
			m_tableLayoutPanelGlobal.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
			m_tableLayoutPanelGlobal.RowStyles.Add(new RowStyle());
			m_tableLayoutPanelGlobal.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			m_tableLayoutPanelGlobal.Size = new System.Drawing.Size(808, 635);
			m_tableLayoutPanelGlobal.TabIndex = 9;
			// 
			// m_tableLayoutPanelHeader
			// 
			m_tableLayoutPanelHeader.ColumnCount = 3;
			m_tableLayoutPanelHeader.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			m_tableLayoutPanelHeader.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
			m_tableLayoutPanelHeader.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			m_tableLayoutPanelHeader.Controls.Add(m_tableLayoutPanelHeaderRight, 2, 0);
			m_tableLayoutPanelHeader.Controls.Add(m_tableLayoutPanelHeaderLeft, 0, 0);
			m_tableLayoutPanelHeader.Dock = DockStyle.Fill;
			m_tableLayoutPanelHeader.Location = new System.Drawing.Point(0, 0);
			m_tableLayoutPanelHeader.Margin = new Padding(0);
			m_tableLayoutPanelHeader.Name = "m_tableLayoutPanelHeader";
			m_tableLayoutPanelHeader.RowCount = 1;
			m_tableLayoutPanelHeader.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
			m_tableLayoutPanelHeader.Size = new System.Drawing.Size(808, 24);
			m_tableLayoutPanelHeader.TabIndex = 6;
			// 
			// m_tableLayoutPanelHeaderRight
			// 
			m_tableLayoutPanelHeaderRight.ColumnCount = 2;
			m_tableLayoutPanelHeaderRight.ColumnStyles.Add(new ColumnStyle());
			m_tableLayoutPanelHeaderRight.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			m_tableLayoutPanelHeaderRight.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
			m_tableLayoutPanelHeaderRight.Controls.Add(m_labelState, 0, 0);
			m_tableLayoutPanelHeaderRight.Controls.Add(m_enabledDisabledBoxState, 1, 0);
			m_tableLayoutPanelHeaderRight.Dock = DockStyle.Fill;
			m_tableLayoutPanelHeaderRight.Location = new System.Drawing.Point(414, 0);
			m_tableLayoutPanelHeaderRight.Margin = new Padding(0);
			m_tableLayoutPanelHeaderRight.Name = "m_tableLayoutPanelHeaderRight";
			m_tableLayoutPanelHeaderRight.RowCount = 1;
			m_tableLayoutPanelHeaderRight.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
			m_tableLayoutPanelHeaderRight.Size = new System.Drawing.Size(394, 24);
			m_tableLayoutPanelHeaderRight.TabIndex = 8;
			// 
			// m_labelState
			// 
			m_labelState.Dock = DockStyle.Fill;
			m_labelState.Location = new System.Drawing.Point(3, 3);
			m_labelState.Name = "m_labelState";
			m_labelState.Size = new System.Drawing.Size(30, 18);
			m_labelState.TabIndex = 3;
			m_labelState.Text = "State";
			// 
			// m_enabledDisabledBoxState
			// 
			m_enabledDisabledBoxState.Dock = DockStyle.Fill;
			m_enabledDisabledBoxState.Margin = new Padding(2, 3, 3, 1);
			m_enabledDisabledBoxState.Properties.AutoComplete = false;
			m_enabledDisabledBoxState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			m_enabledDisabledBoxState.SelectedValue = null;
			m_enabledDisabledBoxState.BindingPropertyName = null;
			m_enabledDisabledBoxState.Location = new System.Drawing.Point(38, 3);
			m_enabledDisabledBoxState.Name = "m_enabledDisabledBoxState";
			m_enabledDisabledBoxState.Size = new System.Drawing.Size(353, 20);
			m_enabledDisabledBoxState.TabIndex = 5;
			// 
			// m_tableLayoutPanelHeaderLeft
			// 
			m_tableLayoutPanelHeaderLeft.ColumnCount = 2;
			m_tableLayoutPanelHeaderLeft.ColumnStyles.Add(new ColumnStyle());
			m_tableLayoutPanelHeaderLeft.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			m_tableLayoutPanelHeaderLeft.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
			m_tableLayoutPanelHeaderLeft.Controls.Add(m_labelName, 0, 0);
			m_tableLayoutPanelHeaderLeft.Controls.Add(m_textBoxName, 1, 0);
			m_tableLayoutPanelHeaderLeft.Dock = DockStyle.Fill;
			m_tableLayoutPanelHeaderLeft.Location = new System.Drawing.Point(0, 0);
			m_tableLayoutPanelHeaderLeft.Margin = new Padding(0);
			m_tableLayoutPanelHeaderLeft.Name = "m_tableLayoutPanelHeaderLeft";
			m_tableLayoutPanelHeaderLeft.RowCount = 1;
			m_tableLayoutPanelHeaderLeft.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
			m_tableLayoutPanelHeaderLeft.Size = new System.Drawing.Size(394, 24);
			m_tableLayoutPanelHeaderLeft.TabIndex = 7;
			// 
			// m_labelName
			// 
			m_labelName.Dock = DockStyle.Fill;
			m_labelName.Location = new System.Drawing.Point(3, 3);
			m_labelName.Name = "m_labelName";
			m_labelName.Size = new System.Drawing.Size(31, 18);
			m_labelName.TabIndex = 2;
			m_labelName.Text = "Name";
			// 
			// m_textBoxName
			// 
			m_textBoxName.BindingPropertyName = null;
			m_textBoxName.Dock = DockStyle.Fill;
			m_textBoxName.Location = new System.Drawing.Point(39, 3);
			m_textBoxName.Margin = new Padding(2, 3, 3, 1);
			m_textBoxName.Name = "m_textBoxName";
			m_textBoxName.Size = new System.Drawing.Size(352, 20);
			m_textBoxName.TabIndex = 4;
			// 
			// m_groupBoxOutputFileSettings
			// 
			m_groupBoxOutputFileSettings.AutoSize = true;
			m_groupBoxOutputFileSettings.Controls.Add(m_tableLayoutPanel);
			m_groupBoxOutputFileSettings.Dock = DockStyle.Fill;
			m_groupBoxOutputFileSettings.Location = new System.Drawing.Point(3, 345);
			m_groupBoxOutputFileSettings.Name = "m_groupBoxOutputFileSettings";
			m_groupBoxOutputFileSettings.Size = new System.Drawing.Size(802, 72);
			m_groupBoxOutputFileSettings.TabIndex = 1;
			m_groupBoxOutputFileSettings.Text = "Output file settings";
			// 
			// m_tableLayoutPanel
			// 
			m_tableLayoutPanel.AutoSize = true;
			m_tableLayoutPanel.ColumnCount = 1;
			m_tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			m_tableLayoutPanel.Controls.Add(m_checkBoxCreateLogReportFile, 0, 0);
			m_tableLayoutPanel.Controls.Add(m_checkBoxCreateSummaryFile, 0, 1);
			m_tableLayoutPanel.Dock = DockStyle.Top;
			m_tableLayoutPanel.Location = new System.Drawing.Point(2, 20);
			m_tableLayoutPanel.Name = "m_tableLayoutPanel";
			m_tableLayoutPanel.RowCount = 2;
			m_tableLayoutPanel.RowStyles.Add(new RowStyle());
			m_tableLayoutPanel.RowStyles.Add(new RowStyle());
			m_tableLayoutPanel.Size = new System.Drawing.Size(798, 50);
			m_tableLayoutPanel.TabIndex = 13;
			// 
			// m_checkBoxCreateLogReportFile
			// 
			m_checkBoxCreateLogReportFile.BindingPropertyName = null;
			m_checkBoxCreateLogReportFile.Dock = DockStyle.Fill;
			m_checkBoxCreateLogReportFile.Location = new System.Drawing.Point(3, 3);
			m_checkBoxCreateLogReportFile.Name = "m_checkBoxCreateLogReportFile";
			m_checkBoxCreateLogReportFile.Properties.Caption = "Create log report file";
			m_checkBoxCreateLogReportFile.Size = new System.Drawing.Size(792, 19);
			m_checkBoxCreateLogReportFile.Margin = new Padding(3, 3, 3, 3);
			m_checkBoxCreateLogReportFile.TabIndex = 3;
			// 
			// m_checkBoxCreateSummaryFile
			// 
			m_checkBoxCreateSummaryFile.BindingPropertyName = null;
			m_checkBoxCreateSummaryFile.Dock = DockStyle.Fill;
			m_checkBoxCreateSummaryFile.Location = new System.Drawing.Point(3, 28);
			m_checkBoxCreateSummaryFile.Name = "m_checkBoxCreateSummaryFile";
			m_checkBoxCreateSummaryFile.Properties.Caption = "Create summary file";
			m_checkBoxCreateSummaryFile.Size = new System.Drawing.Size(792, 19);
			m_checkBoxCreateSummaryFile.Margin = new Padding(3, 3, 3, 3);
			m_checkBoxCreateSummaryFile.TabIndex = 4;
			// 
			// m_groupBoxDataSpan
			// 
			m_groupBoxDataSpan.Controls.Add(m_tableLayoutPanelDataSpan);
			m_groupBoxDataSpan.Dock = DockStyle.Fill;
			m_groupBoxDataSpan.Location = new System.Drawing.Point(3, 51);
			m_groupBoxDataSpan.Name = "m_groupBoxDataSpan";
			m_groupBoxDataSpan.Size = new System.Drawing.Size(802, 264);
			m_groupBoxDataSpan.TabIndex = 0;
			m_groupBoxDataSpan.Text = "Data span";
			// 
			// DataPurgePane
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(m_tableLayoutPanelGlobal);
			Name = "DataPurgePane";
			Padding = new Padding(10);
			Size = new System.Drawing.Size(828, 655);
			m_tableLayoutPanelDataSpanMiddle.ResumeLayout(false);
			m_tableLayoutPanelDataSpanMiddle.PerformLayout();
			m_durationBoxOnlineDatabaseTimeSpan.Properties.EndInit();
			m_tableLayoutPanelTotalDataSpanSegment.ResumeLayout(false);
			m_tableLayoutPanelDataSpanRight.ResumeLayout(false);
			m_tableLayoutPanelDataSpanRight.PerformLayout();
			m_tableLayoutPanelDataSpan.ResumeLayout(false);
			m_tableLayoutPanelDataSpanLeft.ResumeLayout(false);
			m_tableLayoutPanelDataSpanLeft.PerformLayout();
			m_tableLayoutPanelGlobal.ResumeLayout(false);
			m_tableLayoutPanelGlobal.PerformLayout();
			m_tableLayoutPanelHeader.ResumeLayout(false);
			m_tableLayoutPanelHeaderRight.ResumeLayout(false);
			m_tableLayoutPanelHeaderRight.PerformLayout();
			m_enabledDisabledBoxState.Properties.EndInit();
			m_tableLayoutPanelHeaderLeft.ResumeLayout(false);
			m_tableLayoutPanelHeaderLeft.PerformLayout();
			m_textBoxName.Properties.EndInit();
			m_groupBoxOutputFileSettings.EndInit();
			m_groupBoxOutputFileSettings.ResumeLayout(false);
			m_groupBoxOutputFileSettings.PerformLayout();
			m_tableLayoutPanel.ResumeLayout(false);
			m_checkBoxCreateLogReportFile.Properties.EndInit();
			m_checkBoxCreateSummaryFile.Properties.EndInit();
			m_groupBoxDataSpan.EndInit();
			m_groupBoxDataSpan.ResumeLayout(false);
			ResumeLayout(false);

		}
	}
}

namespace ch.AlraBex.Lantaria.Client.Documents.EventList.Forms
{
	partial class EventDetailDialog
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_tblMain = new System.Windows.Forms.TableLayoutPanel();
			this.m_grpEventInformation = new DevExpress.XtraEditors.GroupControl();
			this.m_tlpEventInformation = new System.Windows.Forms.TableLayoutPanel();
			this.m_lblMessageLabel = new DevExpress.XtraEditors.LabelControl();
			this.m_lblNameLabel = new DevExpress.XtraEditors.LabelControl();
			this.m_lblTimestampLabel = new DevExpress.XtraEditors.LabelControl();
			this.m_lblEventTypeLabel = new DevExpress.XtraEditors.LabelControl();
			this.m_lblSeverityLabel = new DevExpress.XtraEditors.LabelControl();
			this.m_lblName = new DevExpress.XtraEditors.LabelControl();
			this.m_lblTimestamp = new DevExpress.XtraEditors.LabelControl();
			this.m_lblEventType = new DevExpress.XtraEditors.LabelControl();
			this.m_lblSeverity = new DevExpress.XtraEditors.LabelControl();
			this.m_txtMessage = new DevExpress.XtraEditors.MemoEdit();
			this.m_barManager = new DevExpress.XtraBars.BarManager(this.components);
			this.m_barEvents = new ch.AlraBex.Lantaria.Client.Documents.EventList.Controls.EventListBar();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.m_grpHierarchy = new DevExpress.XtraEditors.GroupControl();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.m_lblHardwareLabel = new DevExpress.XtraEditors.LabelControl();
			this.m_lblMachineLabel = new DevExpress.XtraEditors.LabelControl();
			this.m_hplMachine = new DevExpress.XtraEditors.HyperLinkEdit();
			this.m_hplHardware = new DevExpress.XtraEditors.HyperLinkEdit();
			this.m_grpAcknowledgement = new DevExpress.XtraEditors.GroupControl();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.m_lblAcknowledgedTimestampLabel = new DevExpress.XtraEditors.LabelControl();
			this.m_lblIsAcknowledgeableLabel = new DevExpress.XtraEditors.LabelControl();
			this.m_lblAcknowledgedByLabel = new DevExpress.XtraEditors.LabelControl();
			this.m_lblIsAcknowledgeable = new DevExpress.XtraEditors.LabelControl();
			this.m_lblAcknowledgedBy = new DevExpress.XtraEditors.LabelControl();
			this.m_lblAcknowledgedTimestamp = new DevExpress.XtraEditors.LabelControl();
			this.m_grpComments = new DevExpress.XtraEditors.GroupControl();
			this.m_tblComment = new System.Windows.Forms.TableLayoutPanel();
			this.m_btnDiscard = new DevExpress.XtraEditors.SimpleButton();
			this.m_txtComment = new DevExpress.XtraEditors.MemoEdit();
			this.m_btnSave = new DevExpress.XtraEditors.SimpleButton();
			this.m_btnClose = new DevExpress.XtraEditors.SimpleButton();
			this.m_tblMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_grpEventInformation)).BeginInit();
			this.m_grpEventInformation.SuspendLayout();
			this.m_tlpEventInformation.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_txtMessage.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_barManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_grpHierarchy)).BeginInit();
			this.m_grpHierarchy.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_hplMachine.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_hplHardware.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_grpAcknowledgement)).BeginInit();
			this.m_grpAcknowledgement.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_grpComments)).BeginInit();
			this.m_grpComments.SuspendLayout();
			this.m_tblComment.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_txtComment.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// m_tblMain
			// 
			this.m_tblMain.ColumnCount = 2;
			this.m_tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_tblMain.Controls.Add(this.m_grpEventInformation, 0, 0);
			this.m_tblMain.Controls.Add(this.m_grpHierarchy, 0, 1);
			this.m_tblMain.Controls.Add(this.m_grpAcknowledgement, 0, 2);
			this.m_tblMain.Controls.Add(this.m_grpComments, 0, 3);
			this.m_tblMain.Controls.Add(this.m_btnClose, 1, 4);
			this.m_tblMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tblMain.Location = new System.Drawing.Point(0, 29);
			this.m_tblMain.Name = "";
			this.m_tblMain.Padding = new System.Windows.Forms.Padding(3);
			this.m_tblMain.RowCount = 5;
			this.m_tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 64F));
			this.m_tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 88F));
			this.m_tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 111F));
			this.m_tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 36F));
			this.m_tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
			this.m_tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.m_tblMain.Size = new System.Drawing.Size(506, 588);
			this.m_tblMain.TabIndex = 9;
			// 
			// m_grpEventInformation
			// 
			this.m_tblMain.SetColumnSpan(this.m_grpEventInformation, 2);
			this.m_grpEventInformation.Controls.Add(this.m_tlpEventInformation);
			this.m_grpEventInformation.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_grpEventInformation.Location = new System.Drawing.Point(6, 6);
			this.m_grpEventInformation.Name = "";
			this.m_grpEventInformation.Size = new System.Drawing.Size(494, 221);
			this.m_grpEventInformation.TabIndex = 3;
			this.m_grpEventInformation.Text = "";
			// 
			// m_tlpEventInformation
			// 
			this.m_tlpEventInformation.ColumnCount = 2;
			this.m_tlpEventInformation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_tlpEventInformation.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tlpEventInformation.Controls.Add(this.m_lblMessageLabel, 0, 4);
			this.m_tlpEventInformation.Controls.Add(this.m_lblNameLabel, 0, 0);
			this.m_tlpEventInformation.Controls.Add(this.m_lblTimestampLabel, 0, 1);
			this.m_tlpEventInformation.Controls.Add(this.m_lblEventTypeLabel, 0, 2);
			this.m_tlpEventInformation.Controls.Add(this.m_lblSeverityLabel, 0, 3);
			this.m_tlpEventInformation.Controls.Add(this.m_lblName, 1, 0);
			this.m_tlpEventInformation.Controls.Add(this.m_lblTimestamp, 1, 1);
			this.m_tlpEventInformation.Controls.Add(this.m_lblEventType, 1, 2);
			this.m_tlpEventInformation.Controls.Add(this.m_lblSeverity, 1, 3);
			this.m_tlpEventInformation.Controls.Add(this.m_txtMessage, 1, 4);
			this.m_tlpEventInformation.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tlpEventInformation.Location = new System.Drawing.Point(2, 21);
			this.m_tlpEventInformation.Name = "";
			this.m_tlpEventInformation.Padding = new System.Windows.Forms.Padding(15, 5, 15, 5);
			this.m_tlpEventInformation.RowCount = 6;
			this.m_tlpEventInformation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.m_tlpEventInformation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.m_tlpEventInformation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.m_tlpEventInformation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.m_tlpEventInformation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.m_tlpEventInformation.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tlpEventInformation.Size = new System.Drawing.Size(490, 198);
			this.m_tlpEventInformation.TabIndex = 0;
			// 
			// m_lblMessageLabel
			// 
			this.m_lblMessageLabel.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.m_lblMessageLabel.Location = new System.Drawing.Point(17, 106);
			this.m_lblMessageLabel.Margin = new System.Windows.Forms.Padding(2);
			this.m_lblMessageLabel.Name = "";
			this.m_lblMessageLabel.Size = new System.Drawing.Size(46, 13);
			this.m_lblMessageLabel.TabIndex = 14;
			this.m_lblMessageLabel.Text = "";
			// 
			// m_lblNameLabel
			// 
			this.m_lblNameLabel.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.m_lblNameLabel.Location = new System.Drawing.Point(17, 10);
			this.m_lblNameLabel.Margin = new System.Windows.Forms.Padding(2);
			this.m_lblNameLabel.Name = "";
			this.m_lblNameLabel.Size = new System.Drawing.Size(31, 13);
			this.m_lblNameLabel.TabIndex = 5;
			this.m_lblNameLabel.Text = "";
			// 
			// m_lblTimestampLabel
			// 
			this.m_lblTimestampLabel.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.m_lblTimestampLabel.Location = new System.Drawing.Point(17, 34);
			this.m_lblTimestampLabel.Margin = new System.Windows.Forms.Padding(2);
			this.m_lblTimestampLabel.Name = "";
			this.m_lblTimestampLabel.Size = new System.Drawing.Size(55, 13);
			this.m_lblTimestampLabel.TabIndex = 7;
			this.m_lblTimestampLabel.Text = "";
			// 
			// m_lblEventTypeLabel
			// 
			this.m_lblEventTypeLabel.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.m_lblEventTypeLabel.Location = new System.Drawing.Point(17, 58);
			this.m_lblEventTypeLabel.Margin = new System.Windows.Forms.Padding(2);
			this.m_lblEventTypeLabel.Name = "";
			this.m_lblEventTypeLabel.Size = new System.Drawing.Size(59, 13);
			this.m_lblEventTypeLabel.TabIndex = 8;
			this.m_lblEventTypeLabel.Text = "";
			// 
			// m_lblSeverityLabel
			// 
			this.m_lblSeverityLabel.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.m_lblSeverityLabel.Location = new System.Drawing.Point(17, 82);
			this.m_lblSeverityLabel.Margin = new System.Windows.Forms.Padding(2);
			this.m_lblSeverityLabel.Name = "";
			this.m_lblSeverityLabel.Size = new System.Drawing.Size(44, 13);
			this.m_lblSeverityLabel.TabIndex = 9;
			this.m_lblSeverityLabel.Text = "";
			// 
			// m_lblName
			// 
			this.m_lblName.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.m_lblName.Location = new System.Drawing.Point(80, 10);
			this.m_lblName.Margin = new System.Windows.Forms.Padding(2);
			this.m_lblName.Name = "";
			this.m_lblName.Size = new System.Drawing.Size(26, 13);
			this.m_lblName.TabIndex = 15;
			this.m_lblName.Text = "";
			// 
			// m_lblTimestamp
			// 
			this.m_lblTimestamp.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.m_lblTimestamp.Location = new System.Drawing.Point(80, 34);
			this.m_lblTimestamp.Margin = new System.Windows.Forms.Padding(2);
			this.m_lblTimestamp.Name = "";
			this.m_lblTimestamp.Size = new System.Drawing.Size(49, 13);
			this.m_lblTimestamp.TabIndex = 16;
			this.m_lblTimestamp.Text = "";
			// 
			// m_lblEventType
			// 
			this.m_lblEventType.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.m_lblEventType.Location = new System.Drawing.Point(80, 58);
			this.m_lblEventType.Margin = new System.Windows.Forms.Padding(2);
			this.m_lblEventType.Name = "";
			this.m_lblEventType.Size = new System.Drawing.Size(22, 13);
			this.m_lblEventType.TabIndex = 17;
			this.m_lblEventType.Text = "";
			// 
			// m_lblSeverity
			// 
			this.m_lblSeverity.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.m_lblSeverity.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.m_lblSeverity.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
			this.m_lblSeverity.Location = new System.Drawing.Point(80, 82);
			this.m_lblSeverity.Margin = new System.Windows.Forms.Padding(2);
			this.m_lblSeverity.Name = "";
			this.m_lblSeverity.Size = new System.Drawing.Size(39, 13);
			this.m_lblSeverity.TabIndex = 19;
			this.m_lblSeverity.Text = "";
			// 
			// m_txtMessage
			// 
			this.m_txtMessage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_txtMessage.Location = new System.Drawing.Point(81, 104);
			this.m_txtMessage.MenuManager = this.m_barManager;
			this.m_txtMessage.Name = "";
			this.m_txtMessage.Properties.ReadOnly = true;
			this.m_tlpEventInformation.SetRowSpan(this.m_txtMessage, 2);
			this.m_txtMessage.Size = new System.Drawing.Size(391, 86);
			this.m_txtMessage.TabIndex = 20;
			// 
			// m_barManager
			// 
			this.m_barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
			this.m_barEvents});
			this.m_barManager.DockControls.Add(this.barDockControlTop);
			this.m_barManager.DockControls.Add(this.barDockControlBottom);
			this.m_barManager.DockControls.Add(this.barDockControlLeft);
			this.m_barManager.DockControls.Add(this.barDockControlRight);
			this.m_barManager.Form = this;
			this.m_barManager.MaxItemId = 0;
			this.m_barManager.AllowCustomization = false;
			// 
			// m_barEvents
			// 
			this.m_barEvents.AcknowledgeEventEnabled = true;
			this.m_barEvents.AcknowledgmentUserNames = new string[0];
			this.m_barEvents.BarName = "";
			this.m_barEvents.CurrentAcknowledgmentUserName = null;
			this.m_barEvents.DeleteEventEnabled = false;
			this.m_barEvents.DisplayPopupEnabled = false;
			this.m_barEvents.DockCol = 0;
			this.m_barEvents.DockRow = 0;
			this.m_barEvents.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.m_barEvents.IsConnected = false;
			this.m_barEvents.NewUserEventEnabled = true;
			this.m_barEvents.NextEventEnabled = true;
			this.m_barEvents.OptionsBar.DisableClose = true;
			this.m_barEvents.OptionsBar.MultiLine = true;
			this.m_barEvents.PreviousEventEnabled = true;
			this.m_barEvents.ShowFilterEnabled = true;
			this.m_barEvents.Text = "";
			this.m_barEvents.NewUserEventClick += new System.EventHandler(this.OnNewUserEventClick);
			this.m_barEvents.DeleteClick += new System.EventHandler(this.OnDeleteEventClick);
			this.m_barEvents.PreviousEventClick += new System.EventHandler(this.OnPreviousEventClick);
			this.m_barEvents.NextEventClick += new System.EventHandler(this.OnNextEventClick);
			this.m_barEvents.CurrentAcknowledgmentUserNameChanged += new System.EventHandler(this.OnCurrentAcknowledgmentNameChanged);
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
			this.barDockControlTop.Size = new System.Drawing.Size(506, 29);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barDockControlBottom.Location = new System.Drawing.Point(0, 617);
			this.barDockControlBottom.Size = new System.Drawing.Size(506, 0);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.barDockControlLeft.Location = new System.Drawing.Point(0, 29);
			this.barDockControlLeft.Size = new System.Drawing.Size(0, 588);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.barDockControlRight.Location = new System.Drawing.Point(506, 29);
			this.barDockControlRight.Size = new System.Drawing.Size(0, 588);
			// 
			// m_grpHierarchy
			// 
			this.m_tblMain.SetColumnSpan(this.m_grpHierarchy, 2);
			this.m_grpHierarchy.Controls.Add(this.tableLayoutPanel1);
			this.m_grpHierarchy.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_grpHierarchy.Location = new System.Drawing.Point(6, 233);
			this.m_grpHierarchy.Name = "";
			this.m_grpHierarchy.Size = new System.Drawing.Size(494, 82);
			this.m_grpHierarchy.TabIndex = 6;
			this.m_grpHierarchy.Text = "";
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 2;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.m_lblHardwareLabel, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.m_lblMachineLabel, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.m_hplMachine, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.m_hplHardware, 1, 1);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 21);
			this.tableLayoutPanel1.Name = "";
			this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(15, 5, 15, 5);
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(490, 59);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// m_lblHardwareLabel
			// 
			this.m_lblHardwareLabel.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.m_lblHardwareLabel.Location = new System.Drawing.Point(17, 35);
			this.m_lblHardwareLabel.Margin = new System.Windows.Forms.Padding(2);
			this.m_lblHardwareLabel.Name = "";
			this.m_lblHardwareLabel.Size = new System.Drawing.Size(51, 13);
			this.m_lblHardwareLabel.TabIndex = 16;
			this.m_lblHardwareLabel.Text = "";
			// 
			// m_lblMachineLabel
			// 
			this.m_lblMachineLabel.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.m_lblMachineLabel.Location = new System.Drawing.Point(17, 10);
			this.m_lblMachineLabel.Margin = new System.Windows.Forms.Padding(2);
			this.m_lblMachineLabel.Name = "";
			this.m_lblMachineLabel.Size = new System.Drawing.Size(43, 13);
			this.m_lblMachineLabel.TabIndex = 15;
			this.m_lblMachineLabel.Text = "";
			// 
			// m_hplMachine
			// 
			this.m_hplMachine.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.m_hplMachine.EditValue = "";
			this.m_hplMachine.Location = new System.Drawing.Point(73, 8);
			this.m_hplMachine.Name = "";
			this.m_hplMachine.Properties.AllowFocused = false;
			this.m_hplMachine.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(235, 236, 239);
			this.m_hplMachine.Properties.Appearance.Options.UseBackColor = true;
			this.m_hplMachine.Properties.Appearance.Options.UseTextOptions = true;
			this.m_hplMachine.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.m_hplMachine.Properties.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisPath;
			this.m_hplMachine.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.m_hplMachine.Size = new System.Drawing.Size(399, 18);
			this.m_hplMachine.TabIndex = 17;
			this.m_hplMachine.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.OnHplMachineOpenLink);
			// 
			// m_hplHardware
			// 
			this.m_hplHardware.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.m_hplHardware.EditValue = "";
			this.m_hplHardware.Location = new System.Drawing.Point(73, 32);
			this.m_hplHardware.Name = "";
			this.m_hplHardware.Properties.AllowFocused = false;
			this.m_hplHardware.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(235, 236, 239);
			this.m_hplHardware.Properties.Appearance.Options.UseBackColor = true;
			this.m_hplHardware.Properties.Appearance.Options.UseTextOptions = true;
			this.m_hplHardware.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.m_hplHardware.Properties.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisPath;
			this.m_hplHardware.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.m_hplHardware.Size = new System.Drawing.Size(399, 18);
			this.m_hplHardware.TabIndex = 18;
			this.m_hplHardware.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.OnHplHardwareOpenLink);
			// 
			// m_grpAcknowledgement
			// 
			this.m_tblMain.SetColumnSpan(this.m_grpAcknowledgement, 2);
			this.m_grpAcknowledgement.Controls.Add(this.tableLayoutPanel2);
			this.m_grpAcknowledgement.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_grpAcknowledgement.Location = new System.Drawing.Point(6, 321);
			this.m_grpAcknowledgement.Name = "";
			this.m_grpAcknowledgement.Size = new System.Drawing.Size(494, 105);
			this.m_grpAcknowledgement.TabIndex = 7;
			this.m_grpAcknowledgement.Text = "";
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.ColumnCount = 2;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.Controls.Add(this.m_lblAcknowledgedTimestampLabel, 0, 2);
			this.tableLayoutPanel2.Controls.Add(this.m_lblIsAcknowledgeableLabel, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.m_lblAcknowledgedByLabel, 0, 1);
			this.tableLayoutPanel2.Controls.Add(this.m_lblIsAcknowledgeable, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this.m_lblAcknowledgedBy, 1, 1);
			this.tableLayoutPanel2.Controls.Add(this.m_lblAcknowledgedTimestamp, 1, 2);
			this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel2.Location = new System.Drawing.Point(2, 21);
			this.tableLayoutPanel2.Name = "";
			this.tableLayoutPanel2.Padding = new System.Windows.Forms.Padding(15, 5, 15, 5);
			this.tableLayoutPanel2.RowCount = 3;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.tableLayoutPanel2.Size = new System.Drawing.Size(490, 82);
			this.tableLayoutPanel2.TabIndex = 0;
			// 
			// m_lblAcknowledgedTimestampLabel
			// 
			this.m_lblAcknowledgedTimestampLabel.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.m_lblAcknowledgedTimestampLabel.Location = new System.Drawing.Point(17, 58);
			this.m_lblAcknowledgedTimestampLabel.Margin = new System.Windows.Forms.Padding(2);
			this.m_lblAcknowledgedTimestampLabel.Name = "";
			this.m_lblAcknowledgedTimestampLabel.Size = new System.Drawing.Size(55, 13);
			this.m_lblAcknowledgedTimestampLabel.TabIndex = 21;
			this.m_lblAcknowledgedTimestampLabel.Text = "";
			// 
			// m_lblIsAcknowledgeableLabel
			// 
			this.m_lblIsAcknowledgeableLabel.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.m_lblIsAcknowledgeableLabel.Location = new System.Drawing.Point(17, 10);
			this.m_lblIsAcknowledgeableLabel.Margin = new System.Windows.Forms.Padding(2);
			this.m_lblIsAcknowledgeableLabel.Name = "";
			this.m_lblIsAcknowledgeableLabel.Size = new System.Drawing.Size(99, 13);
			this.m_lblIsAcknowledgeableLabel.TabIndex = 19;
			this.m_lblIsAcknowledgeableLabel.Text = "";
			// 
			// m_lblAcknowledgedByLabel
			// 
			this.m_lblAcknowledgedByLabel.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.m_lblAcknowledgedByLabel.Location = new System.Drawing.Point(17, 34);
			this.m_lblAcknowledgedByLabel.Margin = new System.Windows.Forms.Padding(2);
			this.m_lblAcknowledgedByLabel.Name = "";
			this.m_lblAcknowledgedByLabel.Size = new System.Drawing.Size(88, 13);
			this.m_lblAcknowledgedByLabel.TabIndex = 20;
			this.m_lblAcknowledgedByLabel.Text = "";
			// 
			// m_lblIsAcknowledgeable
			// 
			this.m_lblIsAcknowledgeable.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.m_lblIsAcknowledgeable.Location = new System.Drawing.Point(120, 10);
			this.m_lblIsAcknowledgeable.Margin = new System.Windows.Forms.Padding(2);
			this.m_lblIsAcknowledgeable.Name = "";
			this.m_lblIsAcknowledgeable.Size = new System.Drawing.Size(92, 13);
			this.m_lblIsAcknowledgeable.TabIndex = 22;
			this.m_lblIsAcknowledgeable.Text = "";
			// 
			// m_lblAcknowledgedBy
			// 
			this.m_lblAcknowledgedBy.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.m_lblAcknowledgedBy.Location = new System.Drawing.Point(120, 34);
			this.m_lblAcknowledgedBy.Margin = new System.Windows.Forms.Padding(2);
			this.m_lblAcknowledgedBy.Name = "";
			this.m_lblAcknowledgedBy.Size = new System.Drawing.Size(83, 13);
			this.m_lblAcknowledgedBy.TabIndex = 23;
			this.m_lblAcknowledgedBy.Text = "";
			// 
			// m_lblAcknowledgedTimestamp
			// 
			this.m_lblAcknowledgedTimestamp.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.m_lblAcknowledgedTimestamp.Location = new System.Drawing.Point(120, 58);
			this.m_lblAcknowledgedTimestamp.Margin = new System.Windows.Forms.Padding(2);
			this.m_lblAcknowledgedTimestamp.Name = "";
			this.m_lblAcknowledgedTimestamp.Size = new System.Drawing.Size(120, 13);
			this.m_lblAcknowledgedTimestamp.TabIndex = 24;
			this.m_lblAcknowledgedTimestamp.Text = "";
			// 
			// m_grpComments
			// 
			this.m_tblMain.SetColumnSpan(this.m_grpComments, 2);
			this.m_grpComments.Controls.Add(this.m_tblComment);
			this.m_grpComments.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_grpComments.Location = new System.Drawing.Point(6, 432);
			this.m_grpComments.Name = "";
			this.m_grpComments.Size = new System.Drawing.Size(494, 121);
			this.m_grpComments.TabIndex = 9;
			this.m_grpComments.Text = "";
			// 
			// m_tblComment
			// 
			this.m_tblComment.ColumnCount = 2;
			this.m_tblComment.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tblComment.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.m_tblComment.Controls.Add(this.m_btnDiscard, 0, 1);
			this.m_tblComment.Controls.Add(this.m_txtComment, 0, 0);
			this.m_tblComment.Controls.Add(this.m_btnSave, 1, 0);
			this.m_tblComment.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_tblComment.Location = new System.Drawing.Point(2, 21);
			this.m_tblComment.Name = "";
			this.m_tblComment.Padding = new System.Windows.Forms.Padding(15, 5, 15, 5);
			this.m_tblComment.RowCount = 3;
			this.m_tblComment.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
			this.m_tblComment.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
			this.m_tblComment.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.m_tblComment.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.m_tblComment.Size = new System.Drawing.Size(490, 98);
			this.m_tblComment.TabIndex = 0;
			// 
			// m_btnDiscard
			// 
			this.m_btnDiscard.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_btnDiscard.Location = new System.Drawing.Point(397, 37);
			this.m_btnDiscard.Name = "";
			this.m_btnDiscard.Size = new System.Drawing.Size(75, 23);
			this.m_btnDiscard.TabIndex = 6;
			this.m_btnDiscard.Text = "";
			this.m_btnDiscard.Click += new System.EventHandler(this.OnDiscardCommentClick);
			// 
			// m_txtComment
			// 
			this.m_txtComment.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_txtComment.Location = new System.Drawing.Point(18, 8);
			this.m_txtComment.Name = "";
			this.m_txtComment.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
			this.m_txtComment.Properties.Appearance.Options.UseBackColor = true;
			this.m_txtComment.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
			this.m_tblComment.SetRowSpan(this.m_txtComment, 3);
			this.m_txtComment.Size = new System.Drawing.Size(373, 82);
			this.m_txtComment.TabIndex = 4;
			this.m_txtComment.EditValueChanged += new System.EventHandler(this.OnTxtCommentEditValueChanged);
			// 
			// m_btnSave
			// 
			this.m_btnSave.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_btnSave.Location = new System.Drawing.Point(397, 8);
			this.m_btnSave.Name = "";
			this.m_btnSave.Size = new System.Drawing.Size(75, 23);
			this.m_btnSave.TabIndex = 5;
			this.m_btnSave.Text = "";
			this.m_btnSave.Click += new System.EventHandler(this.OnSaveCommentClick);
			// 
			// m_btnClose
			// 
			this.m_btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_btnClose.Dock = System.Windows.Forms.DockStyle.Fill;
			this.m_btnClose.Location = new System.Drawing.Point(425, 559);
			this.m_btnClose.Name = "";
			this.m_btnClose.Size = new System.Drawing.Size(75, 23);
			this.m_btnClose.TabIndex = 10;
			this.m_btnClose.Text = "";
			this.m_btnClose.Click += new System.EventHandler(this.OnCloseClick);
			// 
			// EventDetailDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(506, 617);
			this.Controls.Add(this.m_tblMain);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.MinimumSize = new System.Drawing.Size(514, 620);
			this.Name = "";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "";
			this.VisibleChanged += new System.EventHandler(this.OnEventDetailDialogVisibleChanged);
			this.Resize += new System.EventHandler(this.OnEventDetailDialogResize);
			this.m_tblMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_grpEventInformation)).EndInit();
			this.m_grpEventInformation.ResumeLayout(false);
			this.m_tlpEventInformation.ResumeLayout(false);
			this.m_tlpEventInformation.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_txtMessage.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_barManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_grpHierarchy)).EndInit();
			this.m_grpHierarchy.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_hplMachine.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_hplHardware.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_grpAcknowledgement)).EndInit();
			this.m_grpAcknowledgement.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_grpComments)).EndInit();
			this.m_grpComments.ResumeLayout(false);
			this.m_tblComment.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_txtComment.Properties)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel m_tblMain;
		private DevExpress.XtraBars.BarManager m_barManager;
		private ch.AlraBex.Lantaria.Client.Documents.EventList.Controls.EventListBar m_barEvents;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraEditors.GroupControl m_grpEventInformation;
		private DevExpress.XtraEditors.GroupControl m_grpHierarchy;
		private DevExpress.XtraEditors.GroupControl m_grpAcknowledgement;
		private DevExpress.XtraEditors.GroupControl m_grpComments;
		private DevExpress.XtraEditors.SimpleButton m_btnClose;
		private System.Windows.Forms.TableLayoutPanel m_tlpEventInformation;
		private DevExpress.XtraEditors.LabelControl m_lblNameLabel;
		private DevExpress.XtraEditors.LabelControl m_lblTimestampLabel;
		private DevExpress.XtraEditors.LabelControl m_lblEventTypeLabel;
		private DevExpress.XtraEditors.LabelControl m_lblSeverityLabel;
		private DevExpress.XtraEditors.LabelControl m_lblMessageLabel;
		private DevExpress.XtraEditors.LabelControl m_lblName;
		private DevExpress.XtraEditors.LabelControl m_lblTimestamp;
		private DevExpress.XtraEditors.LabelControl m_lblEventType;
		private DevExpress.XtraEditors.LabelControl m_lblSeverity;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private DevExpress.XtraEditors.LabelControl m_lblMachineLabel;
		private DevExpress.XtraEditors.LabelControl m_lblHardwareLabel;
		private DevExpress.XtraEditors.HyperLinkEdit m_hplMachine;
		private DevExpress.XtraEditors.HyperLinkEdit m_hplHardware;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private DevExpress.XtraEditors.LabelControl m_lblIsAcknowledgeableLabel;
		private DevExpress.XtraEditors.LabelControl m_lblAcknowledgedByLabel;
		private DevExpress.XtraEditors.LabelControl m_lblAcknowledgedTimestampLabel;
		private DevExpress.XtraEditors.LabelControl m_lblIsAcknowledgeable;
		private DevExpress.XtraEditors.LabelControl m_lblAcknowledgedBy;
		private DevExpress.XtraEditors.LabelControl m_lblAcknowledgedTimestamp;
		private System.Windows.Forms.TableLayoutPanel m_tblComment;
		private DevExpress.XtraEditors.MemoEdit m_txtComment;
		private DevExpress.XtraEditors.SimpleButton m_btnSave;
		private DevExpress.XtraEditors.SimpleButton m_btnDiscard;
		private DevExpress.XtraEditors.MemoEdit m_txtMessage;
	}
}

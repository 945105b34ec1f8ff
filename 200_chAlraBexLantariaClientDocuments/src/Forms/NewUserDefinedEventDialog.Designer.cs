namespace ch.AlraBex.Lantaria.Client.Documents.EventList.Forms
{
    partial class NewUserDefinedEventDialog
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
            this.m_btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.m_btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.m_btnBrowse = new DevExpress.XtraEditors.SimpleButton();
            this.m_optUserSelectedPoint = new DevExpress.XtraEditors.CheckEdit();
            this.m_optSamePoint = new DevExpress.XtraEditors.CheckEdit();
            this.m_optNone = new DevExpress.XtraEditors.CheckEdit();
            this.m_comboBoxEditSeverity = new DevExpress.XtraEditors.ComboBoxEdit();
            this.m_labelControlSeverity = new DevExpress.XtraEditors.LabelControl();
            this.m_tblpnlNewUserGenerated = new System.Windows.Forms.TableLayoutPanel();
            this.m_pnlCreatedBy = new DevExpress.XtraEditors.PanelControl();
            this.m_lblDataDomain = new DevExpress.XtraEditors.LabelControl();
            this.m_cmbDataDomain = new DevExpress.XtraEditors.ComboBoxEdit();
            this.m_cmbCreatedBy = new DevExpress.XtraEditors.ComboBoxEdit();
            this.m_lblCreatedBy = new DevExpress.XtraEditors.LabelControl();
            this.m_lblMessage = new DevExpress.XtraEditors.LabelControl();
            this.m_grpDatetime = new DevExpress.XtraEditors.GroupControl();
            this.m_dtpUserDefineTime = new DevExpress.XtraEditors.TimeEdit();
            this.m_optTimeofSelectedEvent = new DevExpress.XtraEditors.CheckEdit();
            this.m_dtpUserDefineDate = new DevExpress.XtraEditors.DateEdit();
            this.m_optCurrentDatetime = new DevExpress.XtraEditors.CheckEdit();
            this.m_optUserDefineDatetime = new DevExpress.XtraEditors.CheckEdit();
            this.m_pnlEventType = new DevExpress.XtraEditors.PanelControl();
            this.m_grpAttachto = new DevExpress.XtraEditors.GroupControl();
            this.m_txtmessage = new DevExpress.XtraEditors.TextEdit();
            this.m_lblComment = new DevExpress.XtraEditors.LabelControl();
            this.m_rtbComment = new DevExpress.XtraRichEdit.RichEditControl();
            this.m_pnlButton = new DevExpress.XtraEditors.PanelControl();
            this.m_chkIsAcknowledgeable = new DevExpress.XtraEditors.CheckEdit();
            this.m_rtbEventDetail = new DevExpress.XtraRichEdit.RichEditControl();
            ((System.ComponentModel.ISupportInitialize)(this.m_optUserSelectedPoint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_optSamePoint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_optNone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_comboBoxEditSeverity.Properties)).BeginInit();
            this.m_tblpnlNewUserGenerated.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlCreatedBy)).BeginInit();
            this.m_pnlCreatedBy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_cmbDataDomain.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cmbCreatedBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_grpDatetime)).BeginInit();
            this.m_grpDatetime.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_dtpUserDefineTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_optTimeofSelectedEvent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_dtpUserDefineDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_dtpUserDefineDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_optCurrentDatetime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_optUserDefineDatetime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlEventType)).BeginInit();
            this.m_pnlEventType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_grpAttachto)).BeginInit();
            this.m_grpAttachto.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtmessage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlButton)).BeginInit();
            this.m_pnlButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_chkIsAcknowledgeable.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Location = new System.Drawing.Point(171, 4);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 20;
            this.m_btnCancel.Text = "Cancel";
            this.m_btnCancel.Click += new System.EventHandler(this.OnCancelClick);
            // 
            // m_btnOk
            // 
            this.m_btnOk.Location = new System.Drawing.Point(90, 4);
            this.m_btnOk.Name = "m_btnOk";
            this.m_btnOk.Size = new System.Drawing.Size(75, 23);
            this.m_btnOk.TabIndex = 19;
            this.m_btnOk.Text = "OK";
            this.m_btnOk.Click += new System.EventHandler(this.OnOkClick);
            // 
            // m_btnBrowse
            // 
            this.m_btnBrowse.Enabled = false;
            this.m_btnBrowse.Location = new System.Drawing.Point(127, 76);
            this.m_btnBrowse.Name = "m_btnBrowse";
            this.m_btnBrowse.Size = new System.Drawing.Size(75, 23);
            this.m_btnBrowse.TabIndex = 15;
            this.m_btnBrowse.Text = "Browse...";
            this.m_btnBrowse.Click += new System.EventHandler(this.OnBrowseClick);
            // 
            // m_optUserSelectedPoint
            // 
            this.m_optUserSelectedPoint.Location = new System.Drawing.Point(5, 76);
            this.m_optUserSelectedPoint.Name = "m_optUserSelectedPoint";
            this.m_optUserSelectedPoint.Properties.Caption = "Selected point";
            this.m_optUserSelectedPoint.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.m_optUserSelectedPoint.Properties.RadioGroupIndex = 2;
            this.m_optUserSelectedPoint.Size = new System.Drawing.Size(130, 19);
            this.m_optUserSelectedPoint.TabIndex = 14;
            this.m_optUserSelectedPoint.TabStop = false;
            this.m_optUserSelectedPoint.CheckedChanged += new System.EventHandler(this.OnAttachedToCheckedChanged);
            // 
            // m_optSamePoint
            // 
            this.m_optSamePoint.Location = new System.Drawing.Point(5, 51);
            this.m_optSamePoint.Name = "m_optSamePoint";
            this.m_optSamePoint.Properties.Caption = "Same point as selected event";
            this.m_optSamePoint.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.m_optSamePoint.Properties.RadioGroupIndex = 2;
            this.m_optSamePoint.Size = new System.Drawing.Size(181, 19);
            this.m_optSamePoint.TabIndex = 13;
            this.m_optSamePoint.TabStop = false;
            this.m_optSamePoint.CheckedChanged += new System.EventHandler(this.OnAttachedToCheckedChanged);
            // 
            // m_optNone
            // 
            this.m_optNone.EditValue = true;
            this.m_optNone.Location = new System.Drawing.Point(5, 26);
            this.m_optNone.Name = "m_optNone";
            this.m_optNone.Properties.Caption = "None";
            this.m_optNone.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.m_optNone.Properties.RadioGroupIndex = 2;
            this.m_optNone.Size = new System.Drawing.Size(75, 19);
            this.m_optNone.TabIndex = 12;
            this.m_optNone.CheckedChanged += new System.EventHandler(this.OnAttachedToCheckedChanged);
            // 
            // m_comboBoxEditSeverity
            // 
            this.m_comboBoxEditSeverity.EditValue = "";
            this.m_comboBoxEditSeverity.Location = new System.Drawing.Point(73, 0);
            this.m_comboBoxEditSeverity.Name = "m_comboBoxEditSeverity";
            this.m_comboBoxEditSeverity.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.m_comboBoxEditSeverity.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown)});
            this.m_comboBoxEditSeverity.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.m_comboBoxEditSeverity.Size = new System.Drawing.Size(161, 20);
            this.m_comboBoxEditSeverity.TabIndex = 9;
            this.m_comboBoxEditSeverity.SelectedIndexChanged += new System.EventHandler(this.OnSeveritySelectedIndexChanged);
            // 
            // m_labelControlSeverity
            // 
            this.m_labelControlSeverity.Location = new System.Drawing.Point(7, 3);
            this.m_labelControlSeverity.Name = "m_labelControlSeverity";
            this.m_labelControlSeverity.Size = new System.Drawing.Size(44, 13);
            this.m_labelControlSeverity.TabIndex = 6;
            this.m_labelControlSeverity.Text = "Severity:";
            // 
            // m_tblpnlNewUserGenerated
            // 
            this.m_tblpnlNewUserGenerated.ColumnCount = 4;
            this.m_tblpnlNewUserGenerated.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.m_tblpnlNewUserGenerated.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tblpnlNewUserGenerated.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 255F));
            this.m_tblpnlNewUserGenerated.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.m_tblpnlNewUserGenerated.Controls.Add(this.m_pnlCreatedBy, 1, 1);
            this.m_tblpnlNewUserGenerated.Controls.Add(this.m_lblMessage, 1, 5);
            this.m_tblpnlNewUserGenerated.Controls.Add(this.m_grpDatetime, 1, 3);
            this.m_tblpnlNewUserGenerated.Controls.Add(this.m_pnlEventType, 2, 2);
            this.m_tblpnlNewUserGenerated.Controls.Add(this.m_grpAttachto, 2, 3);
            this.m_tblpnlNewUserGenerated.Controls.Add(this.m_txtmessage, 1, 6);
            this.m_tblpnlNewUserGenerated.Controls.Add(this.m_lblComment, 1, 7);
            this.m_tblpnlNewUserGenerated.Controls.Add(this.m_rtbComment, 1, 8);
            this.m_tblpnlNewUserGenerated.Controls.Add(this.m_pnlButton, 2, 9);
            this.m_tblpnlNewUserGenerated.Controls.Add(this.m_chkIsAcknowledgeable, 1, 2);
            this.m_tblpnlNewUserGenerated.Controls.Add(this.m_rtbEventDetail, 1, 4);
            this.m_tblpnlNewUserGenerated.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tblpnlNewUserGenerated.Location = new System.Drawing.Point(0, 0);
            this.m_tblpnlNewUserGenerated.Name = "m_tblpnlNewUserGenerated";
            this.m_tblpnlNewUserGenerated.RowCount = 11;
            this.m_tblpnlNewUserGenerated.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 21.25F));
            this.m_tblpnlNewUserGenerated.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.m_tblpnlNewUserGenerated.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 78.75F));
            this.m_tblpnlNewUserGenerated.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 131F));
            this.m_tblpnlNewUserGenerated.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 269F));
            this.m_tblpnlNewUserGenerated.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.m_tblpnlNewUserGenerated.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.m_tblpnlNewUserGenerated.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.m_tblpnlNewUserGenerated.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 82F));
            this.m_tblpnlNewUserGenerated.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 39F));
            this.m_tblpnlNewUserGenerated.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.m_tblpnlNewUserGenerated.Size = new System.Drawing.Size(525, 658);
            this.m_tblpnlNewUserGenerated.TabIndex = 1;
            // 
            // m_pnlCreatedBy
            // 
            this.m_pnlCreatedBy.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_tblpnlNewUserGenerated.SetColumnSpan(this.m_pnlCreatedBy, 2);
            this.m_pnlCreatedBy.Controls.Add(this.m_lblDataDomain);
            this.m_pnlCreatedBy.Controls.Add(this.m_cmbDataDomain);
            this.m_pnlCreatedBy.Controls.Add(this.m_cmbCreatedBy);
            this.m_pnlCreatedBy.Controls.Add(this.m_lblCreatedBy);
            this.m_pnlCreatedBy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pnlCreatedBy.Location = new System.Drawing.Point(11, 11);
            this.m_pnlCreatedBy.Name = "m_pnlCreatedBy";
            this.m_pnlCreatedBy.Size = new System.Drawing.Size(503, 23);
            this.m_pnlCreatedBy.TabIndex = 0;
            // 
            // m_lblDataDomain
            // 
            this.m_lblDataDomain.Location = new System.Drawing.Point(260, 3);
            this.m_lblDataDomain.Name = "m_lblDataDomain";
            this.m_lblDataDomain.Size = new System.Drawing.Size(65, 13);
            this.m_lblDataDomain.TabIndex = 3;
            this.m_lblDataDomain.Text = "Data domain:";
            // 
            // m_cmbDataDomain
            // 
            this.m_cmbDataDomain.Location = new System.Drawing.Point(327, 0);
            this.m_cmbDataDomain.Name = "m_cmbDataDomain";
            this.m_cmbDataDomain.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.m_cmbDataDomain.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_cmbDataDomain.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.m_cmbDataDomain.Size = new System.Drawing.Size(161, 20);
            this.m_cmbDataDomain.TabIndex = 2;
            // 
            // m_cmbCreatedBy
            // 
            this.m_cmbCreatedBy.Location = new System.Drawing.Point(67, 3);
            this.m_cmbCreatedBy.Name = "m_cmbCreatedBy";
            this.m_cmbCreatedBy.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.m_cmbCreatedBy.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_cmbCreatedBy.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.m_cmbCreatedBy.Size = new System.Drawing.Size(181, 20);
            this.m_cmbCreatedBy.TabIndex = 1;
            this.m_cmbCreatedBy.EditValueChanged += new System.EventHandler(this.OnCreatedByEditValueChanged);
            // 
            // m_lblCreatedBy
            // 
            this.m_lblCreatedBy.Location = new System.Drawing.Point(3, 3);
            this.m_lblCreatedBy.Name = "m_lblCreatedBy";
            this.m_lblCreatedBy.Size = new System.Drawing.Size(58, 13);
            this.m_lblCreatedBy.TabIndex = 0;
            this.m_lblCreatedBy.Text = "Created by:";
            // 
            // m_lblMessage
            // 
            this.m_lblMessage.Location = new System.Drawing.Point(11, 469);
            this.m_lblMessage.Name = "m_lblMessage";
            this.m_lblMessage.Size = new System.Drawing.Size(46, 13);
            this.m_lblMessage.TabIndex = 0;
            this.m_lblMessage.Text = "Message:";
            // 
            // m_grpDatetime
            // 
            this.m_grpDatetime.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.m_grpDatetime.CaptionLocation = DevExpress.Utils.Locations.Top;
            this.m_grpDatetime.Controls.Add(this.m_dtpUserDefineTime);
            this.m_grpDatetime.Controls.Add(this.m_optTimeofSelectedEvent);
            this.m_grpDatetime.Controls.Add(this.m_dtpUserDefineDate);
            this.m_grpDatetime.Controls.Add(this.m_optCurrentDatetime);
            this.m_grpDatetime.Controls.Add(this.m_optUserDefineDatetime);
            this.m_grpDatetime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_grpDatetime.Location = new System.Drawing.Point(11, 69);
            this.m_grpDatetime.Name = "m_grpDatetime";
            this.m_grpDatetime.Size = new System.Drawing.Size(248, 125);
            this.m_grpDatetime.TabIndex = 3;
            this.m_grpDatetime.Text = "Date/Time";
            // 
            // m_dtpUserDefineTime
            // 
            this.m_dtpUserDefineTime.EditValue = new System.DateTime(2011, 11, 21, 0, 0, 0, 0);
            this.m_dtpUserDefineTime.Location = new System.Drawing.Point(125, 102);
            this.m_dtpUserDefineTime.Name = "m_dtpUserDefineTime";
            this.m_dtpUserDefineTime.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.m_dtpUserDefineTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.m_dtpUserDefineTime.Size = new System.Drawing.Size(75, 20);
            this.m_dtpUserDefineTime.TabIndex = 8;
            this.m_dtpUserDefineTime.EditValueChanged += new System.EventHandler(this.OnUserDefinedDateValueChanged);
            this.m_dtpUserDefineTime.Enter += new System.EventHandler(this.OnUserDefineDateEnter);
            // 
            // m_optTimeofSelectedEvent
            // 
            this.m_optTimeofSelectedEvent.Location = new System.Drawing.Point(1, 51);
            this.m_optTimeofSelectedEvent.Name = "m_optTimeofSelectedEvent";
            this.m_optTimeofSelectedEvent.Properties.Caption = "Time of selected event";
            this.m_optTimeofSelectedEvent.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.m_optTimeofSelectedEvent.Properties.RadioGroupIndex = 1;
            this.m_optTimeofSelectedEvent.Size = new System.Drawing.Size(148, 19);
            this.m_optTimeofSelectedEvent.TabIndex = 5;
            this.m_optTimeofSelectedEvent.TabStop = false;
            this.m_optTimeofSelectedEvent.CheckedChanged += new System.EventHandler(this.OnTimeofSelectedEventCheckedChanged);
            // 
            // m_dtpUserDefineDate
            // 
            this.m_dtpUserDefineDate.EditValue = new System.DateTime(2011, 11, 21, 17, 21, 21, 0);
            this.m_dtpUserDefineDate.Location = new System.Drawing.Point(3, 101);
            this.m_dtpUserDefineDate.Name = "m_dtpUserDefineDate";
            this.m_dtpUserDefineDate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.m_dtpUserDefineDate.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.m_dtpUserDefineDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_dtpUserDefineDate.Properties.ButtonsStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.m_dtpUserDefineDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.m_dtpUserDefineDate.Size = new System.Drawing.Size(116, 20);
            this.m_dtpUserDefineDate.TabIndex = 7;
            this.m_dtpUserDefineDate.EditValueChanged += new System.EventHandler(this.OnUserDefinedDateValueChanged);
            this.m_dtpUserDefineDate.Enter += new System.EventHandler(this.OnUserDefineDateEnter);
            // 
            // m_optCurrentDatetime
            // 
            this.m_optCurrentDatetime.EditValue = true;
            this.m_optCurrentDatetime.Location = new System.Drawing.Point(1, 26);
            this.m_optCurrentDatetime.Name = "m_optCurrentDatetime";
            this.m_optCurrentDatetime.Properties.Caption = "Current date/time";
            this.m_optCurrentDatetime.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.m_optCurrentDatetime.Properties.RadioGroupIndex = 1;
            this.m_optCurrentDatetime.Size = new System.Drawing.Size(148, 19);
            this.m_optCurrentDatetime.TabIndex = 4;
            this.m_optCurrentDatetime.CheckedChanged += new System.EventHandler(this.OnCurrentDatetimeCheckedChanged);
            // 
            // m_optUserDefineDatetime
            // 
            this.m_optUserDefineDatetime.Location = new System.Drawing.Point(1, 76);
            this.m_optUserDefineDatetime.Name = "m_optUserDefineDatetime";
            this.m_optUserDefineDatetime.Properties.Caption = "User defined date/time";
            this.m_optUserDefineDatetime.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.m_optUserDefineDatetime.Properties.RadioGroupIndex = 1;
            this.m_optUserDefineDatetime.Size = new System.Drawing.Size(181, 19);
            this.m_optUserDefineDatetime.TabIndex = 6;
            this.m_optUserDefineDatetime.TabStop = false;
            this.m_optUserDefineDatetime.CheckedChanged += new System.EventHandler(this.OnUserDefinedDateValueChanged);
            // 
            // m_pnlEventType
            // 
            this.m_pnlEventType.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_pnlEventType.Controls.Add(this.m_comboBoxEditSeverity);
            this.m_pnlEventType.Controls.Add(this.m_labelControlSeverity);
            this.m_pnlEventType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pnlEventType.Location = new System.Drawing.Point(265, 40);
            this.m_pnlEventType.Name = "m_pnlEventType";
            this.m_pnlEventType.Size = new System.Drawing.Size(249, 23);
            this.m_pnlEventType.TabIndex = 4;
            // 
            // m_grpAttachto
            // 
            this.m_grpAttachto.Controls.Add(this.m_btnBrowse);
            this.m_grpAttachto.Controls.Add(this.m_optUserSelectedPoint);
            this.m_grpAttachto.Controls.Add(this.m_optNone);
            this.m_grpAttachto.Controls.Add(this.m_optSamePoint);
            this.m_grpAttachto.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_grpAttachto.Location = new System.Drawing.Point(265, 69);
            this.m_grpAttachto.Name = "m_grpAttachto";
            this.m_grpAttachto.Size = new System.Drawing.Size(249, 125);
            this.m_grpAttachto.TabIndex = 5;
            this.m_grpAttachto.Text = "Attach to";
            // 
            // m_txtmessage
            // 
            this.m_tblpnlNewUserGenerated.SetColumnSpan(this.m_txtmessage, 2);
            this.m_txtmessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtmessage.Location = new System.Drawing.Point(11, 487);
            this.m_txtmessage.Name = "m_txtmessage";
            this.m_txtmessage.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.m_txtmessage.Size = new System.Drawing.Size(503, 20);
            this.m_txtmessage.TabIndex = 17;
            // 
            // m_lblComment
            // 
            this.m_lblComment.Location = new System.Drawing.Point(11, 512);
            this.m_lblComment.Name = "m_lblComment";
            this.m_lblComment.Size = new System.Drawing.Size(49, 13);
            this.m_lblComment.TabIndex = 2;
            this.m_lblComment.Text = "Comment:";
            // 
            // m_rtbComment
            // 
            this.m_rtbComment.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.m_rtbComment.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.m_tblpnlNewUserGenerated.SetColumnSpan(this.m_rtbComment, 2);
            this.m_rtbComment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_rtbComment.Location = new System.Drawing.Point(11, 531);
            this.m_rtbComment.Name = "m_rtbComment";
            this.m_rtbComment.Options.HorizontalRuler.ShowLeftIndent = false;
            this.m_rtbComment.Options.HorizontalRuler.ShowRightIndent = false;
            this.m_rtbComment.Options.HorizontalRuler.ShowTabs = false;
            this.m_rtbComment.Options.HorizontalRuler.Visibility = DevExpress.XtraRichEdit.RichEditRulerVisibility.Hidden;
            this.m_rtbComment.Size = new System.Drawing.Size(503, 76);
            this.m_rtbComment.TabIndex = 18;
            // 
            // m_pnlButton
            // 
            this.m_pnlButton.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_pnlButton.Controls.Add(this.m_btnCancel);
            this.m_pnlButton.Controls.Add(this.m_btnOk);
            this.m_pnlButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pnlButton.Location = new System.Drawing.Point(265, 613);
            this.m_pnlButton.Name = "m_pnlButton";
            this.m_pnlButton.Size = new System.Drawing.Size(249, 33);
            this.m_pnlButton.TabIndex = 0;
            // 
            // m_chkIsAcknowledgeable
            // 
            this.m_chkIsAcknowledgeable.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_chkIsAcknowledgeable.Location = new System.Drawing.Point(11, 40);
            this.m_chkIsAcknowledgeable.Name = "m_chkIsAcknowledgeable";
            this.m_chkIsAcknowledgeable.Properties.Caption = "Acknowledgeable";
            this.m_chkIsAcknowledgeable.Size = new System.Drawing.Size(148, 23);
            this.m_chkIsAcknowledgeable.TabIndex = 2;
            this.m_chkIsAcknowledgeable.CheckedChanged += new System.EventHandler(this.OnIsAcknowledgableCheckedChanged);
            // 
            // m_rtbEventDetail
            // 
            this.m_rtbEventDetail.ActiveViewType = DevExpress.XtraRichEdit.RichEditViewType.Simple;
            this.m_rtbEventDetail.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Office2003;
            this.m_tblpnlNewUserGenerated.SetColumnSpan(this.m_rtbEventDetail, 2);
            this.m_rtbEventDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_rtbEventDetail.Location = new System.Drawing.Point(11, 200);
            this.m_rtbEventDetail.Name = "m_rtbEventDetail";
            this.m_rtbEventDetail.ReadOnly = true;
            this.m_rtbEventDetail.Size = new System.Drawing.Size(503, 263);
            this.m_rtbEventDetail.TabIndex = 16;
            // 
            // NewUserDefinedEventDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(525, 658);
            this.Controls.Add(this.m_tblpnlNewUserGenerated);
            this.MinimumSize = new System.Drawing.Size(533, 692);
            this.Name = "NewUserDefinedEventDialog";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "New User Defined Event";
            ((System.ComponentModel.ISupportInitialize)(this.m_optUserSelectedPoint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_optSamePoint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_optNone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_comboBoxEditSeverity.Properties)).EndInit();
            this.m_tblpnlNewUserGenerated.ResumeLayout(false);
            this.m_tblpnlNewUserGenerated.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlCreatedBy)).EndInit();
            this.m_pnlCreatedBy.ResumeLayout(false);
            this.m_pnlCreatedBy.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_cmbDataDomain.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cmbCreatedBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_grpDatetime)).EndInit();
            this.m_grpDatetime.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_dtpUserDefineTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_optTimeofSelectedEvent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_dtpUserDefineDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_dtpUserDefineDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_optCurrentDatetime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_optUserDefineDatetime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlEventType)).EndInit();
            this.m_pnlEventType.ResumeLayout(false);
            this.m_pnlEventType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_grpAttachto)).EndInit();
            this.m_grpAttachto.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_txtmessage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_pnlButton)).EndInit();
            this.m_pnlButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_chkIsAcknowledgeable.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton m_btnBrowse;
        private DevExpress.XtraEditors.CheckEdit m_optUserSelectedPoint;
        private DevExpress.XtraEditors.CheckEdit m_optSamePoint;
        private DevExpress.XtraEditors.CheckEdit m_optNone;
        private DevExpress.XtraEditors.ComboBoxEdit m_comboBoxEditSeverity;
        private DevExpress.XtraEditors.LabelControl m_labelControlSeverity;
        private DevExpress.XtraEditors.SimpleButton m_btnCancel;
        private DevExpress.XtraEditors.SimpleButton m_btnOk;
        private System.Windows.Forms.TableLayoutPanel m_tblpnlNewUserGenerated;
        private DevExpress.XtraEditors.PanelControl m_pnlEventType;
        private DevExpress.XtraEditors.GroupControl m_grpAttachto;
        private DevExpress.XtraEditors.ComboBoxEdit m_cmbCreatedBy;
        private DevExpress.XtraEditors.LabelControl m_lblCreatedBy;
        private DevExpress.XtraEditors.CheckEdit m_chkIsAcknowledgeable;
        private DevExpress.XtraRichEdit.RichEditControl m_rtbEventDetail;
        private DevExpress.XtraEditors.LabelControl m_lblMessage;
        private DevExpress.XtraEditors.GroupControl m_grpDatetime;
        private DevExpress.XtraEditors.TimeEdit m_dtpUserDefineTime;
        private DevExpress.XtraEditors.CheckEdit m_optTimeofSelectedEvent;
        private DevExpress.XtraEditors.DateEdit m_dtpUserDefineDate;
        private DevExpress.XtraEditors.CheckEdit m_optCurrentDatetime;
        private DevExpress.XtraEditors.CheckEdit m_optUserDefineDatetime;
        private DevExpress.XtraEditors.TextEdit m_txtmessage;
        private DevExpress.XtraEditors.LabelControl m_lblComment;
        private DevExpress.XtraRichEdit.RichEditControl m_rtbComment;
        private DevExpress.XtraEditors.PanelControl m_pnlCreatedBy;
        private DevExpress.XtraEditors.PanelControl m_pnlButton;
        private DevExpress.XtraEditors.LabelControl m_lblDataDomain;
        private DevExpress.XtraEditors.ComboBoxEdit m_cmbDataDomain;
    }
}

/*
 * A modal dialog that edits the address, net mask and default gateway of a Modbus network
 * interface adapter. The constructor keeps the adapter, builds the controls and then copies the
 * adapter's current values into three text editors. Clicking OK parses all three texts and writes
 * them back to the same adapter only if every one parses. Cancel leaves the adapter untouched.
 * Each editor's Validated event re-checks the editors' error texts to decide whether OK can be
 * clicked.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Adapters;
using ch.AlraBex.Lantaria.Forms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Dialogs
{
    /// <summary>
    /// Adapter dialog box.
    /// </summary>
    public class DmsXmsiNetworkInterfaceDialog : LantariaDialogBox
    {
        /// <summary>
        /// The adapter is edited in place: the dialog has no copy of its own, and the caller sees
        /// the new values only after OK succeeds.
        /// </summary>
        private readonly IModbusNetworkInterfaceAdapter    m_networkInterface;

        /// <summary>
        /// Initializes a new instance of the <see cref="DmsXmsiNetworkInterfaceDialog"/> class.
        /// </summary>
        public DmsXmsiNetworkInterfaceDialog(IModbusNetworkInterfaceAdapter networkInterface)
        {
            m_networkInterface = networkInterface;

            // This must run before the values are filled in, because it creates the text editors
            // that the next call writes to.
            InitializeComponent();
            InitializeComponentValues();
        }

        /// <summary>
        /// Initializes the component values.
        /// </summary>
        private void InitializeComponentValues()
        {
            // A null value becomes empty text, and the OK handler turns empty text back into null,
            // so an unset value stays unset if the user leaves the field blank.
            m_textEditAddress.Text = m_networkInterface.Address != null ? m_networkInterface.Address.ToString() : string.Empty;
            m_textEditNetMask.Text = m_networkInterface.NetMask != null ? m_networkInterface.NetMask.ToString() : string.Empty;
            m_textEditDefaultGateway.Text = m_networkInterface.DefaultGateway != null ? m_networkInterface.DefaultGateway.ToString() : string.Empty;
        }

        /// <summary>
        /// Stores the entered values in the network interface and closes the dialog.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnSimpleButtonOkClick(object sender, EventArgs e)
        {
            // Empty text stores null, so clearing a field removes the value. Any non-empty text
            // goes through IPAddress.TryParse; all three are parsed before anything is written,
            // and if any of them cannot be parsed the dialog stays open and nothing is changed.
            IPAddress address = null, netMask = null, defaultGateway = null;
            if ((!string.IsNullOrEmpty(m_textEditAddress.Text) && !IPAddress.TryParse(m_textEditAddress.Text, out address)) ||
                (!string.IsNullOrEmpty(m_textEditNetMask.Text) && !IPAddress.TryParse(m_textEditNetMask.Text, out netMask)) ||
                (!string.IsNullOrEmpty(m_textEditDefaultGateway.Text) && !IPAddress.TryParse(m_textEditDefaultGateway.Text, out defaultGateway)))
            {
                return;
            }

            // The three values are written only after all three texts have passed the check above.
            m_networkInterface.Address = address;
            m_networkInterface.NetMask = netMask;
            m_networkInterface.DefaultGateway = defaultGateway;

            // The OK result tells the code that showed the dialog that the adapter now holds the
            // new values.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Closes the dialog if the user cancels the operation.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnSimpleButtonCancelClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Changes the Ok button enable to state to false if any error happens or enable it in the other cases.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void OnTextEditValidated(object sender, EventArgs e)
        {
           // OK is enabled only when none of the three editors reports error text, so one invalid
           // field disables it.
           m_simpleButtonOk.Enabled = string.IsNullOrEmpty(m_textEditAddress.ErrorText) && string.IsNullOrEmpty(m_textEditDefaultGateway.ErrorText) && string.IsNullOrEmpty(m_textEditNetMask.ErrorText);
        }

        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose, and only if it
            // exists, before the base form cleans up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(DmsXmsiNetworkInterfaceDialog));
            m_tableLayoutMain = new TableLayoutPanel();
            m_tableLayoutData = new TableLayoutPanel();
            m_labelControlPortValue = new DevExpress.XtraEditors.LabelControl();
            m_labelControlAdress = new DevExpress.XtraEditors.LabelControl();
            m_labelControlNetMask = new DevExpress.XtraEditors.LabelControl();
            m_labelControlPort = new DevExpress.XtraEditors.LabelControl();
            m_labelControlDefaultGateway = new DevExpress.XtraEditors.LabelControl();
            m_textEditAddress = new DevExpress.XtraEditors.TextEdit();
            m_textEditNetMask = new DevExpress.XtraEditors.TextEdit();
            m_textEditDefaultGateway = new DevExpress.XtraEditors.TextEdit();
            m_tableLayoutPanelButtons = new TableLayoutPanel();
            m_simpleButtonOk = new DevExpress.XtraEditors.SimpleButton();
            m_simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            m_tableLayoutMain.SuspendLayout();
            m_tableLayoutData.SuspendLayout();
            m_textEditAddress.Properties.BeginInit();
            m_textEditNetMask.Properties.BeginInit();
            m_textEditDefaultGateway.Properties.BeginInit();
            m_tableLayoutPanelButtons.SuspendLayout();
            SuspendLayout();
            /* 
             * tableLayoutMain 
             */
            m_tableLayoutMain.AutoSize = true;
            m_tableLayoutMain.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            m_tableLayoutMain.ColumnCount = 1;
            m_tableLayoutMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tableLayoutMain.Controls.Add(m_tableLayoutData, 0, 0);
            m_tableLayoutMain.Controls.Add(m_tableLayoutPanelButtons, 0, 2);
            m_tableLayoutMain.Dock = DockStyle.Fill;
            m_tableLayoutMain.Location = new System.Drawing.Point(0, 0);
            m_tableLayoutMain.Name = "m_tableLayoutMain";
            m_tableLayoutMain.Padding = new Padding(10);
            m_tableLayoutMain.RowCount = 3;
            m_tableLayoutMain.RowStyles.Add(new RowStyle());
            m_tableLayoutMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            m_tableLayoutMain.RowStyles.Add(new RowStyle());
            m_tableLayoutMain.Size = new System.Drawing.Size(234, 175);
            m_tableLayoutMain.TabIndex = 0;
            /* 
             * tableLayoutData
             */
            m_tableLayoutData.AutoSize = true;
            m_tableLayoutData.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            m_tableLayoutData.ColumnCount = 2;
            m_tableLayoutData.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutData.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tableLayoutData.Controls.Add(m_labelControlPortValue, 1, 3);
            m_tableLayoutData.Controls.Add(m_labelControlAdress, 0, 0);
            m_tableLayoutData.Controls.Add(m_labelControlNetMask, 0, 1);
            m_tableLayoutData.Controls.Add(m_labelControlPort, 0, 3);
            m_tableLayoutData.Controls.Add(m_labelControlDefaultGateway, 0, 2);
            m_tableLayoutData.Controls.Add(m_textEditAddress, 1, 0);
            m_tableLayoutData.Controls.Add(m_textEditNetMask, 1, 1);
            m_tableLayoutData.Controls.Add(m_textEditDefaultGateway, 1, 2);
            m_tableLayoutData.Dock = DockStyle.Fill;
            m_tableLayoutData.Location = new System.Drawing.Point(10, 10);
            m_tableLayoutData.Margin = new Padding(0);
            m_tableLayoutData.Name = "m_tableLayoutData";
            m_tableLayoutData.RowCount = 4;
            m_tableLayoutData.RowStyles.Add(new RowStyle());
            m_tableLayoutData.RowStyles.Add(new RowStyle());
            m_tableLayoutData.RowStyles.Add(new RowStyle());
            m_tableLayoutData.RowStyles.Add(new RowStyle());
            m_tableLayoutData.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            m_tableLayoutData.Size = new System.Drawing.Size(214, 97);
            m_tableLayoutData.TabIndex = 0;
            /* 
             * labelControlPortValue
             */
            m_labelControlPortValue.Anchor = AnchorStyles.Left;
            m_labelControlPortValue.Location = new System.Drawing.Point(94, 81);
            m_labelControlPortValue.Name = "m_labelControlPortValue";
            m_labelControlPortValue.Size = new System.Drawing.Size(18, 13);
            m_labelControlPortValue.TabIndex = 10;
            m_labelControlPortValue.Text = "502";
            /* 
             * labelControlAdress
             */
            m_labelControlAdress.Anchor = AnchorStyles.Left;
            m_labelControlAdress.Location = new System.Drawing.Point(3, 6);
            m_labelControlAdress.Name = "m_labelControlAdress";
            m_labelControlAdress.Size = new System.Drawing.Size(43, 13);
            m_labelControlAdress.TabIndex = 0;
            m_labelControlAdress.Text = "Address:";
            /* 
             * labelControlNetMask
             */
            m_labelControlNetMask.Anchor = AnchorStyles.Left;
            m_labelControlNetMask.Location = new System.Drawing.Point(3, 32);
            m_labelControlNetMask.Name = "m_labelControlNetMask";
            m_labelControlNetMask.Size = new System.Drawing.Size(48, 13);
            m_labelControlNetMask.TabIndex = 1;
            m_labelControlNetMask.Text = "NetMask:";
            /* 
             * labelControlPort
             */
            m_labelControlPort.Anchor = AnchorStyles.Left;
            m_labelControlPort.Location = new System.Drawing.Point(3, 81);
            m_labelControlPort.Name = "m_labelControlPort";
            m_labelControlPort.Size = new System.Drawing.Size(24, 13);
            m_labelControlPort.TabIndex = 2;
            m_labelControlPort.Text = "Port:";
            /* 
             * labelControlDefaultGateway
             */
            m_labelControlDefaultGateway.Anchor = AnchorStyles.Left;
            m_labelControlDefaultGateway.Location = new System.Drawing.Point(3, 58);
            m_labelControlDefaultGateway.Name = "m_labelControlDefaultGateway";
            m_labelControlDefaultGateway.Size = new System.Drawing.Size(85, 13);
            m_labelControlDefaultGateway.TabIndex = 6;
            m_labelControlDefaultGateway.Text = "Default Gateway:";
            /* 
             * textEditAddress
             */
            m_textEditAddress.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            m_textEditAddress.Location = new System.Drawing.Point(94, 3);
            m_textEditAddress.Name = "m_textEditAddress";
            m_textEditAddress.Properties.Mask.EditMask = resources.GetString("m_textEditAddress.Properties.Mask.EditMask");
            m_textEditAddress.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            m_textEditAddress.Properties.Mask.ShowPlaceHolders = false;
            m_textEditAddress.Properties.ValidateOnEnterKey = true;
            m_textEditAddress.Size = new System.Drawing.Size(117, 20);
            m_textEditAddress.TabIndex = 7;
            m_textEditAddress.Validated += OnTextEditValidated;
            /* 
             * textEditNetMask
             */
            m_textEditNetMask.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            m_textEditNetMask.Location = new System.Drawing.Point(94, 29);
            m_textEditNetMask.Name = "m_textEditNetMask";
            m_textEditNetMask.Properties.Mask.EditMask = resources.GetString("m_textEditNetMask.Properties.Mask.EditMask");
            m_textEditNetMask.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            m_textEditNetMask.Properties.ValidateOnEnterKey = true;
            m_textEditNetMask.Size = new System.Drawing.Size(117, 20);
            m_textEditNetMask.TabIndex = 8;
            m_textEditNetMask.Validated += OnTextEditValidated;
            /* 
             * textEditDefaultGateway
             */
            m_textEditDefaultGateway.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            m_textEditDefaultGateway.Location = new System.Drawing.Point(94, 55);
            m_textEditDefaultGateway.Name = "m_textEditDefaultGateway";
            m_textEditDefaultGateway.Properties.Mask.EditMask = resources.GetString("m_textEditDefaultGateway.Properties.Mask.EditMask");
            m_textEditDefaultGateway.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            m_textEditDefaultGateway.Properties.ValidateOnEnterKey = true;
            m_textEditDefaultGateway.Size = new System.Drawing.Size(117, 20);
            m_textEditDefaultGateway.TabIndex = 9;
            m_textEditDefaultGateway.Validated += OnTextEditValidated;
            /* 
             * tableLayoutPanelButtons
             */
            m_tableLayoutPanelButtons.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_tableLayoutPanelButtons.AutoSize = true;
            m_tableLayoutPanelButtons.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            m_tableLayoutPanelButtons.ColumnCount = 3;
            m_tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutPanelButtons.Controls.Add(m_simpleButtonOk, 1, 0);
            m_tableLayoutPanelButtons.Controls.Add(m_simpleButtonCancel, 2, 0);
            m_tableLayoutPanelButtons.Location = new System.Drawing.Point(10, 127);
            m_tableLayoutPanelButtons.Margin = new Padding(0);
            m_tableLayoutPanelButtons.Name = "m_tableLayoutPanelButtons";
            m_tableLayoutPanelButtons.RowCount = 1;
            m_tableLayoutPanelButtons.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelButtons.Size = new System.Drawing.Size(214, 29);
            m_tableLayoutPanelButtons.TabIndex = 1;
            /* 
             * simpleButtonOk
             */
            m_simpleButtonOk.Location = new System.Drawing.Point(55, 3);
            m_simpleButtonOk.Name = "m_simpleButtonOk";
            m_simpleButtonOk.Size = new System.Drawing.Size(75, 23);
            m_simpleButtonOk.TabIndex = 0;
            m_simpleButtonOk.Text = "OK";
            m_simpleButtonOk.Click += OnSimpleButtonOkClick;
            /* 
             * simpleButtonCancel
             */
            m_simpleButtonCancel.DialogResult = DialogResult.Cancel;
            m_simpleButtonCancel.Location = new System.Drawing.Point(136, 3);
            m_simpleButtonCancel.Name = "m_simpleButtonCancel";
            m_simpleButtonCancel.Size = new System.Drawing.Size(75, 23);
            m_simpleButtonCancel.TabIndex = 1;
            m_simpleButtonCancel.Text = "Cancel";
            m_simpleButtonCancel.Click += OnSimpleButtonCancelClick;
            /* 
             * DmsXmsiNetworkInterfaceDialog
             */
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            AutoValidate = AutoValidate.EnableAllowFocusChange;
            CancelButton = m_simpleButtonCancel;
            ClientSize = new System.Drawing.Size(234, 175);
            Controls.Add(m_tableLayoutMain);
            MinimumSize = new System.Drawing.Size(250, 213);
            Name = "DmsXmsiNetworkInterfaceDialog";
            Text = "Modbus TCP Port";
            m_tableLayoutMain.ResumeLayout(false);
            m_tableLayoutMain.PerformLayout();
            m_tableLayoutData.ResumeLayout(false);
            m_tableLayoutData.PerformLayout();
            m_textEditAddress.Properties.EndInit();
            m_textEditNetMask.Properties.EndInit();
            m_textEditDefaultGateway.Properties.EndInit();
            m_tableLayoutPanelButtons.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        #region Private members

        private System.ComponentModel.IContainer components;
        private TableLayoutPanel m_tableLayoutMain;
        private TableLayoutPanel m_tableLayoutData;
        private DevExpress.XtraEditors.LabelControl m_labelControlAdress;
        private TableLayoutPanel m_tableLayoutPanelButtons;
        private DevExpress.XtraEditors.SimpleButton m_simpleButtonOk;
        private DevExpress.XtraEditors.SimpleButton m_simpleButtonCancel;
        private DevExpress.XtraEditors.LabelControl m_labelControlNetMask;
        private DevExpress.XtraEditors.LabelControl m_labelControlPort;
        private DevExpress.XtraEditors.LabelControl m_labelControlDefaultGateway;
        private DevExpress.XtraEditors.TextEdit m_textEditAddress;
        private DevExpress.XtraEditors.TextEdit m_textEditNetMask;
        private DevExpress.XtraEditors.TextEdit m_textEditDefaultGateway;
        /// <summary>
        /// The port row shows fixed label text, so the port is displayed but cannot be edited.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl m_labelControlPortValue;

        #endregion
    }
}

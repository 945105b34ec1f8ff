/*
 * Shows a fixed-size dialog listing the machine's BIOS serial number, motherboard serial number
 * and a choice of MAC addresses, all read-only. The user can save these values to a text file. The
 * constructor fills the fields from SystemInfoHelper, preselects the first MAC address and
 * proposes it as the file name. Saving writes the selected MAC address, the BIOS serial and the
 * motherboard serial in that order, one per line.
 */
#region using directives

using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;


using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Licensing;

#endregion

namespace ch.AlraBex.Lantaria.Forms.Licensing
{
    public class SystemInformationDialog : LantariaForm
    {
        #region members

        private static readonly Logger _logger = LoggerProvider.GetLogger(global::StringTable.Get(22162));
        private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TableLayoutPanel _tableLayoutPanel;
		private LabelControl _labelControlHeaderMessage;
		private LabelControl _labelControlMacAddress;
		private LabelControl _labelControlBiosSN;
		private LabelControl _labelControlMotherboardSN;
		private TextEdit _textEditMotherboardSN;
		private TextEdit _textEditBiosSN;
		private SimpleButton _simpleButtonClose;
		private SimpleButton _simpleButtonSave;
		private ComboBoxEdit _comboBoxEditMacAddress;
		private SaveFileDialog _saveFileDialog;

        #endregion

        #region constructors

        public SystemInformationDialog()
        {
            InitializeComponent();

            // Hardware queries can throw; catching here lets the dialog still open, showing
            // whatever fields were filled before the failure.
            try
            {
                _textEditBiosSN.Text = SystemInfoHelper.BiosSerialNumber;
                _textEditMotherboardSN.Text = SystemInfoHelper.MotherBoardSerialNumber;
                _comboBoxEditMacAddress.Properties.Items.AddRange(SystemInfoHelper.MacAddresses.Cast<object>().ToArray());
                _saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);

                // With no MAC addresses, nothing is selected and the save dialog gets no proposed
                // file name.
                if (_comboBoxEditMacAddress.Properties.Items.Count > 0)
                {
                    _comboBoxEditMacAddress.SelectedIndex = 0;
                    // Colons are not allowed in Windows file names, so 00:1A:2B:3C:4D:5E becomes
                    // 00-1A-2B-3C-4D-5E.
                    _saveFileDialog.FileName = _comboBoxEditMacAddress.SelectedItem.ToString().Replace(':', '-');
                }
            }
            catch (Exception exception)
            {
                _logger.Error(exception, global::StringTable.Get(25534));
            }
        }

        #endregion

        #region Form events handling

        protected override void OnFormLoaded()
        {
            // Initial focus goes to Save before the base load handling runs.
            _simpleButtonSave.Focus();

            base.OnFormLoaded();
        }

		private void OnSaveClick(object sender, EventArgs e)
		{
            if (_saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The StreamWriter overwrites an existing file. The last value is written without
                // a trailing newline, so the file holds exactly three lines. A null selection
                // writes an empty first line.
                using (var streamWriter = new StreamWriter(_saveFileDialog.FileName))
                {
                    streamWriter.WriteLine(_comboBoxEditMacAddress.SelectedItem);
                    streamWriter.WriteLine(_textEditBiosSN.Text);
                    streamWriter.Write(_textEditMotherboardSN.Text);
                }
            }
		}

		private void OnCloseClick(object sender, EventArgs e)
		{
			Close();
		}


        #endregion

        #region WinForm Designer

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
			this._tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this._labelControlHeaderMessage = new DevExpress.XtraEditors.LabelControl();
			this._labelControlMacAddress = new DevExpress.XtraEditors.LabelControl();
			this._labelControlBiosSN = new DevExpress.XtraEditors.LabelControl();
			this._labelControlMotherboardSN = new DevExpress.XtraEditors.LabelControl();
			this._textEditMotherboardSN = new DevExpress.XtraEditors.TextEdit();
			this._textEditBiosSN = new DevExpress.XtraEditors.TextEdit();
			this._comboBoxEditMacAddress = new DevExpress.XtraEditors.ComboBoxEdit();
			this._simpleButtonSave = new DevExpress.XtraEditors.SimpleButton();
			this._simpleButtonClose = new DevExpress.XtraEditors.SimpleButton();
			this._saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this._tableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._textEditMotherboardSN.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._textEditBiosSN.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._comboBoxEditMacAddress.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// _tableLayoutPanel
			// 
			this._tableLayoutPanel.ColumnCount = 2;
			this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
			this._tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
			this._tableLayoutPanel.Controls.Add(this._labelControlHeaderMessage, 0, 0);
			this._tableLayoutPanel.Controls.Add(this._labelControlMacAddress, 0, 1);
			this._tableLayoutPanel.Controls.Add(this._labelControlBiosSN, 0, 2);
			this._tableLayoutPanel.Controls.Add(this._labelControlMotherboardSN, 0, 3);
			this._tableLayoutPanel.Controls.Add(this._textEditMotherboardSN, 1, 3);
			this._tableLayoutPanel.Controls.Add(this._textEditBiosSN, 1, 2);
			this._tableLayoutPanel.Controls.Add(this._comboBoxEditMacAddress, 1, 1);
			this._tableLayoutPanel.Controls.Add(this._simpleButtonSave, 1, 5);
			this._tableLayoutPanel.Controls.Add(this._simpleButtonClose, 0, 5);
			this._tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._tableLayoutPanel.Location = new System.Drawing.Point(10, 10);
			this._tableLayoutPanel.Name = global::StringTable.Get(25461);
			this._tableLayoutPanel.RowCount = 6;
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this._tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanel.Size = new System.Drawing.Size(444, 150);
			this._tableLayoutPanel.TabIndex = 0;
			// 
			// _labelControlHeaderMessage
			// 
			this._labelControlHeaderMessage.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this._tableLayoutPanel.SetColumnSpan(this._labelControlHeaderMessage, 2);
			this._labelControlHeaderMessage.Location = new System.Drawing.Point(3, 8);
			this._labelControlHeaderMessage.Name = global::StringTable.Get(25435);
			this._labelControlHeaderMessage.Size = new System.Drawing.Size(440, 13);
			this._labelControlHeaderMessage.TabIndex = 0;
			this._labelControlHeaderMessage.Text = global::StringTable.Get(25396);
			// 
			// _labelControlMacAddress
			// 
			this._labelControlMacAddress.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this._labelControlMacAddress.Location = new System.Drawing.Point(3, 36);
			this._labelControlMacAddress.Name = global::StringTable.Get(26216);
			this._labelControlMacAddress.Size = new System.Drawing.Size(65, 13);
			this._labelControlMacAddress.TabIndex = 1;
			this._labelControlMacAddress.Text = global::StringTable.Get(22831);
			// 
			// _labelControlBiosSN
			// 
			this._labelControlBiosSN.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this._labelControlBiosSN.Location = new System.Drawing.Point(3, 62);
			this._labelControlBiosSN.Name = global::StringTable.Get(22558);
			this._labelControlBiosSN.Size = new System.Drawing.Size(97, 13);
			this._labelControlBiosSN.TabIndex = 3;
			this._labelControlBiosSN.Text = global::StringTable.Get(23530);
			// 
			// _labelControlMotherboardSN
			// 
			this._labelControlMotherboardSN.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this._labelControlMotherboardSN.Location = new System.Drawing.Point(3, 88);
			this._labelControlMotherboardSN.Name = global::StringTable.Get(23502);
			this._labelControlMotherboardSN.Size = new System.Drawing.Size(135, 13);
			this._labelControlMotherboardSN.TabIndex = 5;
			this._labelControlMotherboardSN.Text = global::StringTable.Get(23449);
			// 
			// _textEditMotherboardSN
			// 
			this._textEditMotherboardSN.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this._textEditMotherboardSN.Location = new System.Drawing.Point(180, 85);
			this._textEditMotherboardSN.Name = global::StringTable.Get(23423);
			this._textEditMotherboardSN.Properties.ReadOnly = true;
			this._textEditMotherboardSN.Size = new System.Drawing.Size(261, 20);
			this._textEditMotherboardSN.TabIndex = 6;
			// 
			// _textEditBiosSN
			// 
			this._textEditBiosSN.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this._textEditBiosSN.Location = new System.Drawing.Point(180, 59);
			this._textEditBiosSN.Name = global::StringTable.Get(24077);
			this._textEditBiosSN.Properties.ReadOnly = true;
			this._textEditBiosSN.Size = new System.Drawing.Size(261, 20);
			this._textEditBiosSN.TabIndex = 4;
			// 
			// _comboBoxEditMacAddress
			// 
			this._comboBoxEditMacAddress.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this._comboBoxEditMacAddress.Location = new System.Drawing.Point(180, 33);
			this._comboBoxEditMacAddress.Name = global::StringTable.Get(20947);
			this._comboBoxEditMacAddress.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this._comboBoxEditMacAddress.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this._comboBoxEditMacAddress.Size = new System.Drawing.Size(261, 20);
			this._comboBoxEditMacAddress.TabIndex = 2;
			// 
			// _simpleButtonSave
			// 
			this._simpleButtonSave.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this._simpleButtonSave.Location = new System.Drawing.Point(180, 124);
			this._simpleButtonSave.Name = global::StringTable.Get(22473);
			this._simpleButtonSave.Size = new System.Drawing.Size(135, 23);
			this._simpleButtonSave.TabIndex = 8;
			this._simpleButtonSave.Text = global::StringTable.Get(22459);
			this._simpleButtonSave.Click += new System.EventHandler(this.OnSaveClick);
			// 
			// _simpleButtonClose
			// 
			this._simpleButtonClose.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this._simpleButtonClose.Location = new System.Drawing.Point(99, 124);
			this._simpleButtonClose.Name = global::StringTable.Get(22389);
			this._simpleButtonClose.Size = new System.Drawing.Size(75, 23);
			this._simpleButtonClose.TabIndex = 7;
			this._simpleButtonClose.Text = global::StringTable.Get(22374);
			this._simpleButtonClose.Click += new System.EventHandler(this.OnCloseClick);
			// 
			// _saveFileDialog
			// 
			this._saveFileDialog.DefaultExt = global::StringTable.Get(22380);
			this._saveFileDialog.Filter = global::StringTable.Get(22340);
			// 
			// SystemInformationDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(464, 170);
			this.Controls.Add(this._tableLayoutPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = global::StringTable.Get(22208);
			this.Padding = new System.Windows.Forms.Padding(10);
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this._tableLayoutPanel.ResumeLayout(false);
			this._tableLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._textEditMotherboardSN.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._textEditBiosSN.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._comboBoxEditMacAddress.Properties)).EndInit();
			this.ResumeLayout(false);
		}
        #endregion
    }
}

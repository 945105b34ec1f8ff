/*
 * Hosts a UnitPreferencesSettingsPane in a fixed dialog, loading its values when the form loads
 * and applying or rolling them back through OK and Cancel. The constructor builds the pane after
 * InitializeComponent, sets a minimum form size that fits it and docks it into the content panel.
 */
namespace ch.AlraBex.Lantaria.Forms.Options
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using ch.AlraBex.Lantaria.Controls.SettingsPanes;

    public sealed class UnitPreferencesDialog : LantariaDialogBox
    {
        readonly UnitPreferencesSettingsPane m_pane;

        private System.ComponentModel.IContainer components;
        private TableLayoutPanel m_tlpMain;
        private DevExpress.XtraEditors.SimpleButton m_btnCancel;
        private DevExpress.XtraEditors.SimpleButton m_btnOk;
        private DevExpress.XtraEditors.PanelControl m_panelControlContent;
        private DevExpress.XtraEditors.LabelControl _labelControlRestartApplicationNeeded;

        #region constructors

        public UnitPreferencesDialog()
        {
            InitializeComponent();

            m_pane = new UnitPreferencesSettingsPane();

            // Minimum size is the pane plus the 10-pixel form padding on each side plus two
            // borders and the caption; with a border of 8, a 500-wide pane gives 500 + 20 + 16 =
            // 536.
            Size border = SystemInformation.FrameBorderSize + SystemInformation.Border3DSize + new Size(2, 2);

            MinimumSize = new Size(m_pane.Size.Width + Padding.Horizontal + 2 * border.Width,
                m_pane.Size.Height + Padding.Vertical + 2 * border.Height + SystemInformation.CaptionHeight);

            m_pane.Dock = DockStyle.Fill;
            m_pane.Padding = new Padding(0,0,0,0);
            m_panelControlContent.Controls.Add(m_pane);
        }

        public UnitPreferencesDialog(bool enableColumnVisible) : this()
        {
            // Chains to the parameterless constructor first, so m_pane exists when the flag is
            // set.
            m_pane.EnableColumnVisible = enableColumnVisible;
        }

        #endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            m_pane.LoadInitialValue();
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            try
            {
                // Closes only when CheckChanges returns true and ProcessChanges succeeds; a
                // LantariaInvalidValueException becomes a warning and keeps the dialog open, while
                // other exceptions propagate.
                if (m_pane.CheckChanges())
                {
                    m_pane.ProcessChanges();
                    Close();
                }
            }
            catch (Exceptions.LantariaInvalidValueException exc)
            {
                LantariaMessageBox.ShowWarning(this, exc.Message);
            }
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            // The button's DialogResult.Cancel closes the form, and as CancelButton it also runs
            // on Escape, so this only rolls the pane back.
            m_pane.CancelOption();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region designer

        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(UnitPreferencesDialog));
            m_tlpMain = new TableLayoutPanel();
            m_btnOk = new DevExpress.XtraEditors.SimpleButton();
            m_btnCancel = new DevExpress.XtraEditors.SimpleButton();
            m_panelControlContent = new DevExpress.XtraEditors.PanelControl();
            _labelControlRestartApplicationNeeded = new DevExpress.XtraEditors.LabelControl();
            m_tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)m_panelControlContent).BeginInit();
            SuspendLayout();

            // m_tlpMain
            m_tlpMain.ColumnCount = 3;
            m_tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tlpMain.ColumnStyles.Add(new ColumnStyle());
            m_tlpMain.ColumnStyles.Add(new ColumnStyle());
            m_tlpMain.Controls.Add(_labelControlRestartApplicationNeeded, 0, 1);
            m_tlpMain.Controls.Add(m_btnOk, 1, 1);
            m_tlpMain.Controls.Add(m_btnCancel, 2, 1);
            m_tlpMain.Controls.Add(m_panelControlContent, 0, 0);
            m_tlpMain.Dock = DockStyle.Fill;
            m_tlpMain.Location = new Point(10, 10);
            m_tlpMain.Name = "m_tlpMain";
            m_tlpMain.RowCount = 2;
            m_tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            m_tlpMain.RowStyles.Add(new RowStyle());
            m_tlpMain.Size = new Size(584, 392);
            m_tlpMain.TabIndex = 0;

            // m_btnOk
            m_btnOk.Anchor = AnchorStyles.Left;
            m_btnOk.Location = new Point(425, 366);
            m_btnOk.Name = "m_btnOk";
            m_btnOk.Size = new Size(75, 23);
            m_btnOk.TabIndex = 0;
            m_btnOk.Text = "OK";
            m_btnOk.Click += OnOkClick;

            // m_btnCancel
            m_btnCancel.Anchor = AnchorStyles.Left;
            m_btnCancel.DialogResult = DialogResult.Cancel;
            m_btnCancel.Location = new Point(506, 366);
            m_btnCancel.Name = "m_btnCancel";
            m_btnCancel.Size = new Size(75, 23);
            m_btnCancel.TabIndex = 1;
            m_btnCancel.Text = "Cancel";
            m_btnCancel.Click += OnCancelClick;

            // m_panelControlContent
            m_panelControlContent.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            m_tlpMain.SetColumnSpan(m_panelControlContent, 3);
            m_panelControlContent.Dock = DockStyle.Fill;
            m_panelControlContent.Location = new Point(0, 0);
            m_panelControlContent.Margin = new Padding(0);
            m_panelControlContent.Name = "m_panelControlContent";
            m_panelControlContent.Size = new Size(584, 363);
            m_panelControlContent.TabIndex = 3;

            // _labelControlRestartApplicationNeeded
            _labelControlRestartApplicationNeeded.Appearance.Image = (Image)resources.GetObject("_labelControlRestartApplicationNeeded.Appearance.Image");
            _labelControlRestartApplicationNeeded.Appearance.ImageAlign = ContentAlignment.MiddleLeft;
            _labelControlRestartApplicationNeeded.Appearance.Options.UseImage = true;
            _labelControlRestartApplicationNeeded.Appearance.Options.UseImageAlign = true;
            _labelControlRestartApplicationNeeded.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            _labelControlRestartApplicationNeeded.Dock = DockStyle.Fill;
            _labelControlRestartApplicationNeeded.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            _labelControlRestartApplicationNeeded.Location = new Point(3, 366);
            _labelControlRestartApplicationNeeded.Name = "_labelControlRestartApplicationNeeded";
            _labelControlRestartApplicationNeeded.Size = new Size(416, 23);
            _labelControlRestartApplicationNeeded.TabIndex = 6;
            _labelControlRestartApplicationNeeded.Text = "Restart the application to apply the changes.";

            // UnitPreferencesDialog
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = m_btnCancel;
            ClientSize = new Size(604, 412);
            Controls.Add(m_tlpMain);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "UnitPreferencesDialog";
            Padding = new Padding(10);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Unit Preferences";
            m_tlpMain.ResumeLayout(false);
            m_tlpMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)m_panelControlContent).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}

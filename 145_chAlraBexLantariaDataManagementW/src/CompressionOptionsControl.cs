/*
 * Edits a compression-options object through check boxes and a command-line text box, copying
 * values into the controls when the CompressionOptions property is set and back out when it is
 * read or refreshed. The native and custom-tool check boxes act as a pair: each change handler
 * sets the other box to the opposite value, so one and only one compression mode stays selected.
 * Changing either mode or the master compress box raises CompressionModeChanged, and any error a
 * subscriber reports is shown as a warning icon on the native check box. The master box also
 * enables or disables every dependent control.
 */
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.Winform;
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.DataManagement.Winform
{
    /// <summary>
    /// User control to edit the compression options.
    /// </summary>
    public class CompressionOptionsControl : XtraUserControl
    {
        /// <summary>
        /// Both source and target of the two populate methods; it is null until the setter runs, so
        /// the getter and RefreshCompressionOptions need the setter to have been called first.
        /// </summary>
        private CompressionOptions m_compressionOptions;
        private IContainer components;
        private TableLayoutPanel m_tableLayoutPanelMain;
        private FlowLayoutPanel m_flowLayoutPanelCustomCompressionTool;
        private CheckEdit m_checkEditCustomCompressionTool;
        private LabelControl m_labelControlCustomCompressionTool;
        private CheckEdit m_checkBoxRemoveOutputFiles;
        private TableLayoutPanel m_tableLayoutPanelCommandLine;
        private TextEdit m_textEditCommandLine;
        private LabelControl m_labelControlCommandLine;
        private CheckEdit m_checkEditNativeCompression;
        private CheckEdit m_checkBoxCompressOutputFiles;

        /// <summary>
        /// Occurs when the compression mode has changed.
        /// </summary>
        public event EventHandler<Controls.ErrorEventArgs> CompressionModeChanged;

        /// <summary>
        /// Gets the compression options.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CompressionOptions CompressionOptions
        {
            get
            {
                // The controls are copied into the stored options before returning, so the caller
                // sees the user's current edits rather than the values passed in.
                PopulateCompressionOptionsFromUserControl();
                return m_compressionOptions;
            }
            set
            {
                m_compressionOptions = value;
                // Setting the options also refreshes enable states and raises
                // CompressionModeChanged through the compress handler, so subscribers can validate
                // the loaded values.
                PopulateUserControlFromCompressionOptions();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompressionOptionsControl"/> class.
        /// </summary>
        public CompressionOptionsControl()
        {
            InitializeComponent();

            m_labelControlCommandLine.Text = Properties.Resource.OutputOptions_CommandLine;
            m_labelControlCustomCompressionTool.ToolTip = Properties.Resource.OutputOptions_CustomCompressionToolTooltip;
            // A small question-mark icon beside the custom-tool label hints that the label has a
            // tooltip.
            m_labelControlCustomCompressionTool.Appearance.Image = SystemIcons.Question.ToBitmap().Resize(14, 14);
            // Clicking or tabbing into the command line switches to custom-tool mode, because that
            // text only matters in that mode.
            m_textEditCommandLine.Enter += OnButtonEditSelectEnter;
            m_checkBoxCompressOutputFiles.CheckedChanged += OnCheckBoxCompressOutputFilesCheckedChanged;
            m_checkEditNativeCompression.CheckedChanged += OnCheckEditNativeCompressionCheckedChanged;
            m_checkEditCustomCompressionTool.CheckedChanged += OnCheckEditCustomCompressionToolCheckedChanged;
        }

        /// <summary>
        /// Refreshes the compression options.
        /// </summary>
        public void RefreshCompressionOptions()
        {
            // Copies the current control values into the options last set; the same object is not
            // returned here.
            PopulateCompressionOptionsFromUserControl();
        }

        /// <summary>
        /// The user select into the command line opitons, so switch select custom compression to true.
        /// </summary>
        private void OnButtonEditSelectEnter(object sender, EventArgs e)
        {
            m_checkEditCustomCompressionTool.Checked = true;
        }

        /// <summary>
        /// Switch the native compression to false when the custom compression
        /// got checked, otherwise the combination
        /// will be both or none, which are not valid inputs.
        /// </summary>
        private void OnCheckEditCustomCompressionToolCheckedChanged(object sender, EventArgs e)
        {
            // With native checked, this sets custom to false; the custom handler then sets native
            // to true, which it already is, so the back-and-forth ends after one round.
            m_checkEditNativeCompression.Checked = !m_checkEditCustomCompressionTool.Checked;
            NotifyCompressionModeChanged();
        }

        /// <summary>
        /// Switch the custom compression to false when the native compression
        /// got checked, otherwise the combination will be both or none, which
        /// are not valid inputs.
        /// </summary>
        private void OnCheckEditNativeCompressionCheckedChanged(object sender, EventArgs e)
        {
            m_checkEditCustomCompressionTool.Checked = !m_checkEditNativeCompression.Checked;
            NotifyCompressionModeChanged();
        }

        /// <summary>
        /// Enables or disables the compression controls based on the state of output file compression.
        /// </summary>
        private void OnCheckBoxCompressOutputFilesCheckedChanged(object sender, EventArgs e)
        {
            // Every dependent control follows the master box, so with compression off the mode,
            // command line and remove-files options cannot be edited.
            m_checkEditNativeCompression.Enabled = m_checkBoxCompressOutputFiles.Checked;
            m_checkEditCustomCompressionTool.Enabled = m_checkBoxCompressOutputFiles.Checked;
            m_textEditCommandLine.Enabled = m_checkBoxCompressOutputFiles.Checked;
            m_checkBoxRemoveOutputFiles.Enabled = m_checkBoxCompressOutputFiles.Checked;
            m_labelControlCommandLine.Enabled = m_checkBoxCompressOutputFiles.Checked;
            m_labelControlCustomCompressionTool.Enabled = m_checkBoxCompressOutputFiles.Checked;
            // Notify to recheck the errors
            NotifyCompressionModeChanged();
        }

        /// <summary>
        /// Notify subscribers about the <see cref="CompressionModeChanged"/> event.
        /// </summary>
        private void NotifyCompressionModeChanged()
        {
            // The delegate is copied to a local so the null check and the call use the same value.
            var handler = CompressionModeChanged;
            if (handler != null)
            {
                // A fresh args object is passed each time; subscribers report a problem by setting
                // its error state and text.
                var ea = new Controls.ErrorEventArgs();
                handler(this, ea);
                if (ea.HasError)
                {
                    // The warning goes on the native check box even when the custom mode is
                    // selected, so it is the one place mode errors appear.
                    m_checkEditNativeCompression.ErrorText = ea.ErrorText;
                    m_checkEditNativeCompression.ErrorIcon = DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider.GetErrorIconInternal(DevExpress.XtraEditors.DXErrorProvider.ErrorType.Warning);
                    m_checkEditNativeCompression.ErrorIconAlignment = ErrorIconAlignment.MiddleRight;
                }
                else
                {
                    // Clearing the text removes a warning left by an earlier failed check; if
                    // there are no subscribers the old text is left unchanged.
                    m_checkEditNativeCompression.ErrorText = string.Empty;
                }
            }
        }

        /// <summary>
        /// Initialize the user control from the <see cref="CompressionOptions"/>.
        /// </summary>
        private void PopulateUserControlFromCompressionOptions()
        {
            m_checkBoxCompressOutputFiles.Checked = m_compressionOptions.CompressOutputFiles;
            // Only the native box is set from the options; the custom box gets its value from the
            // native box's change handler.
            m_checkEditNativeCompression.Checked = m_compressionOptions.NativeCompression;
            m_textEditCommandLine.Text = m_compressionOptions.ThirdPartyCompressionCommandLine;
            m_checkBoxRemoveOutputFiles.Checked = m_compressionOptions.RemoveOutputFiles;
            // Called directly so enable states and the error check are refreshed even when the
            // compress value did not change and no CheckedChanged was raised.
            OnCheckBoxCompressOutputFilesCheckedChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Initialize the <see cref="CompressionOptions"/> from the user control.
        /// </summary>
        private void PopulateCompressionOptionsFromUserControl()
        {
            // The custom-tool state is not stored; it is implied by NativeCompression being false.
            m_compressionOptions.CompressOutputFiles = m_checkBoxCompressOutputFiles.Checked;
            m_compressionOptions.NativeCompression = m_checkEditNativeCompression.Checked;
            m_compressionOptions.ThirdPartyCompressionCommandLine = m_textEditCommandLine.Text;
            m_compressionOptions.RemoveOutputFiles = m_checkBoxRemoveOutputFiles.Checked;
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose call, not from a
            // finalizer.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompressionOptionsControl));
            this.m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_checkBoxCompressOutputFiles = new DevExpress.XtraEditors.CheckEdit();
            this.m_flowLayoutPanelCustomCompressionTool = new System.Windows.Forms.FlowLayoutPanel();
            this.m_checkEditCustomCompressionTool = new DevExpress.XtraEditors.CheckEdit();
            this.m_labelControlCustomCompressionTool = new DevExpress.XtraEditors.LabelControl();
            this.m_checkBoxRemoveOutputFiles = new DevExpress.XtraEditors.CheckEdit();
            this.m_tableLayoutPanelCommandLine = new System.Windows.Forms.TableLayoutPanel();
            this.m_textEditCommandLine = new DevExpress.XtraEditors.TextEdit();
            this.m_labelControlCommandLine = new DevExpress.XtraEditors.LabelControl();
            this.m_checkEditNativeCompression = new DevExpress.XtraEditors.CheckEdit();
            this.m_tableLayoutPanelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkBoxCompressOutputFiles.Properties)).BeginInit();
            this.m_flowLayoutPanelCustomCompressionTool.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditCustomCompressionTool.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkBoxRemoveOutputFiles.Properties)).BeginInit();
            this.m_tableLayoutPanelCommandLine.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_textEditCommandLine.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditNativeCompression.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tableLayoutPanelMain
            // 
            this.m_tableLayoutPanelMain.AutoSize = true;
            this.m_tableLayoutPanelMain.ColumnCount = 3;
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.Controls.Add(this.m_checkBoxCompressOutputFiles, 0, 0);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_flowLayoutPanelCustomCompressionTool, 1, 2);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_checkBoxRemoveOutputFiles, 1, 4);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_tableLayoutPanelCommandLine, 2, 3);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_checkEditNativeCompression, 1, 1);
            this.m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
            this.m_tableLayoutPanelMain.RowCount = 6;
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.Size = new System.Drawing.Size(921, 184);
            this.m_tableLayoutPanelMain.TabIndex = 8;
            // 
            // m_checkBoxCompressOutputFiles
            // 
            this.m_checkBoxCompressOutputFiles.AutoSizeInLayoutControl = true;
            this.m_tableLayoutPanelMain.SetColumnSpan(this.m_checkBoxCompressOutputFiles, 3);
            this.m_checkBoxCompressOutputFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_checkBoxCompressOutputFiles.Location = new System.Drawing.Point(3, 3);
            this.m_checkBoxCompressOutputFiles.Name = "m_checkBoxCompressOutputFiles";
            this.m_checkBoxCompressOutputFiles.Properties.Caption = global::ch.AlraBex.Lantaria.DataManagement.Winform.Properties.Resource.CopyOutputOptions_CompressOutputFiles;
            this.m_checkBoxCompressOutputFiles.Size = new System.Drawing.Size(915, 19);
            this.m_checkBoxCompressOutputFiles.TabIndex = 9;
            this.m_checkBoxCompressOutputFiles.CheckedChanged += new System.EventHandler(this.OnCheckBoxCompressOutputFilesCheckedChanged);
            // 
            // m_flowLayoutPanelCustomCompressionTool
            // 
            this.m_flowLayoutPanelCustomCompressionTool.AutoSize = true;
            this.m_tableLayoutPanelMain.SetColumnSpan(this.m_flowLayoutPanelCustomCompressionTool, 2);
            this.m_flowLayoutPanelCustomCompressionTool.Controls.Add(this.m_checkEditCustomCompressionTool);
            this.m_flowLayoutPanelCustomCompressionTool.Controls.Add(this.m_labelControlCustomCompressionTool);
            this.m_flowLayoutPanelCustomCompressionTool.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_flowLayoutPanelCustomCompressionTool.Location = new System.Drawing.Point(20, 50);
            this.m_flowLayoutPanelCustomCompressionTool.Margin = new System.Windows.Forms.Padding(0);
            this.m_flowLayoutPanelCustomCompressionTool.Name = "m_flowLayoutPanelCustomCompressionTool";
            this.m_flowLayoutPanelCustomCompressionTool.Size = new System.Drawing.Size(901, 25);
            this.m_flowLayoutPanelCustomCompressionTool.TabIndex = 2;
            // 
            // m_checkEditCustomCompressionTool
            // 
            this.m_checkEditCustomCompressionTool.Location = new System.Drawing.Point(3, 3);
            this.m_checkEditCustomCompressionTool.Name = "m_checkEditCustomCompressionTool";
            this.m_checkEditCustomCompressionTool.Properties.Caption = global::ch.AlraBex.Lantaria.DataManagement.Winform.Properties.Resource.OutputOptions_CustomCompressionTool;
            this.m_checkEditCustomCompressionTool.Properties.CheckStyle = unchecked((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.m_checkEditCustomCompressionTool.Properties.RadioGroupIndex = 0;
            this.m_checkEditCustomCompressionTool.Size = new System.Drawing.Size(154, 19);
            this.m_checkEditCustomCompressionTool.TabIndex = 7;
            this.m_checkEditCustomCompressionTool.TabStop = false;
            // 
            // m_labelControlCustomCompressionTool
            // 
            this.m_labelControlCustomCompressionTool.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("m_labelControlCustomCompressionTool.Appearance.Image")));
            this.m_labelControlCustomCompressionTool.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.m_labelControlCustomCompressionTool.Location = new System.Drawing.Point(163, 3);
            this.m_labelControlCustomCompressionTool.Name = "m_labelControlCustomCompressionTool";
            this.m_labelControlCustomCompressionTool.Size = new System.Drawing.Size(19, 19);
            this.m_labelControlCustomCompressionTool.TabIndex = 6;
            this.m_labelControlCustomCompressionTool.UseMnemonic = false;
            // 
            // m_checkBoxRemoveOutputFiles
            // 
            this.m_checkBoxRemoveOutputFiles.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_tableLayoutPanelMain.SetColumnSpan(this.m_checkBoxRemoveOutputFiles, 2);
            this.m_checkBoxRemoveOutputFiles.Location = new System.Drawing.Point(23, 104);
            this.m_checkBoxRemoveOutputFiles.Name = "m_checkBoxRemoveOutputFiles";
            this.m_checkBoxRemoveOutputFiles.Properties.Caption = global::ch.AlraBex.Lantaria.DataManagement.Winform.Properties.Resource.CopyOutputOptions_RemoveOutputFiles;
            this.m_checkBoxRemoveOutputFiles.Size = new System.Drawing.Size(545, 19);
            this.m_checkBoxRemoveOutputFiles.TabIndex = 7;
            // 
            // m_tableLayoutPanelCommandLine
            // 
            this.m_tableLayoutPanelCommandLine.Anchor = ((System.Windows.Forms.AnchorStyles.Top
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right);
            this.m_tableLayoutPanelCommandLine.ColumnCount = 2;
            this.m_tableLayoutPanelCommandLine.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelCommandLine.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelCommandLine.Controls.Add(this.m_textEditCommandLine, 1, 0);
            this.m_tableLayoutPanelCommandLine.Controls.Add(this.m_labelControlCommandLine, 0, 0);
            this.m_tableLayoutPanelCommandLine.Location = new System.Drawing.Point(40, 75);
            this.m_tableLayoutPanelCommandLine.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelCommandLine.Name = "m_tableLayoutPanelCommandLine";
            this.m_tableLayoutPanelCommandLine.RowCount = 1;
            this.m_tableLayoutPanelCommandLine.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelCommandLine.Size = new System.Drawing.Size(881, 26);
            this.m_tableLayoutPanelCommandLine.TabIndex = 6;
            // 
            // m_textEditCommandLine
            // 
            this.m_textEditCommandLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_textEditCommandLine.Location = new System.Drawing.Point(82, 3);
            this.m_textEditCommandLine.Name = "m_textEditCommandLine";
            this.m_textEditCommandLine.Size = new System.Drawing.Size(796, 20);
            this.m_textEditCommandLine.TabIndex = 8;
            // 
            // m_labelControlCommandLine
            // 
            this.m_labelControlCommandLine.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlCommandLine.Location = new System.Drawing.Point(3, 6);
            this.m_labelControlCommandLine.Name = "m_labelControlCommandLine";
            this.m_labelControlCommandLine.Size = new System.Drawing.Size(73, 13);
            this.m_labelControlCommandLine.TabIndex = 9;
            this.m_labelControlCommandLine.Text = "m_labelControl1";
            // 
            // m_checkEditNativeCompression
            // 
            this.m_checkEditNativeCompression.CausesValidation = false;
            this.m_tableLayoutPanelMain.SetColumnSpan(this.m_checkEditNativeCompression, 2);
            this.m_checkEditNativeCompression.Location = new System.Drawing.Point(23, 28);
            this.m_checkEditNativeCompression.Name = "m_checkEditNativeCompression";
            this.m_checkEditNativeCompression.Properties.Caption = global::ch.AlraBex.Lantaria.DataManagement.Winform.Properties.Resource.OutputOptions_NativeCompression;
            this.m_checkEditNativeCompression.Properties.CheckStyle = unchecked((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.m_checkEditNativeCompression.Properties.RadioGroupIndex = 0;
            this.m_checkEditNativeCompression.Size = new System.Drawing.Size(179, 19);
            this.m_checkEditNativeCompression.TabIndex = 8;
            this.m_checkEditNativeCompression.TabStop = false;
            // 
            // CompressionOptionsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tableLayoutPanelMain);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CompressionOptionsControl";
            this.Size = new System.Drawing.Size(921, 184);
            this.m_tableLayoutPanelMain.ResumeLayout(false);
            this.m_tableLayoutPanelMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkBoxCompressOutputFiles.Properties)).EndInit();
            this.m_flowLayoutPanelCustomCompressionTool.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditCustomCompressionTool.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkBoxRemoveOutputFiles.Properties)).EndInit();
            this.m_tableLayoutPanelCommandLine.ResumeLayout(false);
            this.m_tableLayoutPanelCommandLine.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_textEditCommandLine.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditNativeCompression.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

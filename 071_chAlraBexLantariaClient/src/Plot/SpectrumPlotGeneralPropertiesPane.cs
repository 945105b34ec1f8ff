/*
 * Shows a spectrum plot's general options. An upper row holds peak, compensation, amplitude and
 * phase check boxes, and a lower row holds a baseline label and an image combo. The boolean
 * properties map straight to the check boxes, and BaselineMode maps to the combo's selected item;
 * the combo's list is filled once in the constructor. Two support flags hide or show the
 * compensation box and the baseline row, and CheckErrors tests that amplitude or phase is chosen.
 * The plot constructor runs the parameterless one first, then pairs the pane with a controller
 * given the plot and this pane.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using ch.AlraBex.Lantaria.Client.Plot.Properties;

using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    public class SpectrumPlotGeneralPropertiesPane : PlotPropertiesPane
    {
        #region Fields
        /// <summary>
        /// Stays null when only the parameterless constructor ran, and Controller then returns
        /// null.
        /// </summary>
        private readonly SpectrumPlotGeneralPropertiesController _controller;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelUpper;
        private DevExpress.XtraEditors.CheckEdit _checkEditCompensation;
        private DevExpress.XtraEditors.CheckEdit _checkEditPeakHold;
        private DevExpress.XtraEditors.LabelControl _labelControlBaseline;
        private DevExpress.XtraEditors.ImageComboBoxEdit _imageComboBoxEditBaseline;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelMain;
        private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelLower;
        private DevExpress.XtraEditors.CheckEdit _checkEditAmplitude;
        private DevExpress.XtraEditors.CheckEdit _checkEditPhase;
        /// <summary>
        /// Each flag starts matching its controls as the designer set them. The setters below change
        /// visibility only when the value actually changes.
        /// The compensation check box starts hidden, so its flag starts false.
        /// </summary>
        private bool _supportsSlowRollCompensation = false;
        private bool _supportsBaseline = true;
        #endregion

        #region Constructor
        public SpectrumPlotGeneralPropertiesPane()
        {
            InitializeComponent();
            // Fills the combo after the controls exist, so BaselineMode has items to select by the
            // time the plot constructor creates the controller.
            InitializeBaselineCombo();
        }

        public SpectrumPlotGeneralPropertiesPane(SpectrumPlot spectrumPlot) : this()
        {
            _controller = new SpectrumPlotGeneralPropertiesController(spectrumPlot, this);
        }
        #endregion

        #region Properties

        public override IPlotPropertiesController Controller => _controller;
        public bool ShowAmplitude { get => _checkEditAmplitude.Checked; set => _checkEditAmplitude.Checked = value; }

        public bool ShowPhase { get => _checkEditPhase.Checked; set => _checkEditPhase.Checked = value; }

        public bool ShowCompensated { get => _checkEditCompensation.Checked; set => _checkEditCompensation.Checked = value; }

        public bool ShowPeakHold { get => _checkEditPeakHold.Checked; set => _checkEditPeakHold.Checked = value; }

        public BaselineMode BaselineMode
        {
            // Expects an item to be selected; the selected item's Value is unboxed as a
            // BaselineMode.
            get => (BaselineMode)((ImageComboBoxItem)_imageComboBoxEditBaseline.SelectedItem).Value;
            set
            {
                // GetItem finds the item by its value, so a mode that FillBaselineModeComboBox did
                // not add gives null and throws, and the previous selection stays.
                var item = _imageComboBoxEditBaseline.Properties.Items.GetItem(value);
                if (item == null)
                {
                    throw new InvalidOperationException($"Invalid BaselineMode {value}.");
                }
                _imageComboBoxEditBaseline.SelectedItem = item;
            }
        }

        /// <summary>
        /// Enabled only greys out the combo, while SupportsBaseLine hides the label and the combo
        /// together.
        /// </summary>
        public bool BaselineModeEnabled { get => _imageComboBoxEditBaseline.Enabled; set => _imageComboBoxEditBaseline.Enabled = value; }

        public bool SupportsBaseLine
        {
            get => _supportsBaseline;
            set
            {
                if (_supportsBaseline != value)
                {
                    _supportsBaseline = value;
                    // The label and the combo always switch together, so the baseline row is never
                    // half shown.
                    _labelControlBaseline.Visible = _supportsBaseline;
                    _imageComboBoxEditBaseline.Visible = _supportsBaseline;
                }
            }
        }

        public bool SupportsSlowRollCompensation
        {
            get => _supportsSlowRollCompensation;
            set
            {
                if (_supportsSlowRollCompensation != value)
                {
                    _supportsSlowRollCompensation = value;
                    // Only the compensation check box follows this flag, and ShowCompensated still
                    // reads and sets its Checked state while it is hidden.
                    _checkEditCompensation.Visible = _supportsSlowRollCompensation;
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns true when there is an error. For example, with amplitude and phase both
        /// unchecked it sets the message and returns true; with either one checked it clears the
        /// message and returns false. The message always appears on the amplitude box, even when
        /// phase is the one just cleared.
        /// </summary>
        internal bool CheckErrors()
        {
            if (ShowAmplitude || ShowPhase)
            {
                _checkEditAmplitude.ErrorText = string.Empty;
                return false;

            }
            else
            {
                _checkEditAmplitude.ErrorText = Resources.PlotProperties_Dimensions_NotSelected;
                return true;
            }
        }

        private void InitializeBaselineCombo()
        {
            // These items are the only modes that BaselineMode's setter accepts.
            PlotPanesUtilities.FillBaselineModeComboBox(_imageComboBoxEditBaseline);
        }

        protected override void Dispose(bool disposing)
        {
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
            _tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            _tableLayoutPanelLower = new System.Windows.Forms.TableLayoutPanel();
            _imageComboBoxEditBaseline = new DevExpress.XtraEditors.ImageComboBoxEdit();
            _labelControlBaseline = new DevExpress.XtraEditors.LabelControl();
            _tableLayoutPanelUpper = new System.Windows.Forms.TableLayoutPanel();
            _checkEditPeakHold = new DevExpress.XtraEditors.CheckEdit();
            _checkEditCompensation = new DevExpress.XtraEditors.CheckEdit();
            _checkEditAmplitude = new DevExpress.XtraEditors.CheckEdit();
            _checkEditPhase = new DevExpress.XtraEditors.CheckEdit();
            _tableLayoutPanelMain.SuspendLayout();
            _tableLayoutPanelLower.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)_imageComboBoxEditBaseline.Properties).BeginInit();
            _tableLayoutPanelUpper.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)_checkEditPeakHold.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_checkEditCompensation.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_checkEditAmplitude.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)_checkEditPhase.Properties).BeginInit();
            SuspendLayout();
            //
            // _tableLayoutPanelMain
            //
            _tableLayoutPanelMain.AutoSize = true;
            _tableLayoutPanelMain.ColumnCount = 1;
            _tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            _tableLayoutPanelMain.Controls.Add(_tableLayoutPanelLower, 0, 1);
            _tableLayoutPanelMain.Controls.Add(_tableLayoutPanelUpper, 0, 0);
            _tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            _tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            _tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
            _tableLayoutPanelMain.Name = "_tableLayoutPanelMain";
            _tableLayoutPanelMain.RowCount = 2;
            _tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            _tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            _tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            _tableLayoutPanelMain.Size = new System.Drawing.Size(469, 51);
            _tableLayoutPanelMain.TabIndex = 5;
            //
            // _tableLayoutPanelLower
            //
            _tableLayoutPanelLower.AutoSize = true;
            _tableLayoutPanelLower.ColumnCount = 3;
            _tableLayoutPanelLower.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            _tableLayoutPanelLower.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            _tableLayoutPanelLower.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            _tableLayoutPanelLower.Controls.Add(_imageComboBoxEditBaseline, 1, 0);
            _tableLayoutPanelLower.Controls.Add(_labelControlBaseline, 0, 0);
            _tableLayoutPanelLower.Dock = System.Windows.Forms.DockStyle.Fill;
            _tableLayoutPanelLower.Location = new System.Drawing.Point(0, 25);
            _tableLayoutPanelLower.Margin = new System.Windows.Forms.Padding(0);
            _tableLayoutPanelLower.Name = "_tableLayoutPanelLower";
            _tableLayoutPanelLower.RowCount = 1;
            _tableLayoutPanelLower.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            _tableLayoutPanelLower.Size = new System.Drawing.Size(469, 26);
            _tableLayoutPanelLower.TabIndex = 1;
            //
            // _imageComboBoxEditBaseline
            //
            _imageComboBoxEditBaseline.Dock = System.Windows.Forms.DockStyle.Fill;
            _imageComboBoxEditBaseline.Location = new System.Drawing.Point(52, 3);
            _imageComboBoxEditBaseline.Name = "_imageComboBoxEditBaseline";
            _imageComboBoxEditBaseline.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            _imageComboBoxEditBaseline.Size = new System.Drawing.Size(104, 20);
            _imageComboBoxEditBaseline.TabIndex = 1;
            //
            // _labelControlBaseline
            //
            _labelControlBaseline.Anchor = System.Windows.Forms.AnchorStyles.Left;
            _labelControlBaseline.Location = new System.Drawing.Point(3, 6);
            _labelControlBaseline.Name = "_labelControlBaseline";
            _labelControlBaseline.Size = new System.Drawing.Size(43, 13);
            _labelControlBaseline.TabIndex = 0;
            _labelControlBaseline.Text = "Baseline";
            //
            // _tableLayoutPanelUpper
            //
            _tableLayoutPanelUpper.AutoSize = true;
            _tableLayoutPanelUpper.ColumnCount = 4;
            _tableLayoutPanelUpper.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            _tableLayoutPanelUpper.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            _tableLayoutPanelUpper.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            _tableLayoutPanelUpper.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            _tableLayoutPanelUpper.Controls.Add(_checkEditPhase, 3, 0);
            _tableLayoutPanelUpper.Controls.Add(_checkEditAmplitude, 2, 0);
            _tableLayoutPanelUpper.Controls.Add(_checkEditPeakHold, 0, 0);
            _tableLayoutPanelUpper.Controls.Add(_checkEditCompensation, 1, 0);
            _tableLayoutPanelUpper.Dock = System.Windows.Forms.DockStyle.Fill;
            _tableLayoutPanelUpper.Location = new System.Drawing.Point(0, 0);
            _tableLayoutPanelUpper.Margin = new System.Windows.Forms.Padding(0);
            _tableLayoutPanelUpper.Name = "_tableLayoutPanelUpper";
            _tableLayoutPanelUpper.RowCount = 1;
            _tableLayoutPanelUpper.RowStyles.Add(new System.Windows.Forms.RowStyle());
            _tableLayoutPanelUpper.Size = new System.Drawing.Size(469, 25);
            _tableLayoutPanelUpper.TabIndex = 0;
            //
            // _checkEditPeakHold
            //
            _checkEditPeakHold.Location = new System.Drawing.Point(3, 3);
            _checkEditPeakHold.Name = "_checkEditPeakHold";
            _checkEditPeakHold.Properties.Caption = "Show Peak";
            _checkEditPeakHold.Size = new System.Drawing.Size(75, 19);
            _checkEditPeakHold.TabIndex = 0;
            _checkEditPeakHold.Visible = false;
            //
            // _checkEditCompensation
            //
            _checkEditCompensation.Location = new System.Drawing.Point(120, 3);
            _checkEditCompensation.Name = "_checkEditCompensation";
            _checkEditCompensation.Properties.Caption = "Show compensated";
            _checkEditCompensation.Size = new System.Drawing.Size(89, 19);
            _checkEditCompensation.TabIndex = 1;
            _checkEditCompensation.Visible = false;
            //
            // _checkEditAmplitude
            //
            _checkEditAmplitude.Location = new System.Drawing.Point(237, 3);
            _checkEditAmplitude.Name = "_checkEditAmplitude";
            _checkEditAmplitude.Properties.Caption = "Amplitude";
            _checkEditAmplitude.Size = new System.Drawing.Size(100, 19);
            _checkEditAmplitude.TabIndex = 8;
            //
            // _checkEditPhase
            //
            _checkEditPhase.Location = new System.Drawing.Point(354, 3);
            _checkEditPhase.Name = "_checkEditPhase";
            _checkEditPhase.Properties.AutoWidth = true;
            _checkEditPhase.Properties.Caption = "Phase";
            _checkEditPhase.Size = new System.Drawing.Size(51, 19);
            _checkEditPhase.TabIndex = 9;
            //
            // PlotPropertiesGeneralPane
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSize = true;
            Controls.Add(_tableLayoutPanelMain);
            Name = "PlotPropertiesGeneralPane";
            Size = new System.Drawing.Size(469, 51);
            _tableLayoutPanelMain.ResumeLayout(false);
            _tableLayoutPanelMain.PerformLayout();
            _tableLayoutPanelLower.ResumeLayout(false);
            _tableLayoutPanelLower.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)_imageComboBoxEditBaseline.Properties).EndInit();
            _tableLayoutPanelUpper.ResumeLayout(false);
            _tableLayoutPanelUpper.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)_checkEditPeakHold.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)_checkEditCompensation.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)_checkEditAmplitude.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)_checkEditPhase.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion
    }
}

/*
 * A WinForms pane built on DevExpress editors that exposes the polar plot display options as plain
 * properties read from and written to the editors themselves. These options are points, trends,
 * labels, alarm limits, slow roll compensation and baseline mode. The constructor builds the
 * layout first, then fills the baseline combo, then gives both help icons a 16 by 16 question-mark
 * image and sets the points tooltip. The plot constructor chains to the parameterless one before
 * creating the controller, so the controller always receives a pane whose editors exist. Two
 * support flags, true by default, hide the baseline and compensation editors without clearing
 * their values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Events;
using DevExpress.XtraEditors.Controls;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    /// <summary>
    /// Pane with the general properties of a polar plot.
    /// </summary>
    public class PolarPlotGeneralPropertiesPane
        : PlotPropertiesPane
    {
        #region Public properties

        /// <summary>
        /// Gets the controller associated with this pane.
        /// </summary>
        public override IPlotPropertiesController
            Controller
        {
            // m_controller is readonly and assigned only by the plot constructor, so a pane built
            // with the parameterless constructor returns null here.
            get
            {
                // Return the real type.
                return (m_controller);

            } // get

        } // Controller


        /// <summary>
        /// Gets/sets a value indicating whether the measured points are shown.
        /// </summary>
        public bool
            ShowPoints
        {
            // There is no backing field, so the value is whatever the check box holds, whether set
            // here or toggled by the user.
            get
            {
                return (m_checkEditShowPoints.Checked);

            } // get
            set
            {
                m_checkEditShowPoints.Checked = value;

            } // set

        } // ShowPoints


        /// <summary>
        /// Gets/sets a value indicating whether the trend lines are shown.
        /// </summary>
        public bool
            ShowTrends
        {
            get
            {
                return (m_checkEditShowTrends.Checked);

            } // get
            set
            {
                m_checkEditShowTrends.Checked = value;

            } // set

        } // ShowTrends


        /// <summary>
        /// Gets/sets a value indicating whether the data point labels are shown.
        /// </summary>
        public bool
            ShowLabels
        {
            get
            {
                return (m_checkEditShowLabels.Checked);

            } // get
            set
            {
                m_checkEditShowLabels.Checked = value;

            } // set

        } // ShowLabels


        /// <summary>
        /// Gets/sets a value indicating whether the alarm limits are shown.
        /// </summary>
        public bool
            ShowAlarmLimits
        {
            get
            {
                return (m_checkEditAlarmLimits.Checked);

            } // get
            set
            {
                m_checkEditAlarmLimits.Checked = value;

            } // set

        } // ShowAlarmLimits


        /// <summary>
        /// Gets/sets the mode to apply the baseline.
        /// </summary>
        public
            BaselineMode
            BaselineMode
        {
            get
            {
                // Needs a selected item: with none, SelectedItem is null and reading Value throws
                // a NullReferenceException. Otherwise the item's boxed Value is unboxed to
                // BaselineMode.
                return ((BaselineMode)((ImageComboBoxItem)m_imageComboBoxEditBaseline.SelectedItem).Value);

            } //get
            set
            {
                // GetItem matches on the item's Value, so only modes that FillBaselineModeComboBox
                // added can be found.
                var item = m_imageComboBoxEditBaseline.Properties.Items.GetItem(value);
                // An unknown mode throws instead of silently keeping the previous selection. This
                // also happens if the setter runs before the combo is filled.
                if (item == null)
                {
                    throw new InvalidOperationException("LNG_BaselineMode not found: ");

                } //if (item == null)

                // Selecting the item object, not an index, keeps the getter's cast to
                // ImageComboBoxItem valid.
                m_imageComboBoxEditBaseline.SelectedItem = item;

            } //set

        } // BaselineMode


        /// <summary>
        /// Gets/sets a value indicating whether the slow roll compensation is applied..
        /// </summary>
        public bool
            ApplySlowRollCompensation
        {
            get
            {
                return (m_checkEditCompensation.Checked);

            } // get
            set
            {
                m_checkEditCompensation.Checked = value;

            } // set

        } // ApplySlowRollCompensation


        /// <summary>
        /// Gets/sets a value indicating whether the baseline properties
        /// are supported by the host or not.
        /// </summary>
        public bool SupportsBaseLine
        {
            get
            {
                return m_supportsBaseline;
            }
            set
            {
                // Visibility is touched only on a real change, so assigning the default true at
                // startup does nothing. Hiding keeps the combo's selection, and BaselineMode still
                // reads it.
                if (m_supportsBaseline != value)
                {
                    m_supportsBaseline = value;
                    // The label and combo are toggled together so the lower row never shows one
                    // without the other.
                    m_labelControlBaseline.Visible = m_supportsBaseline;
                    m_imageComboBoxEditBaseline.Visible = m_supportsBaseline;
                }
            }
        }//SupportsBaseLine


        /// <summary>
        /// Gets/sets a value indicating whether the compensation properties
        /// are supported by the host or not.
        /// </summary>
        public bool SupportsSlowRollCompensation
        {
            get
            {
                return m_supportsSlowRollCompensation;
            }
            set
            {
                // As with the baseline flag, the change test makes repeated assignments harmless.
                if (m_supportsSlowRollCompensation != value)
                {
                    m_supportsSlowRollCompensation = value;
                    // Only the check box is hidden. ApplySlowRollCompensation keeps returning its
                    // last checked state.
                    m_checkEditCompensation.Visible = m_supportsSlowRollCompensation;
                }
            }
        }//SupportsSlowRollCompensation

        #endregion Public properties

        #region Construction and destruction

        /// <summary>
        /// Creates a pane to edit the general properties of a polar plot.
        /// </summary>
        public
            PolarPlotGeneralPropertiesPane()
        {
            // Must run first: every later step and every property dereferences the controls
            // created here.
            InitializeComponent();

            // Filling the combo before any caller can set BaselineMode is required, because the
            // setter throws when the combo has no matching item.
            InitializeBaselineCombo();

            // The system question icon is converted to a bitmap and scaled to 16 by 16 so it fits
            // inside the 20 by 20 label, whose minimum and maximum size are fixed.
            m_labelControlAlarmLimitsHelpIcon.Appearance.Image = SystemIcons.Question.ToBitmap().ResizeImage(16, 16);
            m_labelControlPointsHelpIcon.Appearance.Image = SystemIcons.Question.ToBitmap().ResizeImage(16, 16);

            // The alarm limits tooltip comes from the pane's own resource file in
            // InitializeComponent, while the points tooltip is taken from the shared plot
            // resources here.
            m_labelControlPointsHelpIcon.ToolTip = Resources.PlotPropertiesGeneralPane_PointsAutomaticallyRemoved;

        } // PolarPlotGeneralPropertiesPane()


        /// <summary>
        /// Creates a properties pane for a polar plot.
        /// </summary>
        /// <param name="polarPlot">The polar plot to edit.</param>
        public
            PolarPlotGeneralPropertiesPane(
                PolarPlot           polarPlot)
            : this()
        {
            // The controller is given this pane after this() has finished, so it can read and
            // write the properties above straight away.
            m_controller = new PolarPlotGeneralPropertiesController(
                polarPlot,
                this);

        } // PolarPlotGeneralPropertiesPane(PolarPlot)


        /// <summary>
        /// Fill the baseline mode combo box.
        /// </summary>
        private void
            InitializeBaselineCombo()
        {
            // The baseline items are filled by a shared utility, so the set of modes GetItem can
            // find is decided there.
            PlotPanesUtilities.FillBaselineModeComboBox(m_imageComboBoxEditBaseline);

        } // InitializeBaselineCombo()

        #endregion Construction and destruction


        #region Private methods

        /// <summary>
        /// Releases the unmanaged resources used by the Component and optionally 
        /// releases the managed resources.
        /// </summary>
        /// <overloads>
        /// Dispose
        /// </overloads>
        /// <summary>
        /// Releases the resources used by the Component.
        /// </summary>
        /// <param name="disposing">
        /// Set to <b>true</b> when called from <see cref="Dispose()">Dispose()</see>;
        /// <b>false</b> when called from within finalize.
        /// </param>
        protected override void
            Dispose(
                bool                disposing)
        {
            // InitializeComponent never creates the components container, so it stays null and
            // this branch is skipped. Child controls are disposed by the base control through its
            // Controls collection.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Base disposal must always run, whatever the disposing flag, so the control's own
            // handle and children are released.
            base.Dispose(disposing);

        } // Dispose(bool)


        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void
            InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PolarPlotGeneralPropertiesPane));
            m_tableLayoutPanelUpper = new TableLayoutPanel();
            m_checkEditCompensation = new DevExpress.XtraEditors.CheckEdit();
            m_checkEditShowLabels = new DevExpress.XtraEditors.CheckEdit();
            m_checkEditShowTrends = new DevExpress.XtraEditors.CheckEdit();
            m_tableLayoutPanelAlarmLimits = new TableLayoutPanel();
            m_checkEditAlarmLimits = new DevExpress.XtraEditors.CheckEdit();
            m_labelControlAlarmLimitsHelpIcon = new DevExpress.XtraEditors.LabelControl();
            m_imageComboBoxEditBaseline = new DevExpress.XtraEditors.ImageComboBoxEdit();
            m_labelControlBaseline = new DevExpress.XtraEditors.LabelControl();
            m_tableLayoutPanelMain = new TableLayoutPanel();
            m_tableLayoutPanelLower = new TableLayoutPanel();
            m_tableLayoutPanelPoints = new TableLayoutPanel();
            m_checkEditShowPoints = new DevExpress.XtraEditors.CheckEdit();
            m_labelControlPointsHelpIcon = new DevExpress.XtraEditors.LabelControl();
            m_tableLayoutPanelUpper.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(m_checkEditCompensation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(m_checkEditShowLabels.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(m_checkEditShowTrends.Properties)).BeginInit();
            m_tableLayoutPanelAlarmLimits.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(m_checkEditAlarmLimits.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(m_imageComboBoxEditBaseline.Properties)).BeginInit();
            m_tableLayoutPanelMain.SuspendLayout();
            m_tableLayoutPanelLower.SuspendLayout();
            m_tableLayoutPanelPoints.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(m_checkEditShowPoints.Properties)).BeginInit();
            SuspendLayout();
            // 
            // m_tableLayoutPanelUpper
            // 
            m_tableLayoutPanelUpper.AutoSize = true;
            m_tableLayoutPanelUpper.ColumnCount = 4;
            m_tableLayoutPanelUpper.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            m_tableLayoutPanelUpper.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            m_tableLayoutPanelUpper.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            m_tableLayoutPanelUpper.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            m_tableLayoutPanelUpper.Controls.Add(m_tableLayoutPanelPoints, 1, 0);
            m_tableLayoutPanelUpper.Controls.Add(m_checkEditCompensation, 0, 0);
            m_tableLayoutPanelUpper.Controls.Add(m_checkEditShowLabels, 1, 1);
            m_tableLayoutPanelUpper.Controls.Add(m_checkEditShowTrends, 0, 1);
            m_tableLayoutPanelUpper.Controls.Add(m_tableLayoutPanelAlarmLimits, 2, 0);
            m_tableLayoutPanelUpper.Dock = DockStyle.Fill;
            m_tableLayoutPanelUpper.Location = new Point(0, 0);
            m_tableLayoutPanelUpper.Margin = new Padding(0);
            m_tableLayoutPanelUpper.Name = "m_tableLayoutPanelUpper";
            m_tableLayoutPanelUpper.RowCount = 2;
            m_tableLayoutPanelUpper.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelUpper.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelUpper.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            m_tableLayoutPanelUpper.Size = new Size(530, 50);
            m_tableLayoutPanelUpper.TabIndex = 0;
            // 
            // m_checkEditCompensation
            // 
            m_checkEditCompensation.Location = new Point(3, 3);
            m_checkEditCompensation.Name = "m_checkEditCompensation";
            m_checkEditCompensation.Properties.AutoWidth = true;
            m_checkEditCompensation.Properties.Caption = "LNG_Compensation";
            m_checkEditCompensation.Size = new Size(90, 19);
            m_checkEditCompensation.TabIndex = 0;
            // 
            // m_checkEditShowLabels
            // 
            m_checkEditShowLabels.Location = new Point(135, 28);
            m_checkEditShowLabels.Name = "m_checkEditShowLabels";
            m_checkEditShowLabels.Properties.AutoWidth = true;
            m_checkEditShowLabels.Properties.Caption = "LNG_ShowLabels";
            m_checkEditShowLabels.Size = new Size(52, 19);
            m_checkEditShowLabels.TabIndex = 4;
            // 
            // m_checkEditShowTrends
            // 
            m_checkEditShowTrends.Location = new Point(3, 28);
            m_checkEditShowTrends.Name = "m_checkEditShowTrends";
            m_checkEditShowTrends.Properties.AutoWidth = true;
            m_checkEditShowTrends.Properties.Caption = "LNG_ShowTrends";
            m_checkEditShowTrends.Size = new Size(55, 19);
            m_checkEditShowTrends.TabIndex = 3;
            // 
            // m_tableLayoutPanelAlarmLimits
            // 
            m_tableLayoutPanelAlarmLimits.ColumnCount = 3;
            m_tableLayoutPanelAlarmLimits.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutPanelAlarmLimits.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutPanelAlarmLimits.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tableLayoutPanelAlarmLimits.Controls.Add(m_checkEditAlarmLimits, 0, 0);
            m_tableLayoutPanelAlarmLimits.Controls.Add(m_labelControlAlarmLimitsHelpIcon, 1, 0);
            m_tableLayoutPanelAlarmLimits.Dock = DockStyle.Fill;
            m_tableLayoutPanelAlarmLimits.Location = new Point(264, 0);
            m_tableLayoutPanelAlarmLimits.Margin = new Padding(0);
            m_tableLayoutPanelAlarmLimits.Name = "m_tableLayoutPanelAlarmLimits";
            m_tableLayoutPanelAlarmLimits.RowCount = 1;
            m_tableLayoutPanelAlarmLimits.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            m_tableLayoutPanelAlarmLimits.Size = new Size(132, 25);
            m_tableLayoutPanelAlarmLimits.TabIndex = 2;
            // 
            // m_checkEditAlarmLimits
            // 
            m_checkEditAlarmLimits.Location = new Point(3, 3);
            m_checkEditAlarmLimits.Name = "m_checkEditAlarmLimits";
            m_checkEditAlarmLimits.Properties.AutoWidth = true;
            m_checkEditAlarmLimits.Properties.Caption = "LNG_AlarmLimits";
            m_checkEditAlarmLimits.Size = new Size(75, 19);
            m_checkEditAlarmLimits.TabIndex = 0;
            // 
            // m_labelControlAlarmLimitsHelpIcon
            // 
            m_labelControlAlarmLimitsHelpIcon.AllowHtmlTextInToolTip = DevExpress.Utils.DefaultBoolean.True;
            m_labelControlAlarmLimitsHelpIcon.Location = new Point(81, 0);
            m_labelControlAlarmLimitsHelpIcon.Margin = new Padding(0);
            m_labelControlAlarmLimitsHelpIcon.MaximumSize = new Size(20, 20);
            m_labelControlAlarmLimitsHelpIcon.MinimumSize = new Size(20, 20);
            m_labelControlAlarmLimitsHelpIcon.Name = "m_labelControlAlarmLimitsHelpIcon";
            m_labelControlAlarmLimitsHelpIcon.Size = new Size(20, 20);
            m_labelControlAlarmLimitsHelpIcon.TabIndex = 1;
            m_labelControlAlarmLimitsHelpIcon.ToolTip = resources.GetString("m_labelControlAlarmLimitsHelpIcon.ToolTip");
            // 
            // m_imageComboBoxEditBaseline
            // 
            m_imageComboBoxEditBaseline.Location = new Point(52, 3);
            m_imageComboBoxEditBaseline.Name = "m_imageComboBoxEditBaseline";
            m_imageComboBoxEditBaseline.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            m_imageComboBoxEditBaseline.Size = new Size(104, 20);
            m_imageComboBoxEditBaseline.TabIndex = 1;
            // 
            // m_labelControlBaseline
            // 
            m_labelControlBaseline.Anchor = AnchorStyles.Left;
            m_labelControlBaseline.Location = new Point(3, 6);
            m_labelControlBaseline.Name = "m_labelControlBaseline";
            m_labelControlBaseline.Size = new Size(43, 13);
            m_labelControlBaseline.TabIndex = 0;
            m_labelControlBaseline.Text = "LNG_Baseline";
            // 
            // m_tableLayoutPanelMain
            // 
            m_tableLayoutPanelMain.AutoSize = true;
            m_tableLayoutPanelMain.ColumnCount = 1;
            m_tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tableLayoutPanelMain.Controls.Add(m_tableLayoutPanelUpper, 0, 0);
            m_tableLayoutPanelMain.Controls.Add(m_tableLayoutPanelLower, 0, 1);
            m_tableLayoutPanelMain.Dock = DockStyle.Fill;
            m_tableLayoutPanelMain.Location = new Point(0, 0);
            m_tableLayoutPanelMain.Margin = new Padding(0);
            m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
            m_tableLayoutPanelMain.RowCount = 2;
            m_tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            m_tableLayoutPanelMain.Size = new Size(530, 76);
            m_tableLayoutPanelMain.TabIndex = 10;
            // 
            // m_tableLayoutPanelLower
            // 
            m_tableLayoutPanelLower.AutoSize = true;
            m_tableLayoutPanelLower.ColumnCount = 3;
            m_tableLayoutPanelLower.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutPanelLower.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            m_tableLayoutPanelLower.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tableLayoutPanelLower.Controls.Add(m_labelControlBaseline, 0, 0);
            m_tableLayoutPanelLower.Controls.Add(m_imageComboBoxEditBaseline, 1, 0);
            m_tableLayoutPanelLower.Dock = DockStyle.Fill;
            m_tableLayoutPanelLower.Location = new Point(0, 50);
            m_tableLayoutPanelLower.Margin = new Padding(0);
            m_tableLayoutPanelLower.Name = "m_tableLayoutPanelLower";
            m_tableLayoutPanelLower.RowCount = 1;
            m_tableLayoutPanelLower.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            m_tableLayoutPanelLower.Size = new Size(530, 26);
            m_tableLayoutPanelLower.TabIndex = 1;
            // 
            // m_tableLayoutPanelPoints
            // 
            m_tableLayoutPanelPoints.ColumnCount = 3;
            m_tableLayoutPanelPoints.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutPanelPoints.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            m_tableLayoutPanelPoints.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tableLayoutPanelPoints.Controls.Add(m_checkEditShowPoints, 0, 0);
            m_tableLayoutPanelPoints.Controls.Add(m_labelControlPointsHelpIcon, 1, 0);
            m_tableLayoutPanelPoints.Dock = DockStyle.Fill;
            m_tableLayoutPanelPoints.Location = new Point(132, 0);
            m_tableLayoutPanelPoints.Margin = new Padding(0);
            m_tableLayoutPanelPoints.Name = "m_tableLayoutPanelPoints";
            m_tableLayoutPanelPoints.RowCount = 1;
            m_tableLayoutPanelPoints.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            m_tableLayoutPanelPoints.Size = new Size(132, 25);
            m_tableLayoutPanelPoints.TabIndex = 7;
            // 
            // m_checkEditShowPoints
            // 
            m_checkEditShowPoints.Location = new Point(3, 3);
            m_checkEditShowPoints.Name = "m_checkEditShowPoints";
            m_checkEditShowPoints.Properties.AutoWidth = true;
            m_checkEditShowPoints.Properties.Caption = "LNG_ShowPoints";
            m_checkEditShowPoints.Size = new Size(51, 19);
            m_checkEditShowPoints.TabIndex = 0;
            // 
            // m_labelControlPointsHelpIcon
            // 
            m_labelControlPointsHelpIcon.AllowHtmlTextInToolTip = DevExpress.Utils.DefaultBoolean.True;
            m_labelControlPointsHelpIcon.Location = new Point(57, 0);
            m_labelControlPointsHelpIcon.Margin = new Padding(0);
            m_labelControlPointsHelpIcon.MaximumSize = new Size(20, 20);
            m_labelControlPointsHelpIcon.MinimumSize = new Size(20, 20);
            m_labelControlPointsHelpIcon.Name = "m_labelControlPointsHelpIcon";
            m_labelControlPointsHelpIcon.Size = new Size(20, 20);
            m_labelControlPointsHelpIcon.TabIndex = 1;
            // 
            // PolarPlotGeneralPropertiesPane
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            Controls.Add(m_tableLayoutPanelMain);
            Name = "PolarPlotGeneralPropertiesPane";
            Size = new Size(530, 76);
            m_tableLayoutPanelUpper.ResumeLayout(false);
            m_tableLayoutPanelUpper.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(m_checkEditCompensation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(m_checkEditShowLabels.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(m_checkEditShowTrends.Properties)).EndInit();
            m_tableLayoutPanelAlarmLimits.ResumeLayout(false);
            m_tableLayoutPanelAlarmLimits.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(m_checkEditAlarmLimits.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(m_imageComboBoxEditBaseline.Properties)).EndInit();
            m_tableLayoutPanelMain.ResumeLayout(false);
            m_tableLayoutPanelMain.PerformLayout();
            m_tableLayoutPanelLower.ResumeLayout(false);
            m_tableLayoutPanelLower.PerformLayout();
            m_tableLayoutPanelPoints.ResumeLayout(false);
            m_tableLayoutPanelPoints.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(m_checkEditShowPoints.Properties)).EndInit();
            ResumeLayout(false);
            PerformLayout();

        } // InitializeComponent()


        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer
            components = null;


        #endregion Component Designer generated code

        #endregion Private methods

        #region Private fields

        /// <summary>
        /// The panel containing all the controls
        /// </summary>
        private TableLayoutPanel m_tableLayoutPanelUpper;

        /// <summary>
        /// The trend check edit box.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit
            m_checkEditShowTrends,
            m_checkEditShowLabels;

        /// <summary>
        /// The 'Baseline' label
        /// </summary>
        private DevExpress.XtraEditors.LabelControl
            m_labelControlBaseline;

        /// <summary>
        /// The baseline mode combo box.
        /// </summary>
        private DevExpress.XtraEditors.ImageComboBoxEdit
            m_imageComboBoxEditBaseline;

        /// <summary>
        /// The compensation check edit box.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit
            m_checkEditCompensation;

        /// <summary>
        /// Alarm limits control panel
        /// </summary>
        private TableLayoutPanel m_tableLayoutPanelAlarmLimits;

        /// <summary>
        /// The alarm limit check edit box
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit
            m_checkEditAlarmLimits;

        /// <summary>
        /// Label containing the info icon for the alarm limits
        /// </summary>
        private DevExpress.XtraEditors.LabelControl
            m_labelControlAlarmLimitsHelpIcon;

        /// <summary>
        /// The panel containing all the controls of the tab
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMain;

        /// <summary>
        /// Lower panel containing the baseline information
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelLower;

        /// <summary>
        /// The table layout panel containing the points related information.
        /// </summary>
        private TableLayoutPanel m_tableLayoutPanelPoints;

        /// <summary>
        /// The 'Show points' check box.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit
            m_checkEditShowPoints;

        /// <summary>
        /// Label containing the info icon for the points.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl
            m_labelControlPointsHelpIcon;

        /// <summary>
        /// The controller that handles user actions in this control.
        /// </summary>
        private readonly PolarPlotGeneralPropertiesController
            m_controller;

        /// <summary>
        /// Both flags start true to match the editors, which are visible after InitializeComponent.
        /// The setters only act on a change, so the first assignment of false is what hides them.
        /// </summary>
        private bool m_supportsSlowRollCompensation = true;
        private bool m_supportsBaseline = true;
        #endregion Private fields
    } //class PolarPlotGeneralPropertiesPane
} //namespace ch.AlraBex.Lantaria.Client.Plot

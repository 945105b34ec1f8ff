/*
 * Shows a spectrogram plot's general options as two check boxes, one for points and one for
 * projections, next to a question-mark icon whose tooltip text comes from the resources. The two
 * boolean properties read and write the check boxes' Checked state directly, so the pane keeps no
 * option values of its own. The plot constructor pairs the pane with a controller that receives
 * both the plot and this pane.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Events;

using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    public class SpectrogramPlotGeneralPropertiesPane : PlotPropertiesPane
    {
        private readonly SpectrogramPlotGeneralPropertiesController m_controller;
        private IContainer components;
        private TableLayoutPanel m_tableLayoutPanelMain;
        private CheckEdit m_checkEditProjections;
        private TableLayoutPanel m_tableLayoutPanelPoints;
        private CheckEdit m_checkEditShowPoints;
        private LabelControl m_labelControlPointsHelpIcon;

        #region Constructor

        public SpectrogramPlotGeneralPropertiesPane()
        {
            // Builds the controls first, because the icon label set up next exists only after
            // InitializeComponent has run.
            InitializeComponent();

            m_labelControlPointsHelpIcon.Appearance.Image = SystemIcons.Question.ToBitmap().ResizeImage(16, 16);
            m_labelControlPointsHelpIcon.ToolTip = Resources.PlotPropertiesGeneralPane_PointsAutomaticallyRemoved;
        }

        /// <summary>
        /// Runs the parameterless constructor first, so every control exists before the controller
        /// is handed this pane.
        /// </summary>
        public SpectrogramPlotGeneralPropertiesPane(SpectrogramPlot spectrogramPlot)
            : this()
        {
            this.m_controller = new SpectrogramPlotGeneralPropertiesController(spectrogramPlot, this);
        }
        #endregion

        /// <summary>
        /// Stays null when the pane was built with the parameterless constructor.
        /// </summary>
        public override IPlotPropertiesController Controller => this.m_controller;

        #region Properties
        /// <summary>
        /// Reading or writing goes straight to the check box, so a value set here shows in the
        /// control at once.
        /// </summary>
        public bool ShowPoints { get => this.m_checkEditShowPoints.Checked; set => this.m_checkEditShowPoints.Checked = value; }

        public bool ProjectionsVisible { get => this.m_checkEditProjections.Checked; set => this.m_checkEditProjections.Checked = value; }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            this.m_tableLayoutPanelMain = new TableLayoutPanel();
            this.m_checkEditProjections = new CheckEdit();
            this.m_tableLayoutPanelPoints = new TableLayoutPanel();
            this.m_checkEditShowPoints = new CheckEdit();
            this.m_labelControlPointsHelpIcon = new LabelControl();
            this.m_tableLayoutPanelMain.SuspendLayout();
            ((ISupportInitialize)(this.m_checkEditProjections.Properties)).BeginInit();
            this.m_tableLayoutPanelPoints.SuspendLayout();
            ((ISupportInitialize)(this.m_checkEditShowPoints.Properties)).BeginInit();
            this.SuspendLayout();
            // _tableLayoutPanelMain
            this.m_tableLayoutPanelMain.AutoSize = true;
            this.m_tableLayoutPanelMain.ColumnCount = 1;
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.Controls.Add(this.m_tableLayoutPanelPoints, 0, 0);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_checkEditProjections, 0, 1);
            this.m_tableLayoutPanelMain.Dock = DockStyle.Fill;
            this.m_tableLayoutPanelMain.Location = new Point(0, 0);
            this.m_tableLayoutPanelMain.Margin = new Padding(0);
            this.m_tableLayoutPanelMain.Name = "_tableLayoutPanelMain";
            this.m_tableLayoutPanelMain.RowCount = 2;
            this.m_tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            this.m_tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            this.m_tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.m_tableLayoutPanelMain.Size = new Size(469, 50);
            this.m_tableLayoutPanelMain.TabIndex = 0;
            // _checkEditProjections
            this.m_checkEditProjections.Location = new Point(3, 28);
            this.m_checkEditProjections.Name = "_checkEditProjections";
            this.m_checkEditProjections.Properties.Caption = "Display projections";
            this.m_checkEditProjections.Size = new Size(75, 19);
            this.m_checkEditProjections.TabIndex = 1;
            // _tableLayoutPanelPoints
            this.m_tableLayoutPanelPoints.ColumnCount = 3;
            this.m_tableLayoutPanelPoints.ColumnStyles.Add(new ColumnStyle());
            this.m_tableLayoutPanelPoints.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.m_tableLayoutPanelPoints.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.m_tableLayoutPanelPoints.Controls.Add(this.m_checkEditShowPoints, 0, 0);
            this.m_tableLayoutPanelPoints.Controls.Add(this.m_labelControlPointsHelpIcon, 1, 0);
            this.m_tableLayoutPanelPoints.Dock = DockStyle.Fill;
            this.m_tableLayoutPanelPoints.Location = new Point(0, 0);
            this.m_tableLayoutPanelPoints.Margin = new Padding(0);
            this.m_tableLayoutPanelPoints.Name = "_tableLayoutPanelPoints";
            this.m_tableLayoutPanelPoints.RowCount = 1;
            this.m_tableLayoutPanelPoints.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.m_tableLayoutPanelPoints.Size = new Size(469, 25);
            this.m_tableLayoutPanelPoints.TabIndex = 7;
            // _checkEditShowPoints
            this.m_checkEditShowPoints.Location = new Point(3, 3);
            this.m_checkEditShowPoints.Name = "_checkEditShowPoints";
            this.m_checkEditShowPoints.Properties.AutoWidth = true;
            this.m_checkEditShowPoints.Properties.Caption = "Display points";
            this.m_checkEditShowPoints.Size = new Size(51, 19);
            this.m_checkEditShowPoints.TabIndex = 0;
            // _labelControlPointsHelpIcon
            this.m_labelControlPointsHelpIcon.AllowHtmlTextInToolTip = DevExpress.Utils.DefaultBoolean.True;
            this.m_labelControlPointsHelpIcon.Location = new Point(57, 0);
            this.m_labelControlPointsHelpIcon.Margin = new Padding(0);
            this.m_labelControlPointsHelpIcon.MaximumSize = new Size(20, 20);
            this.m_labelControlPointsHelpIcon.MinimumSize = new Size(20, 20);
            this.m_labelControlPointsHelpIcon.Name = "_labelControlPointsHelpIcon";
            this.m_labelControlPointsHelpIcon.Size = new Size(20, 20);
            this.m_labelControlPointsHelpIcon.TabIndex = 1;

            // PlotPropertiesGeneralPane
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.m_tableLayoutPanelMain);
            this.Name = "PlotPropertiesGeneralPane";
            this.Size = new Size(469, 50);
            this.m_tableLayoutPanelMain.ResumeLayout(false);
            ((ISupportInitialize)(this.m_checkEditProjections.Properties)).EndInit();
            this.m_tableLayoutPanelPoints.ResumeLayout(false);
            this.m_tableLayoutPanelPoints.PerformLayout();
            ((ISupportInitialize)(this.m_checkEditShowPoints.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }



        #endregion

    }
}

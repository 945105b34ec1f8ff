using System;
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Settings;
using DevExpress.XtraEditors;

namespace ch.AlraBex.Lantaria.Client.Plot.Settings
{
    public class GeneralPlotSettingsPane : DesignableGeneralPane
    {
        public const string PropertyMainCursorEnabledStateName = nameof(IsMainCursorEnabled);

        public static readonly Guid PaneId = new Guid("ee1950e0-3292-4004-94cd-0a8aa5b2345b");

        private TableLayoutPanel m_tableLayoutPanelBase;
        private CheckEdit m_checkEditSynchronizeZoom;
        private CheckEdit m_checkEditSynchronizeCursor;
        private CheckEdit m_checkEditSlowRollCompensation;
        private CheckEdit m_checkEditDisplayPoints;
        private CheckEdit m_checkEditDisplayAlarmLimits;
        private CheckEdit m_checkEditDisplayZeroGap;
        private CheckEdit m_checkEditDisplayLegend;
        private CheckEdit m_checkEditDisplayMainCursor;
        private CheckEdit m_checkEditQuantityAsFdr;

        public event EventHandler<EventArgs<string>> PropertyChanged;

        public GeneralPlotSettingsPane()
        {
            InitializeComponent();
            m_checkEditDisplayMainCursor.CheckedChanged += OnCheckEditDisplayMainCursorCheckedChanged;
        }

        [System.ComponentModel.Browsable(false)]
        public override Guid Id => PaneId;

        public bool IsMainCursorEnabled => m_checkEditDisplayMainCursor.Checked;

        public override void LoadInitialValue()
        {
            LoadValues(LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance);
        }

        public override void ProcessChanges()
        {
            ProcessChanges(LantariaSingletonSettingsBase<GeneralPlotSettings>.Instance);
        }

        public override void CancelOption()
        {
            LoadInitialValue();
        }

        public override void LoadValues(GeneralPlotSettings settings)
        {
            if (settings == null)
            {
                return;
            }
            m_checkEditSynchronizeZoom.Checked = settings.SynchronizeZoom;
            m_checkEditSynchronizeCursor.Checked = settings.SynchronizeCursor;
            m_checkEditSlowRollCompensation.Checked = settings.ApplySlowRollCompensation;
            m_checkEditDisplayPoints.Checked = settings.DisplayPoints;
            m_checkEditDisplayAlarmLimits.Checked = settings.DisplayAlarmLimits;
            m_checkEditDisplayZeroGap.Checked = settings.DisplayZeroGap;
            m_checkEditDisplayLegend.Checked = settings.DisplayLegend;
            m_checkEditDisplayMainCursor.Checked = settings.DisplayMainCursor;
            m_checkEditQuantityAsFdr.Checked = settings.QuantityAsFdr;
        }

        public override void ProcessChanges(GeneralPlotSettings settings)
        {
            if (settings == null)
            {
                return;
            }
            settings.SynchronizeZoom = m_checkEditSynchronizeZoom.Checked;
            settings.SynchronizeCursor = m_checkEditSynchronizeCursor.Checked;
            settings.ApplySlowRollCompensation = m_checkEditSlowRollCompensation.Checked;
            settings.DisplayPoints = m_checkEditDisplayPoints.Checked;
            settings.DisplayAlarmLimits = m_checkEditDisplayAlarmLimits.Checked;
            settings.DisplayZeroGap = m_checkEditDisplayZeroGap.Checked;
            settings.DisplayLegend = m_checkEditDisplayLegend.Checked;
            settings.DisplayMainCursor = m_checkEditDisplayMainCursor.Checked;
            settings.QuantityAsFdr = m_checkEditQuantityAsFdr.Checked;
            settings.Save();
        }

        private void OnCheckEditDisplayMainCursorCheckedChanged(object sender, EventArgs e)
        {
            PropertyChanged?.Invoke(this, new EventArgs<string>(PropertyMainCursorEnabledStateName));
        }

        private CheckEdit CreateCheckEdit(string name, string caption)
        {
            CheckEdit checkEdit = new CheckEdit { Name = name, AutoSize = true };
            checkEdit.Properties.Caption = caption;
            return checkEdit;
        }

        private void InitializeComponent()
        {
            m_tableLayoutPanelBase = new TableLayoutPanel();
            m_checkEditSynchronizeZoom = CreateCheckEdit("m_checkEditSynchronizeZoom", "Synchronize zoom");
            m_checkEditSynchronizeCursor = CreateCheckEdit("m_checkEditSynchronizeCursor", "Synchronize cursor");
            m_checkEditSlowRollCompensation = CreateCheckEdit("m_checkEditSlowRollCompensation", "Slow roll compensation");
            m_checkEditDisplayPoints = CreateCheckEdit("m_checkEditDisplayPoints", "Display points");
            m_checkEditDisplayAlarmLimits = CreateCheckEdit("m_checkEditDisplayAlarmLimits", "Display alarm limits");
            m_checkEditDisplayZeroGap = CreateCheckEdit("m_checkEditDisplayZeroGap", "Zero gap");
            m_checkEditDisplayLegend = CreateCheckEdit("m_checkEditDisplayLegend", "Display legend");
            m_checkEditDisplayMainCursor = CreateCheckEdit("m_checkEditDisplayMainCursor", "Display main cursor");
            m_checkEditQuantityAsFdr = CreateCheckEdit("m_checkEditQuantityAsFdr", "Quantity as FDR");
            m_tableLayoutPanelBase.SuspendLayout();
            SuspendLayout();
            m_tableLayoutPanelBase.AutoSize = true;
            m_tableLayoutPanelBase.ColumnCount = 1;
            m_tableLayoutPanelBase.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tableLayoutPanelBase.Controls.AddRange(new Control[]
            {
                m_checkEditSynchronizeZoom, m_checkEditSynchronizeCursor, m_checkEditSlowRollCompensation, m_checkEditDisplayPoints,
                m_checkEditDisplayAlarmLimits, m_checkEditDisplayZeroGap, m_checkEditDisplayLegend, m_checkEditDisplayMainCursor,
                m_checkEditQuantityAsFdr
            });
            m_tableLayoutPanelBase.Dock = DockStyle.Fill;
            m_tableLayoutPanelBase.Name = "m_tableLayoutPanelBase";
            m_tableLayoutPanelBase.RowCount = 9;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_tableLayoutPanelBase);
            Name = "GeneralPlotSettingsPane";
            Size = new Size(450, 260);
            m_tableLayoutPanelBase.ResumeLayout(false);
            m_tableLayoutPanelBase.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}

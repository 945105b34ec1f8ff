using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using ch.AlraBex.Lantaria.Client.Filters.Properties;
using System.Drawing;

namespace ch.AlraBex.Lantaria.Client.Filters.Controls
{
    using Resources = ch.AlraBex.Lantaria.Client.Filters.Properties.Resources;
    public partial class LiveEventTimeCriterionControl
    {
        #region Methods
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
            components = new System.ComponentModel.Container();
            m_pnlLiveEventTimeCriterionControl = new PanelControl();
            m_lcLive = new LayoutControl();
            m_optBufferSize = new CheckEdit();
            m_lblHelp = new LabelControl();
            m_optStartWithEmptyBuffer = new CheckEdit();
            m_lblEvents = new LabelControl();
            m_cmbBufferSize = new ImageComboBoxEdit();
            m_cmbBufferDurationType = new ImageComboBoxEdit();
            m_optBufferDuration = new CheckEdit();
            m_txtBufferDuration = new TextEdit();
            m_lcgLiveGroup = new LayoutControlGroup();
            m_lciBufferSize = new LayoutControlItem();
            m_lciSizeCombo = new LayoutControlItem();
            m_lciBufferDuration = new LayoutControlItem();
            m_lciEvents = new LayoutControlItem();
            m_lciDuration = new LayoutControlItem();
            m_lciUnits = new LayoutControlItem();
            m_lciStart = new LayoutControlItem();
            m_lciHelp = new LayoutControlItem();
            m_emptyBufferToolTip = new ToolTip(components);
            ((ISupportInitialize)(m_pnlLiveEventTimeCriterionControl)).BeginInit();
            m_pnlLiveEventTimeCriterionControl.SuspendLayout();
            ((ISupportInitialize)(m_lcLive)).BeginInit();
            m_lcLive.SuspendLayout();
            ((ISupportInitialize)(m_optBufferSize.Properties)).BeginInit();
            ((ISupportInitialize)(m_optStartWithEmptyBuffer.Properties)).BeginInit();
            ((ISupportInitialize)(m_cmbBufferSize.Properties)).BeginInit();
            ((ISupportInitialize)(m_cmbBufferDurationType.Properties)).BeginInit();
            ((ISupportInitialize)(m_optBufferDuration.Properties)).BeginInit();
            ((ISupportInitialize)(m_txtBufferDuration.Properties)).BeginInit();
            ((ISupportInitialize)(m_lcgLiveGroup)).BeginInit();
            ((ISupportInitialize)(m_lciBufferSize)).BeginInit();
            ((ISupportInitialize)(m_lciSizeCombo)).BeginInit();
            ((ISupportInitialize)(m_lciBufferDuration)).BeginInit();
            ((ISupportInitialize)(m_lciEvents)).BeginInit();
            ((ISupportInitialize)(m_lciDuration)).BeginInit();
            ((ISupportInitialize)(m_lciUnits)).BeginInit();
            ((ISupportInitialize)(m_lciStart)).BeginInit();
            ((ISupportInitialize)(m_lciHelp)).BeginInit();
            SuspendLayout();
            // 
            // m_pnlLiveEventTimeCriterionControl
            // 
            m_pnlLiveEventTimeCriterionControl.Appearance.BackColor = Color.FromArgb(235, 236, 239);
            m_pnlLiveEventTimeCriterionControl.Appearance.Options.UseBackColor = true;
            m_pnlLiveEventTimeCriterionControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            m_pnlLiveEventTimeCriterionControl.Controls.Add(m_lcLive);
            m_pnlLiveEventTimeCriterionControl.Dock = DockStyle.Fill;
            m_pnlLiveEventTimeCriterionControl.Location = new Point(0, 0);
            m_pnlLiveEventTimeCriterionControl.Name = "m_pnlLiveEventTimeCriterionControl";
            m_pnlLiveEventTimeCriterionControl.Size = new Size(280, 85);
            m_pnlLiveEventTimeCriterionControl.TabIndex = 0;
            m_pnlLiveEventTimeCriterionControl.VisibleChanged += OnVisibleChanged;
            // 
            // m_lcLive
            // 
            m_lcLive.Controls.Add(m_optBufferSize);
            m_lcLive.Controls.Add(m_lblHelp);
            m_lcLive.Controls.Add(m_optStartWithEmptyBuffer);
            m_lcLive.Controls.Add(m_lblEvents);
            m_lcLive.Controls.Add(m_cmbBufferSize);
            m_lcLive.Controls.Add(m_cmbBufferDurationType);
            m_lcLive.Controls.Add(m_optBufferDuration);
            m_lcLive.Controls.Add(m_txtBufferDuration);
            m_lcLive.Location = new Point(0, 3);
            m_lcLive.Name = "m_lcLive";
            m_lcLive.Root = m_lcgLiveGroup;
            m_lcLive.Size = new Size(280, 79);
            m_lcLive.TabIndex = 8;
            m_lcLive.Text = "layoutControl1";
            m_lcLive.AllowCustomization = false;
            // 
            // m_optBufferSize
            // 
            m_optBufferSize.EditValue = true;
            m_optBufferSize.Location = new Point(5, 5);
            m_optBufferSize.MaximumSize = new Size(105, 0);
            m_optBufferSize.MinimumSize = new Size(105, 20);
            m_optBufferSize.Name = "m_optBufferSize";
            m_optBufferSize.Properties.Caption = "Buffered events";
            m_optBufferSize.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Standard;
            m_optBufferSize.Properties.RadioGroupIndex = 1;
            m_optBufferSize.Size = new Size(105, 19);
            m_optBufferSize.StyleController = m_lcLive;
            m_optBufferSize.TabIndex = 0;
            m_optBufferSize.CheckedChanged += OnOptionSelected;
            m_optBufferSize.Click += OnOptionSelected;
            // 
            // m_lblHelp
            // 
            m_lblHelp.Location = new Point(149, 53);
            m_lblHelp.MaximumSize = new Size(20, 20);
            m_lblHelp.MinimumSize = new Size(20, 20);
            m_lblHelp.Name = "m_lblHelp";
            m_lblHelp.Size = new Size(20, 20);
            m_lblHelp.StyleController = m_lcLive;
            m_lblHelp.TabIndex = 7;
            m_emptyBufferToolTip.SetToolTip(m_lblHelp, Resources.StartWithEmptyBuffer_Help);            
            // 
            // m_optStartWithEmptyBuffer
            // 
            m_optStartWithEmptyBuffer.Location = new Point(5, 53);
            m_optStartWithEmptyBuffer.MaximumSize = new Size(140, 20);
            m_optStartWithEmptyBuffer.MinimumSize = new Size(140, 20);
            m_optStartWithEmptyBuffer.Name = "m_optStartWithEmptyBuffer";
            m_optStartWithEmptyBuffer.Properties.Caption = "Empty buffer at start";
            m_optStartWithEmptyBuffer.Size = new Size(140, 19);
            m_optStartWithEmptyBuffer.StyleController = m_lcLive;
            m_optStartWithEmptyBuffer.TabIndex = 5;
            m_optStartWithEmptyBuffer.CheckedChanged += OnOptionSelected;
            m_optStartWithEmptyBuffer.Click += OnOptionSelected;
            // 
            // m_lblEvents
            // 
            m_lblEvents.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            m_lblEvents.Location = new Point(168, 5);
            m_lblEvents.Name = "m_lblEvents";
            m_lblEvents.Padding = new Padding(0, 3, 0, 0);
            m_lblEvents.Size = new Size(33, 16);
            m_lblEvents.StyleController = m_lcLive;
            m_lblEvents.TabIndex = 2;
            m_lblEvents.Text = "Events";
            // 
            // m_cmbBufferSize
            // 
            m_cmbBufferSize.EditValue = "communication";
            m_cmbBufferSize.Location = new Point(114, 5);
            m_cmbBufferSize.MaximumSize = new Size(50, 20);
            m_cmbBufferSize.MinimumSize = new Size(50, 20);
            m_cmbBufferSize.Name = "m_cmbBufferSize";
            m_cmbBufferSize.Properties.Buttons.AddRange(new[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            m_cmbBufferSize.Size = new Size(50, 20);
            m_cmbBufferSize.StyleController = m_lcLive;
            m_cmbBufferSize.TabIndex = 1;
            m_cmbBufferSize.Enter += OnBufferSizeEnter;
            // 
            // m_cmbBufferDurationType
            // 
            m_cmbBufferDurationType.Location = new Point(168, 29);
            m_cmbBufferDurationType.MaximumSize = new Size(80, 0);
            m_cmbBufferDurationType.MinimumSize = new Size(80, 0);
            m_cmbBufferDurationType.Name = "m_cmbBufferDurationType";
            m_cmbBufferDurationType.Properties.Buttons.AddRange(new[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown) });
            m_cmbBufferDurationType.Size = new Size(80, 20);
            m_cmbBufferDurationType.StyleController = m_lcLive;
            m_cmbBufferDurationType.TabIndex = 4;
            m_cmbBufferDurationType.SelectedValueChanged += OnDurationTypeChanged;
            m_cmbBufferDurationType.Enter += OnBufferDurationUnitEnter;
            // 
            // m_optBufferDuration
            // 
            m_optBufferDuration.Location = new Point(5, 29);
            m_optBufferDuration.MaximumSize = new Size(105, 0);
            m_optBufferDuration.MinimumSize = new Size(105, 20);
            m_optBufferDuration.Name = "m_optBufferDuration";
            m_optBufferDuration.Properties.Caption = "Time duration";
            m_optBufferDuration.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Standard;
            m_optBufferDuration.Properties.RadioGroupIndex = 1;
            m_optBufferDuration.Size = new Size(105, 19);
            m_optBufferDuration.StyleController = m_lcLive;
            m_optBufferDuration.TabIndex = 2;
            m_optBufferDuration.TabStop = false;
            m_optBufferDuration.CheckedChanged += OnOptionSelected;
            m_optBufferDuration.Click += OnOptionSelected;
            // 
            // m_txtBufferDuration
            // 
            m_txtBufferDuration.EditValue = "15";
            m_txtBufferDuration.Location = new Point(114, 29);
            m_txtBufferDuration.MaximumSize = new Size(50, 20);
            m_txtBufferDuration.MinimumSize = new Size(50, 20);
            m_txtBufferDuration.Name = "m_txtBufferDuration";
            m_txtBufferDuration.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            m_txtBufferDuration.Properties.Mask.EditMask = "\\d+";
            m_txtBufferDuration.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            m_txtBufferDuration.Properties.MaxLength = 5;
            m_txtBufferDuration.Properties.Tag = 30;
            m_txtBufferDuration.Properties.ValidateOnEnterKey = true;
            m_txtBufferDuration.Size = new Size(50, 20);
            m_txtBufferDuration.StyleController = m_lcLive;
            m_txtBufferDuration.TabIndex = 3;
            m_txtBufferDuration.TextChanged += OnTextBoxValueChanged;
            m_txtBufferDuration.Enter += OnBufferDurationValueEnter;
            // 
            // m_lcgLiveGroup
            // 
            m_lcgLiveGroup.CustomizationFormText = "m_lcgEventLiveGroup";
            m_lcgLiveGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            m_lcgLiveGroup.GroupBordersVisible = false;
            m_lcgLiveGroup.Items.AddRange(new BaseLayoutItem[] {
            m_lciBufferSize,
            m_lciSizeCombo,
            m_lciBufferDuration,
            m_lciEvents,
            m_lciDuration,
            m_lciUnits,
            m_lciStart,
            m_lciHelp
            });
            m_lcgLiveGroup.Location = new Point(0, 0);
            m_lcgLiveGroup.Name = "m_lcgEventLiveGroup";
            m_lcgLiveGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            m_lcgLiveGroup.Size = new Size(280, 79);
            m_lcgLiveGroup.Text = "m_lcgEventLiveGroup";
            m_lcgLiveGroup.TextVisible = false;
            // 
            // m_lciBufferSize
            // 
            m_lciBufferSize.Control = m_optBufferSize;
            m_lciBufferSize.CustomizationFormText = "m_lciBufferSizeOption";
            m_lciBufferSize.Location = new Point(0, 0);
            m_lciBufferSize.Name = "m_lciBufferSizeOption";
            m_lciBufferSize.Size = new Size(109, 24);
            m_lciBufferSize.Text = "m_lciBufferSizeOption";
            m_lciBufferSize.TextSize = new Size(0, 0);
            m_lciBufferSize.TextToControlDistance = 0;
            m_lciBufferSize.TextVisible = false;
            // 
            // m_lciSizeCombo
            // 
            m_lciSizeCombo.Control = m_cmbBufferSize;
            m_lciSizeCombo.CustomizationFormText = "m_lciSizeCombo";
            m_lciSizeCombo.Location = new Point(109, 0);
            m_lciSizeCombo.Name = "m_lciSizeCombo";
            m_lciSizeCombo.Size = new Size(54, 24);
            m_lciSizeCombo.Text = "m_lciSizeCombo";
            m_lciSizeCombo.TextSize = new Size(0, 0);
            m_lciSizeCombo.TextToControlDistance = 0;
            m_lciSizeCombo.TextVisible = false;
            // 
            // m_lciBufferDuration
            // 
            m_lciBufferDuration.Control = m_optBufferDuration;
            m_lciBufferDuration.CustomizationFormText = "m_lciBufferDuration";
            m_lciBufferDuration.Location = new Point(0, 24);
            m_lciBufferDuration.Name = "m_lciBufferDuration";
            m_lciBufferDuration.Size = new Size(109, 24);
            m_lciBufferDuration.Text = "m_lciBufferDuration";
            m_lciBufferDuration.TextSize = new Size(0, 0);
            m_lciBufferDuration.TextToControlDistance = 0;
            m_lciBufferDuration.TextVisible = false;
            // 
            // m_lciEvents
            // 
            m_lciEvents.Control = m_lblEvents;
            m_lciEvents.ControlAlignment = System.Drawing.ContentAlignment.BottomLeft;
            m_lciEvents.CustomizationFormText = "m_lciEvents";
            m_lciEvents.ImageAlignment = System.Drawing.ContentAlignment.BottomLeft;
            m_lciEvents.Location = new Point(163, 0);
            m_lciEvents.Name = "m_lciEvents";
            m_lciEvents.Size = new Size(111, 24);
            m_lciEvents.Text = "m_lciEvents";
            m_lciEvents.TextLocation = DevExpress.Utils.Locations.Bottom;
            m_lciEvents.TextSize = new Size(0, 0);
            m_lciEvents.TextToControlDistance = 0;
            m_lciEvents.TextVisible = false;
            // 
            // m_lciDuration
            // 
            m_lciDuration.Control = m_txtBufferDuration;
            m_lciDuration.CustomizationFormText = "m_lciDuration";
            m_lciDuration.Location = new Point(109, 24);
            m_lciDuration.Name = "m_lciDuration";
            m_lciDuration.Size = new Size(54, 24);
            m_lciDuration.Text = "m_lciDuration";
            m_lciDuration.TextSize = new Size(0, 0);
            m_lciDuration.TextToControlDistance = 0;
            m_lciDuration.TextVisible = false;
            // 
            // m_lciUnits
            // 
            m_lciUnits.Control = m_cmbBufferDurationType;
            m_lciUnits.CustomizationFormText = "m_lciUnitsCombo";
            m_lciUnits.Location = new Point(163, 24);
            m_lciUnits.Name = "m_lciUnits";
            m_lciUnits.Size = new Size(111, 24);
            m_lciUnits.Text = "m_lciUnits";
            m_lciUnits.TextSize = new Size(0, 0);
            m_lciUnits.TextToControlDistance = 0;
            m_lciUnits.TextVisible = false;
            // 
            // m_lciStart
            // 
            m_lciStart.Control = m_optStartWithEmptyBuffer;
            m_lciStart.CustomizationFormText = "m_lciStart";
            m_lciStart.Location = new Point(0, 48);
            m_lciStart.Name = "m_lciStart";
            m_lciStart.Size = new Size(144, 25);
            m_lciStart.Text = "m_lciStart";
            m_lciStart.TextSize = new Size(0, 0);
            m_lciStart.TextToControlDistance = 0;
            m_lciStart.TextVisible = false;
            // 
            // m_lciHelp
            // 
            m_lciHelp.Control = m_lblHelp;
            m_lciHelp.CustomizationFormText = "m_lciHelp";
            m_lciHelp.Location = new Point(144, 48);
            m_lciHelp.Name = "m_lciHelp";
            m_lciHelp.Size = new Size(130, 25);
            m_lciHelp.Text = "m_lciHelp";
            m_lciHelp.TextSize = new Size(0, 0);
            m_lciHelp.TextToControlDistance = 0;
            m_lciHelp.TextVisible = false;
            // 
            // m_emptyBufferToolTip
            // 
            m_emptyBufferToolTip.AutoPopDelay = 10000;
            m_emptyBufferToolTip.InitialDelay = 100;
            m_emptyBufferToolTip.IsBalloon = true;
            m_emptyBufferToolTip.ReshowDelay = 100;
            m_emptyBufferToolTip.ToolTipIcon = ToolTipIcon.Info;
            m_emptyBufferToolTip.ToolTipTitle = "Empty buffer at start";
            // 
            // LiveEventTimeCriterionControl
            // 
            AutoScaleDimensions = new SizeF(6.0f, 13.0f);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            Controls.Add(m_pnlLiveEventTimeCriterionControl);
            Name = "LiveEventTimeCriterionControl";
            Size = new Size(280, 85);
            EnabledChanged += OnLiveTimeRangeEnableChanged;
            ((ISupportInitialize)(m_pnlLiveEventTimeCriterionControl)).EndInit();
            m_pnlLiveEventTimeCriterionControl.ResumeLayout(false);
            ((ISupportInitialize)(m_lcLive)).EndInit();
            m_lcLive.ResumeLayout(false);
            ((ISupportInitialize)(m_optBufferSize.Properties)).EndInit();
            ((ISupportInitialize)(m_optStartWithEmptyBuffer.Properties)).EndInit();
            ((ISupportInitialize)(m_cmbBufferSize.Properties)).EndInit();
            ((ISupportInitialize)(m_cmbBufferDurationType.Properties)).EndInit();
            ((ISupportInitialize)(m_optBufferDuration.Properties)).EndInit();
            ((ISupportInitialize)(m_txtBufferDuration.Properties)).EndInit();
            ((ISupportInitialize)(m_lcgLiveGroup)).EndInit();
            ((ISupportInitialize)(m_lciBufferSize)).EndInit();
            ((ISupportInitialize)(m_lciSizeCombo)).EndInit();
            ((ISupportInitialize)(m_lciBufferDuration)).EndInit();
            ((ISupportInitialize)(m_lciEvents)).EndInit();
            ((ISupportInitialize)(m_lciDuration)).EndInit();
            ((ISupportInitialize)(m_lciUnits)).EndInit();
            ((ISupportInitialize)(m_lciStart)).EndInit();
            ((ISupportInitialize)(m_lciHelp)).EndInit();
            ResumeLayout(false);
        }
        #endregion

        #region Fields
        private PanelControl m_pnlLiveEventTimeCriterionControl;
        private CheckEdit m_optBufferSize;
        private ImageComboBoxEdit m_cmbBufferSize;
        private ImageComboBoxEdit m_cmbBufferDurationType;
        private TextEdit m_txtBufferDuration;
        private CheckEdit m_optBufferDuration;
        private LabelControl m_lblEvents;
        private CheckEdit m_optStartWithEmptyBuffer;
        private LabelControl m_lblHelp;
        private LayoutControl m_lcLive;
        private LayoutControlGroup m_lcgLiveGroup;
        private LayoutControlItem m_lciBufferSize;
        private LayoutControlItem m_lciSizeCombo;
        private LayoutControlItem m_lciEvents;
        private LayoutControlItem m_lciBufferDuration;
        private LayoutControlItem m_lciDuration;
        private LayoutControlItem m_lciUnits;
        private LayoutControlItem m_lciStart;
        private LayoutControlItem m_lciHelp;
        private ToolTip m_emptyBufferToolTip;
        private IContainer components;
        private const string DEFAULT_DURATION = "30";
        #endregion
    }
}

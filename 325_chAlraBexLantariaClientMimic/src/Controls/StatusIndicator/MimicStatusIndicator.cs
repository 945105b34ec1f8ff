/*
 * Shows one button per mimic severity level, each labelled with how many of the associated data
 * entities are currently at that level. Dropping an active device or machine train onto the
 * control makes it the single configuration node, which then drives the button colors, tooltips
 * and the automatic caption. Model property changes are moved onto the UI thread by
 * ModelPropertyChanged and then handled in ProcessPropertyChange, which updates the caption,
 * button visibility and counts. A counts change also updates HighestAlarmSeverityLevel, whose
 * setter raises HighestAlarmSeverityLevelChanged. Clicking a button records its level and either
 * opens the navigation context menu or posts a message to show that level's events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Messaging;
using ch.AlraBex.Lantaria.Client.Mimic.Common;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Properties;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using EventArgs = System.EventArgs;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.StatusIndicator
{
    [Serializable]
    public partial class MimicStatusIndicator : BaseMimicConfigurationNodeComponent, IMimicRuntimeComponent, IMimicEventsSubscriber, IMimicAlarmSeverityComponent
    {
        #region Events
        /// <summary>
        /// Occurs when the highest alarm severity level of this component changes.
        /// </summary>
        public event EventHandler<IMimicAlarmSeverityComponent, EventArgs> HighestAlarmSeverityLevelChanged;
        #endregion

        #region Fields
        /// <summary>
        /// Holds caption, caption behavior, visibility map and counts; the same instance is handed
        /// to the base Model and to the type descriptor, and SetValue routes model-declared
        /// descriptors to it.
        /// </summary>
        private readonly MimicStatusIndicatorModel _model;
        private readonly ICustomTypeDescriptor _typeDescriptor;

        /// <summary>
        /// Level of the most recently clicked button, set in SeverityClicked and read by
        /// InvokeShowEventsMessage; until the first click it is the enum's default value.
        /// </summary>
        private MimicSeverityLevel _level;

        /// <summary>
        /// Null until a counts update supplies a value from the model; compared in the setter so
        /// the change event is raised only on real changes.
        /// </summary>
        private SeverityLevel? _highestAlarmSeverityLevel;

        /// <summary>
        /// Cache for SeverityButtons; it holds only the seven levels that map to a SeverityLevel,
        /// so the faulty and disabled buttons keep their designer colors and the fixed tooltips set
        /// in the constructor.
        /// </summary>
        private Dictionary<SeverityLevel, Button> _severityButtons;
        /// <summary>
        /// Cache for AllButtons, covering all nine buttons; used for tagging, default texts, counts
        /// and sizing.
        /// </summary>
        private Dictionary<MimicSeverityLevel, Button> _allButtons;
        #endregion

        #region Properties
        /// <summary>
        /// Gets a mapping from severity level to the respective button for the current button's colors.
        /// </summary>
        private Dictionary<SeverityLevel, Button> SeverityButtons
        {
            get
            {
                // Built on first access, so it must not be read before InitializeComponent, or it
                // would capture null buttons. If two mimic levels converted to the same
                // SeverityLevel, the collection initializer would throw on the duplicate key.
                _severityButtons ??= new Dictionary<SeverityLevel, Button>
                {
                    {MimicHelper.MimicLevelToSeverityLevel(MimicSeverityLevel.Severity0), m_btnSeverity0},
                    {MimicHelper.MimicLevelToSeverityLevel(MimicSeverityLevel.Severity1), m_btnSeverity1},
                    {MimicHelper.MimicLevelToSeverityLevel(MimicSeverityLevel.Severity2), m_btnSeverity2},
                    {MimicHelper.MimicLevelToSeverityLevel(MimicSeverityLevel.Severity3), m_btnSeverity3},
                    {MimicHelper.MimicLevelToSeverityLevel(MimicSeverityLevel.Severity4), m_btnSeverity4},
                    {MimicHelper.MimicLevelToSeverityLevel(MimicSeverityLevel.Unknown), m_btnSeverityUnknown},
                    {MimicHelper.MimicLevelToSeverityLevel(MimicSeverityLevel.NotApplicable), m_btnSeverityNotApplicable},
                };

                return _severityButtons;
            }
        }

        /// <summary>
        /// Gets a mapping from Mimic severity level to the respective button.
        /// </summary>
        private Dictionary<MimicSeverityLevel, Button> AllButtons
        {
            get
            {
                // Button order here is the order UpdateCounts writes texts in; each key is also
                // stored as that button's Tag by the constructor.
                _allButtons ??= new Dictionary<MimicSeverityLevel, Button>
                {
                    {MimicSeverityLevel.Severity0, m_btnSeverity0},
                    {MimicSeverityLevel.Severity1, m_btnSeverity1},
                    {MimicSeverityLevel.Severity2, m_btnSeverity2},
                    {MimicSeverityLevel.Severity3, m_btnSeverity3},
                    {MimicSeverityLevel.Severity4, m_btnSeverity4},
                    {MimicSeverityLevel.Unknown, m_btnSeverityUnknown},
                    {MimicSeverityLevel.NotApplicable, m_btnSeverityNotApplicable},
                    {MimicSeverityLevel.FaultySpeed, m_btnSeverityFaulty},
                    {MimicSeverityLevel.Disabled, m_btnSeverityDisabled}
                };

                return _allButtons;
            }
        }
        #endregion

        #region IMimicAlarmSeverityComponent Implementation
        /// <summary>
        /// Gets the highest alarm severity level contained in the current mimic instance.
        /// </summary>
        public SeverityLevel? HighestAlarmSeverityLevel
        {
            get { return _highestAlarmSeverityLevel; }
            private set
            {
                // Nullable equality treats null to null as unchanged, so no event is raised while
                // the value stays null.
                if (_highestAlarmSeverityLevel == value)
                {
                    return;
                }

                _highestAlarmSeverityLevel = value;
                NotifyHighestAlarmSeverityChanged();
            }
        }
        #endregion
        
        #region Overrides
        public override string ComponentName => Properties.Resources.MimicStatusIndicatorToolLabel;

        public override ICustomTypeDescriptor CustomTypeDescriptor => _typeDescriptor;

        /// <summary>
        /// When true, a left click on a severity button opens the navigation menu instead of
        /// showing events.
        /// </summary>
        public override bool HasLmbContextMenu => NavigationTargets.Count > 0;
        #endregion
        
        #region User properties visible in user interface
        /// <summary>
        /// Gets the name of the associated configuration node.
        /// </summary>
        [MimicUserProperty("StatusIndicatorAssociatedVariable")]
        [Category("General")]
        public string AssociatedVariable
        {
            get
            {
                // Only the first configuration node counts; HandleDrop always stores exactly one.
                var dataEntity = ConfigurationNodes.FirstOrDefault();
                return dataEntity == null 
                           ? Properties.Resources.MimicValueIndicator_AssociatedVariable_No_associated_data_entity 
                           : dataEntity.Name;
            }
        }

        /// <summary>
        /// Gets/sets the background-color of the indicator.
        /// </summary>
        [MimicUserProperty("BackgroundColor")]
        [Category("General")]
        [Editor(typeof(ColorPropertyEditor), typeof(UITypeEditor))]
        public Color BackgroundColor
        {
            get => BackColor;
            set => BackColor = value;
        }

        /// <summary>
        /// Gets/sets the foreground-color of the label.
        /// </summary>
        [MimicUserProperty("ForegroundColor")]
        [Category("General")]
        [Editor(typeof(ColorPropertyEditor), typeof(UITypeEditor))]
        public Color ForegroundColor
        {
            get => ForeColor;
            set => ForeColor = value;
        }
        #endregion

        #region Constructors
        public MimicStatusIndicator()
        {
            // Must run first: every button field is null until the designer code creates it, and
            // the lazy button maps capture whatever the fields hold at first access.
            InitializeComponent();

            _model = new MimicStatusIndicatorModel();
            Model = _model;

            // Replaces the designer texts with the resource's default status text until counts
            // arrive.
            InitializeButtonsWithDefaultText();

            foreach (var kvp in AllButtons)
            {
                // SeverityClicked casts this Tag back to MimicSeverityLevel to learn which level
                // was clicked.
                kvp.Value.Tag = kvp.Key;
            }

            _typeDescriptor = new MimicStatusIndicatorTypeDescriptor(this, _model);

            // With no node, each button falls back to its level's default color and name.
            UpdateSeverityButtons(ConfigurationNodes.FirstOrDefault());
            // Applies the model's visibility map and then adapts button sizes.
            UpdateVisibility();

            m_toolTip.SetToolTip(m_btnSeverityFaulty, Properties.Resources.StatusIndicatorSeverity_SpeedReferenceFault);
            m_toolTip.SetToolTip(m_btnSeverityDisabled, Properties.Resources.StatusIndicatorSeverity_DataEntitiesDisabled);

            // From here on, every model property change reaches ProcessPropertyChange.
            _model.PropertyChanged += ModelPropertyChanged;

            // Together with AllPaintingInWmPaint, painting goes through an off-screen buffer to
            // reduce flicker when counts refresh.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        }

        protected override void Dispose(bool disposing)
        {
            // Detaches the handler so the model keeps no reference back to this control.
            _model.PropertyChanged -= ModelPropertyChanged;
            m_toolTip.Dispose();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region SetValue - needed because the properties are in different classes
        public override void SetValue(PropertyDescriptor descriptor, object value)
        {
            object instance = this;
            // Property descriptors declared on the model type must be applied to _model, because
            // applying them to the control would target an object of the wrong type; every other
            // descriptor is applied to the control itself.
            if (descriptor.ComponentType == typeof(MimicStatusIndicatorModel))
            {
                instance = _model;
            }
            descriptor.SetValue(instance, value);
        }
        #endregion

        #region Event-Handling

        /// <summary>
        /// Posts the message to the mimic designer/mimic client to display the mimic user control.
        /// </summary>
        public void InvokeShowEventsMessage()
        {
            // Nothing is posted until data entities are loaded and Counts has an entry for the
            // clicked level; Counts is only filled by the refresh timer, so a click before the
            // first tick does nothing.
            if ((_dataEntities == null) ||(_model.Counts == null)|| !_model.Counts.ContainsKey(_level))
            {
                return;
            }

            // The message carries the list of entity ids at the clicked level, taken from the
            // per-tick copy in Counts.
            var msg = new MimicShowEventsMessage(this, ConfigurationNodes.FirstOrDefault(), _level, _dataEntities, _model.Counts[_level]);
            MimicMessageLoop.Instance.PostMessage(msg);
        }

        /// <summary>
        /// Performs navigation to the first target specified for this status indicator.
        /// </summary>
        public void InvokeNavigationMessage()
        {
            // Simulates a single left click at the origin so the standard navigation path can be
            // reused.
            PostNavigationMessages(this, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
        }

        public override void Deserialized()
        {
            _model.Deserialized();
        }

        public override void Serializing()
        {
            _model.Serializing();
        }

        /// <inheritdoc />
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Clicks on anything except the severity buttons navigate; the buttons are handled by
            // SeverityClicked instead.
            PrepareNavigationEvents(PostNavigationMessages, c => c is not Button);
        }

        private void InitializeButtonsWithDefaultText()
        {
            // Also called when the configuration nodes change, so old counts are not shown for a
            // new node.
            AllButtons.Values.ForEach(b => b.Text = Properties.Resources.MimicStatusIndicatorDefaultStatus);
        }
        #endregion

        #region Internal logic
        private void ModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Model changes can be raised on a non-UI thread; BeginInvoke queues the update
            // asynchronously so the raising thread is not blocked.
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => ProcessPropertyChange(e)));
            }
            else
            {
                ProcessPropertyChange(e);
            }
        }

        private void ProcessPropertyChange(PropertyChangedEventArgs e)
        {
            // ReSharper disable once SwitchStatementMissingSomeCases
            switch (e.PropertyName)
            {
                case nameof(_model.Data):
                    // A manual caption is never overwritten; an automatic caption follows the
                    // first node's name.
                    if (_model.CaptionBehavior == MimicAutomaticManual.Automatic)
                    {
                        var configurationNode = ConfigurationNodes.FirstOrDefault();
                        if (configurationNode != null)
                        {
                            _model.Caption = configurationNode.Name;
                        }
                    }
                    break;
                case nameof(_model.Counts):
                    // Texts are written before the highest level is propagated, so subscribers see
                    // an up-to-date control.
                    UpdateCounts();
                    HighestAlarmSeverityLevel = _model.HighestAlarmSeverityLevel;
                    break;
                case nameof(_model.SeverityVisibilityMap):
                    UpdateVisibility();
                    break;
                case nameof(_model.ShowCaption):
                    m_lblCaption.Visible = _model.ShowCaption;
                    break;
                case nameof(_model.Caption):
                    m_lblCaption.Text = _model.Caption;
                    break;
            }
        }

        private void UpdateVisibility()
        {
            // Only the first map in the collection is used; if it is missing or empty, visibility
            // stays as it is but sizes are still adapted.
            var map = _model.SeverityVisibilityMap.FirstOrDefault();

            if (map == null || map.Count == 0)
            {
                AdaptButtonsSize();
                return;
            }

            foreach (var kvp in map)
            {
                // ReSharper disable once SwitchStatementMissingSomeCases
                switch (kvp.Key)
                {
                    case MimicSeverityLevel.Severity0:
                        m_btnSeverity0.Visible = kvp.Value;
                        break;
                    case MimicSeverityLevel.Severity1:
                        m_btnSeverity1.Visible = kvp.Value;
                        break;
                    case MimicSeverityLevel.Severity2:
                        m_btnSeverity2.Visible = kvp.Value;
                        break;
                    case MimicSeverityLevel.Severity3:
                        m_btnSeverity3.Visible = kvp.Value;
                        break;
                    case MimicSeverityLevel.Severity4:
                        m_btnSeverity4.Visible = kvp.Value;
                        break;
                    case MimicSeverityLevel.NotApplicable:
                        m_btnSeverityNotApplicable.Visible = kvp.Value;
                        break;
                    case MimicSeverityLevel.Unknown:
                        m_btnSeverityUnknown.Visible = kvp.Value;
                        break;
                    case MimicSeverityLevel.Disabled:
                        m_btnSeverityDisabled.Visible = kvp.Value;
                        break;
                    case MimicSeverityLevel.FaultySpeed:
                        m_btnSeverityFaulty.Visible = kvp.Value;
                        break;
                    default:
                        // Any level without a case here throws, so a new MimicSeverityLevel value
                        // needs its own case.
                        throw new ArgumentOutOfRangeException();
                }
            }

            AdaptButtonsSize();
        }

        private void UpdateCounts()
        {
            // Without a node the buttons keep their default text.
            if (!ConfigurationNodes.Any())
            {
                return;
            }

            foreach (var kvp in AllButtons)
            {
                var level = kvp.Key;
                var button = kvp.Value;
                // Counts is copied from a dictionary that has one list for every enum value, so
                // each AllButtons key is present; Refresh repaints at once instead of waiting for
                // the next paint cycle.
                button.Text = _model.Counts[level].Count.ToString();
                button.Refresh();
            }
        }

        private static bool CanDropNode(IConfigurationNode node)
        {
            // Only active devices and machine trains are accepted; GetDataEntities knows how to
            // collect entities for exactly these two kinds.
            return node != null 
                && node.IsActive 
                && (node is IDevice || node is MachineTrain);
        }

        public override void HandleDrop(DragDropArgs args)
        {
            // Only the first dropped node is considered, and it replaces any earlier association.
            var node = args.ConfigurationNodes.FirstOrDefault();
            if (node != null)
            {
                if (CanDropNode(node))
                {
                    ConfigurationNodes = new[]{node};

                    if (_model.CaptionBehavior == MimicAutomaticManual.Automatic)
                    {
                        _model.Caption = node.Name;
                    }

                    UpdateSeverityButtons(node);
                    return;
                }
            }

            // Reached for an empty drop as well as for an unsupported or inactive node.
            LantariaMessageBox.ShowWarning(this, Properties.Resources.MimicStatusIndicatorNodeNotSupported);
        }

        private void UpdateSeverityButtons(IConfigurationNode node)
        {
            UpdateColors(node);
            UpdateTooltips(node);
        }

        private void UpdateColors(IConfigurationNode node)
        {
            foreach (var kvp in SeverityButtons)
            {
                var level = kvp.Key;
                var button = kvp.Value;

                // With a node, the color comes from the node's root configuration for that level;
                // without one, it is the level's built-in color.
                button.BackColor = node == null
                                       ? level.GetColor()
                                       : node.Root.GetSeverityColor(level);
            }
        }

        private void UpdateTooltips(IConfigurationNode node)
        {
            foreach (var kvp in SeverityButtons)
            {
                var level = kvp.Key;
                var button = kvp.Value;
                // Same fallback as the colors: the root's name for the level, or the level's own
                // name.
                m_toolTip.SetToolTip(button, node == null
                                                 ? level.GetName(true)
                                                 : node.Root.GetSeverityName(level, true));
            }
        }

        private void SeverityClicked(object sender, EventArgs e)
        {
            if (sender is Button button)
            {
                _level = (MimicSeverityLevel)button.Tag;

                if (HasLmbContextMenu)
                {
                    // Converts the screen cursor position into button coordinates so the menu
                    // opens where the user clicked.
                    var clientPoint = button.PointToClient(Control.MousePosition);
                    PostShowContextMenuMessages(button,
                                                new MouseEventArgs(MouseButtons.Left, 1, clientPoint.X, clientPoint.Y, 0));
                }
                else
                {
                    InvokeShowEventsMessage();
                }
            }
        }

        /// <summary>
        /// Notifies registered event subscribers that the highest alarm severity level of this component has changed.
        /// </summary>
        private void NotifyHighestAlarmSeverityChanged()
        {
            // Only called from the HighestAlarmSeverityLevel setter, after the value has actually
            // changed.
            HighestAlarmSeverityLevelChanged?.Invoke(this, new ch.AlraBex.Lantaria.EventArgs<IMimicAlarmSeverityComponent>(this));
        }

        /// <summary>
        /// Resize handler to update the button size.
        /// </summary>
        private void OnResize(object sender, EventArgs e)
        {
            AdaptButtonsSize();
        }

        /// <summary>
        /// Adapts the button sizes based on the indicator's size and the amount of buttons.
        /// The buttons are enlarged when the indicator offers more area than the visible buttons need.
        /// </summary>
        private void AdaptButtonsSize()
        {
            // Example: with nine visible buttons the required area is 18432; at 195x65 (12675)
            // nothing changes, while at 400x300 (120000) the ratio is about 6.51, its square root
            // about 2.55, and each button becomes 81 pixels square.
            var indicatorHeight = Size.Height;
            var indicatorWidth = Size.Width;

            var visibleButtons = AllButtons.Values.Count(b => b.Visible);

            // -> area needed by the visible buttons at their normal size
            var requiredArea = 2048 * visibleButtons;
            var indicatorArea = indicatorHeight * indicatorWidth;

            // A zero required area (no visible button) is excluded so the division cannot divide
            // by zero; when the area is not larger, sizes are left as they are.
            if (requiredArea > 0 && indicatorArea > requiredArea)
            {
                // -> scale the normal button extent by the square root of the area ratio
                var newButtonLength = (int)(32d * Math.Sqrt((double)indicatorArea / requiredArea));
                // Hidden buttons are resized too, so they already fit if they become visible
                // later.
                foreach (var btn in AllButtons.Values)
                {
                    btn.Size = new Size(newButtonLength, newButtonLength);
                }
            }
        }
        #endregion
    }
}

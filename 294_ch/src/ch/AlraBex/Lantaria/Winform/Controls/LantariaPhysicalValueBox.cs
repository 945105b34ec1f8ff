/*
 * Implements an editor control that shows a physical value as a number in a text box and a unit in
 * a combo box, plus an angle-convention combo for angles and accept/reject buttons at the right. A
 * nested Context owns a Data record with two sides: the real number, unit and convention that
 * Value returns, and the displayed number, unit and convention the widgets show. User actions go
 * from the widget handlers into Context setters. Those setters update Data and call the control's
 * Context callbacks to refresh the widgets. The callbacks raise _isLoopEvent so the change events
 * they cause are not fed back. SuspendEvents and ResumeEvents batch changes by comparing a Data
 * snapshot, and a right-click menu converts the value into other units of the combo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace ch.AlraBex.Lantaria.Winform.Controls
{
    /// <summary>
    /// DevExpress BaseEdit whose EditValue is a PhysicalValue. The static constructor registers the
    /// repository item so that EditorTypeName resolves before any instance is built.
    /// </summary>
    public class LantariaPhysicalValueBox : BaseEdit
    {
        #region Fields

        /// <summary>
        /// Width the accept/reject panel takes in read mode, where it is 0 otherwise. It is also
        /// the minimum width of the unit panel in the value split.
        /// </summary>
        private const int ACCEPTANCE_LABEL_WIDTH = 50;
        public const string EDITOR_TYPE_NAME = "LantariaPhysicalValueBox";

        /// <summary>
        /// Convert-to group that was last put into the text box's own context menu. It is kept so
        /// the next BeforeShowMenu can take it out before inserting a freshly built one.
        /// </summary>
        private DXButtonGroupItem _convertToButtonGroupItem;
        /// <summary>
        /// Roundable conversion waiting for confirmation. ProcessCmdKey applies it on Enter and
        /// clears it on every key press, so it only survives until the next key.
        /// </summary>
        private DXMenuItem _lastConvertibleMenuItem;
        /// <summary>
        /// Reused popup for right-clicks on the combos; its items are replaced every time it opens.
        /// </summary>
        private readonly DXPopupMenu _popupMenu;
        private readonly Context _context;
        /// <summary>
        /// True while a Context callback writes into the widgets. The widgets' change handlers test
        /// it and skip sending those writes back into the Context, which would otherwise loop.
        /// </summary>
        private bool _isLoopEvent;
        /// <summary>
        /// Warning balloon asking the user to press Enter before a rounded conversion is applied.
        /// CancelPendingConversion hides it.
        /// </summary>
        private readonly ToolTip _conversionToolTip;

        #endregion

        #region Constructors

        public LantariaPhysicalValueBox()
        {
            InitializeComponent();
            // With AutoSize off, the text box follows the height its docking gives it instead of
            // sizing itself.
            m_txtValue.AutoSize = false;

            // A committed number in the text box becomes the real value through OnNumberValidated.
            m_txtValue.NumberValidated += OnNumberValidated;
            // Each time the text box's context menu opens, the Convert-to group is rebuilt and
            // inserted.
            m_txtValue.Properties.BeforeShowMenu += OnPropertiesBeforeShowMenu;

            m_txtValue.MenuManager = new StandardExMenuManager();

            // A right-click on either combo opens only the Convert-to group, through OnMouseDown.
            m_cmbUnit.MouseDown += OnMouseDown;
            m_cmbAngleConvention.MouseDown += OnMouseDown;

            // The convention items are filled before the Context is created, because the Context
            // constructor already selects a convention in that combo through
            // OnAngleConventionChanged.
            if (DesignMode == false)
            {
                InitializeAngleConventionComboBox();
                _context = new Context(this);
            }
            // Seeds the Context with the quantity held by the repository item, which rebuilds the
            // unit list.
            _context.PhysicalQuantity = Properties.PhysicalQuantity;

            Properties.PropertiesChanged += OnProperties_PropertiesChanged;

            // Created once and refilled per right-click in OnMouseDown.
            _popupMenu = new DXPopupMenu();
            _conversionToolTip = new ToolTip
            {
                AutoPopDelay = 0,
                InitialDelay = 0,
                IsBalloon = true,
                ToolTipIcon = ToolTipIcon.Warning,
                ShowAlways = true,
                UseAnimation = true,
                UseFading = true,
                ToolTipTitle = ch.AlraBex.Lantaria.Winform.Properties.Resources.Value_rounded
            };
        }

        static LantariaPhysicalValueBox()
        {
            // Runs once per type, before the first instance exists, so the repository item is
            // registered when the editor name is first looked up.
            LantariaRepositoryItemPhysicalValueBox.RegisterCustomEdit();
        }
        #endregion

        #region Public properties

        /// <summary>
        /// Raised last by NotifyValueChanged, after IsModified is set and the base EditValueChanged
        /// is raised.
        /// </summary>
        public event EventHandler ValueChanged;


        /// <summary>
        /// Read only when the layout switches in OnIsAngleValueChanged. Setting it later has no
        /// effect until angle mode changes again.
        /// </summary>
        public bool HideAngleConventionPart { get; set; }

        public override string EditorTypeName
        {
            // Same constant that the repository item registers the editor under, so both sides
            // agree on the name.
            get { return LantariaRepositoryItemPhysicalValueBox.CUSTOM_LANTARIA_EDIT_NAME; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new LantariaRepositoryItemPhysicalValueBox Properties
        {
            get
            {
                // The as-cast yields null if the base holds a repository item of another type.
                return base.Properties as LantariaRepositoryItemPhysicalValueBox;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override object EditValue
        {
            get
            {
                return Value;
            }
            set
            {
                Value = value as PhysicalValue;
            }
        }

        public PhysicalQuantity PhysicalQuantity
        {
            get
            {
                return _context.PhysicalQuantity;
            }
            // Rebuilds the unit list through the Context and then reports a change even if the
            // real value stayed the same.
            set
            {
                _context.PhysicalQuantity = value;
                NotifyValueChanged();
                Refresh();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PhysicalValue Value
        {
            get
            {
                // Null before a Context exists, or when no real unit is set, for example after
                // loading a value whose unit belongs to another units group.
                return _context?.RealValue;
            }
            set
            {
                if (_context != null)
                {
                    // Suspending lets Initialize and the convention change reach the widgets as
                    // one batch, restricted to what differs from the snapshot, in
                    // ResumeEvents(true).
                    _context.SuspendEvents();
                    _context.Initialize(value);
                    // An AngleValue shows in its own convention; anything else falls back to the
                    // default convention.
                    _context.DisplayedAngleConvention = (value as AngleValue)?.Convention ?? AngleConvention.DefaultConvention;
                    _context.ResumeEvents(true);
                    // For null, OnNumberValidated re-reads the text box. The parsed number becomes
                    // the real value in the displayed unit, and ValueChanged fires as for a user
                    // entry.
                    if (value == null)
                    {
                        OnNumberValidated(this, new NumberValidatingEventArgs(false, null, null));
                    }
                }
            }
        }

        public ScientificNotationOption AllowScientificNotationDisplay
        {
            get { return m_txtValue.ScientificNotationDisplayOption; }
            set { m_txtValue.ScientificNotationDisplayOption = value; }
        }

        public bool UseDefaultLookAndFeel
        {
            get { return m_txtValue.UseDefaultLookAndFeel; }
            set {
                // On the base of the binding, the property Properties.LookAndFeel.UseDefaultLookAndFeel becomes false
                Properties.LookAndFeel.UseDefaultLookAndFeel = value;
                // Each child editor has its own look-and-feel settings, so the flag is copied into
                // every one of them.
                m_txtValue.UseDefaultLookAndFeel = value;
                m_cmbUnit.Properties.LookAndFeel.UseDefaultLookAndFeel = value;
                m_cmbAngleConvention.Properties.LookAndFeel.UseDefaultLookAndFeel = value;
                m_splitPhysicalValue.LookAndFeel.UseDefaultLookAndFeel = value;
                m_splitAngleConvention.LookAndFeel.UseDefaultLookAndFeel = value;
            }
        }

        #endregion

        #region Overrides of BaseEdit

        /// <summary>
        /// Commits the text box's pending text through its own Validate, then restores the
        /// selection as closely as the new text allows. This lets a value that was reformatted on
        /// commit keep the user's highlight.
        /// </summary>
        public void Validate()
        {
            // avoid devexpress magic conversion
            CancelPendingConversion();

            // Selection and length are taken before committing because committing may rewrite the
            // text.
            var selectedText = m_txtValue.SelectedText;
            var selectionStart = m_txtValue.SelectionStart;
            var selectionLength = m_txtValue.SelectionLength;

            var textLength = m_txtValue.Text.Length;
            
            // text has been wrongly changed so, we want to keep the selection as it was before
            m_txtValue.Validate();

            // Same length is taken as "text kept its form", and the old selection is restored
            // exactly. For example, "1.50" committed as "1.50" keeps a selection of 2 characters
            // starting at 2.
            if (textLength == m_txtValue.Text.Length)
            {
                m_txtValue.SelectionStart = selectionStart;
                m_txtValue.SelectionLength = selectionLength;
                return;
            }

            // all text has been selected so, we want to keep it all selected
            if (textLength == selectionLength)
            {
                m_txtValue.SelectionStart = selectionStart;
                m_txtValue.SelectionLength = m_txtValue.Text.Length;
            }

            // text has been changed but we try to keep the selection
            else if (m_txtValue.Text.ToUpperInvariant().Contains(selectedText.ToUpperInvariant()))
            {
                // Upper-casing both sides makes the search case-insensitive, and the last
                // occurrence wins. If the selected text no longer appears anywhere, the selection
                // stays as the text box left it.
                m_txtValue.SelectionStart = m_txtValue.Text.ToUpperInvariant().LastIndexOf(selectedText.ToUpperInvariant(), StringComparison.InvariantCulture);
                m_txtValue.SelectionLength = selectedText.Length;
            }
        }

        protected override void OnLoaded()
        {
            base.OnLoaded();
            // FindForm only returns a form once the control is parented, which is why the
            // subscription waits until the control has loaded.
            var form = FindForm();
            if (form != null)
            {
                form.Deactivate += OnFormDeactivate;
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter applies the pending roundable conversion. The cancel that follows runs for
            // every key, so the confirmation must be the very next key after choosing the menu
            // item.
            if (keyData == Keys.Enter || keyData == Keys.Return)
            {
                if (_lastConvertibleMenuItem != null)
                {
                    OnContextMenuClickValidConversion(_lastConvertibleMenuItem, EventArgs.Empty);
                }
            }
            CancelPendingConversion();
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Acts only when the repository item now holds a different, non-null quantity. The Context
        /// takes it, a real unit from another units group is replaced by the quantity's default
        /// unit, and a change is reported.
        /// </summary>
        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();

            // A null quantity on the repository item leaves the Context's quantity as it was.
            if (_context.PhysicalQuantity != Properties.PhysicalQuantity &&
                Properties.PhysicalQuantity != null)
            {
                _context.PhysicalQuantity = Properties.PhysicalQuantity;
                if (Properties.PhysicalQuantity != null)
                {
                    if (_context.RealUnit != null &&
                        !Equals(_context.PhysicalQuantity.UnitsGroup, _context.RealUnit.UnitsGroup))
                    {
                        _context.RealUnit = _context.PhysicalQuantity.DefaultUnit;
                    }
                }
                else
                {
                    _context.RealUnit = null;
                }
                NotifyValueChanged();
            }
        }
        /// <summary>
        /// Applies the same synchronisation as OnPropertiesChanged for the repository item's
        /// PropertiesChanged event, so both paths keep the Context in step.
        /// </summary>
        protected override void OnProperties_PropertiesChanged(object sender, EventArgs e)
        {
            base.OnProperties_PropertiesChanged(sender, e);

            if (_context.PhysicalQuantity != Properties.PhysicalQuantity &&
                Properties.PhysicalQuantity != null)
            {
                _context.PhysicalQuantity = Properties.PhysicalQuantity;
                if (Properties.PhysicalQuantity != null)
                {
                    if (_context.RealUnit != null &&
                        !Equals(_context.PhysicalQuantity.UnitsGroup, _context.RealUnit.UnitsGroup))
                    {
                        _context.RealUnit = _context.PhysicalQuantity.DefaultUnit;
                    }
                }
                else
                {
                    _context.RealUnit = null;
                }
                NotifyValueChanged();
            }
        }

        protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
        {
            // Commits the typed text before the base raises Validating, so handlers see the
            // committed value.
            Validate();
            base.OnValidating(e);
        }

        #endregion

        #region Private/Protected Methods

        // NOTE: don't rename this method because it is implicitly used (binding.)
        protected void SetUnitNull()
        {
            // Clears the selection. OnCmbUnitSelectedIndexChanged then sees a null SelectedItem
            // and changes nothing in the Context.
            m_cmbUnit.SelectedIndex = -1;
        }

        /// <summary>
        /// Each item shows the abbreviation and carries the convention object as its value. This
        /// lets OnAngleConventionChanged select an item by assigning the object as EditValue.
        /// </summary>
        private void InitializeAngleConventionComboBox()
        {
            m_cmbAngleConvention.Properties.Items.Clear();
            foreach (var convention in AngleConvention.StandardConventions)
            {
                m_cmbAngleConvention.Properties.Items.Add(new ImageComboBoxItem(convention.Abbreviation, convention));
            }
        }

        /// <summary>
        /// Order matters for listeners: the control is marked modified first, then the base
        /// EditValueChanged is raised, then ValueChanged. An override that skips the base call
        /// loses both events.
        /// </summary>
        protected virtual void NotifyValueChanged()
        {
            IsModified = true;
            RaiseEditValueChanged();
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Drops the confirmation balloon and the pending roundable conversion together, so Enter
        /// can no longer apply it.
        /// </summary>
        private void CancelPendingConversion()
        {
            _conversionToolTip.Hide(this);
            _lastConvertibleMenuItem = null;
        }

        /// <summary>
        /// Builds the Convert-to submenu with one entry for each unit other than the selected one,
        /// captioned with the value as the box would show it in that unit. A value the text box can
        /// represent gets a direct click handler, a value it can only show rounded gets one that
        /// waits for Enter, and any other value is left out. Returns null with fewer than two units
        /// or when no entry qualifies.
        /// </summary>
        private DXButtonGroupItem BuildContextButtonGroupItem()
        {
            if (m_cmbUnit?.Properties?.Items != null && m_cmbUnit.Properties.Items.Count > 1)
            {
                // Commits any typed text first, so the conversions start from the number currently
                // in the box.
                Validate();
                DXButtonGroupItem buttonGroupItem = new DXButtonGroupItem { Caption = ch.AlraBex.Lantaria.Winform.Properties.Resources.LantariaPhysicalValueBox_CreateCustomContextMenu_Convert_to };

                foreach (ImageComboBoxItem item in m_cmbUnit.Properties.Items)
                {
                    if (!(item.Equals(m_cmbUnit.SelectedItem)))
                    {
                        Unit unit = item.Value as Unit;
                        if (unit != null)
                        {
                            // Conversion starts from the real value, not the displayed one, so
                            // chaining conversions does not pile up rounding.
                            var convertedValue = _context.GetConvertedValue(unit);
                            // Fixed six decimals in the application culture; for example 1.5
                            // becomes "1.500000" where the decimal separator is a dot.
                            var convertedValueString = convertedValue.ToString("F6", LantariaCultureInfo.CurrentCulture);
                            bool isConvertible = m_txtValue.IsNumberValidRepresentable(convertedValueString);
                            // displayedValue is the text as the box would show it, and it goes
                            // into the caption for both kinds of entry.
                            bool isValueRoundable = m_txtValue.IsValueRoundable(convertedValueString, out var displayedValue);
                            var caption = displayedValue + @" " + item.Description;

                            if (isConvertible)
                            {
                                buttonGroupItem.Items.Add(CreateContextMenuDxMenuItem(item, caption, OnContextMenuClickValidConversion));
                            }
                            else if (isValueRoundable)
                            {
                                buttonGroupItem.Items.Add(CreateContextMenuDxMenuItem(item, caption, OnContextMenuClickRoundableConversion));
                            }
                        }
                    }
                }
                return buttonGroupItem.Items.Count > 0 ? buttonGroupItem : null;
            }
            else
            {
                return null;
            }
        }

        private static DXMenuItem CreateContextMenuDxMenuItem(object tag, string caption, EventHandler onClickEventHandler = null, Image image = null)
        {
            // Tag holds the combo item, and the click handlers get the Unit back through it.
            var dxMenuItem = new DXMenuItem
            {
                Tag = tag,
                Image = image,
                Caption = caption,
            };
            if (onClickEventHandler != null)
            {
                dxMenuItem.Click += onClickEventHandler;
            }
            return dxMenuItem;
        }

        private void OnPropertiesBeforeShowMenu(object sender, BeforeShowMenuEventArgs e)
        {
            // need to remove the previous items to cancelled (when pressing Esc.)
            if (_convertToButtonGroupItem != null)
            {
                e.Menu.Items.Remove(_convertToButtonGroupItem);
            }

            // Rebuilt on every opening so the captions reflect the current number.
            _convertToButtonGroupItem = BuildContextButtonGroupItem();
            if (_convertToButtonGroupItem != null)
            {
                // Goes first in the menu, and the item after it gets a separator line so the group
                // stands apart from the text box's own items.
                e.Menu.Items.Insert(0, _convertToButtonGroupItem);

                if (e.Menu.Items.Count > 1)
                {
                    e.Menu.Items[1].BeginGroup = true;
                }
            }
            else
            {
                // After an earlier group was removed, the item that followed it is now first and
                // still carries the separator flag set then, so the flag is cleared.
                if (e.Menu.Items.Count > 0)
                {
                    e.Menu.Items[0].BeginGroup = false;
                }
            }
        }

        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            // Shows the group at the mouse point through the text box's menu manager. Nothing
            // opens when there is nothing to convert.
            if (e.Button == MouseButtons.Right)
            {
                Control control = sender as Control;
                if (control != null)
                {
                    var convertToButtonGroupItem = BuildContextButtonGroupItem();
                    if (convertToButtonGroupItem != null)
                    {
                        _popupMenu.Items.Clear();
                        _popupMenu.Items.Add(convertToButtonGroupItem);
                        m_txtValue.MenuManager.ShowPopupMenu(_popupMenu, control, new Point(e.X, e.Y));
                    }
                }
            }
        }

        /// <summary>
        /// Goes from Tag to combo item to Unit, switches the displayed unit and recomputes the
        /// shown number from the real value. Validate then commits the new text. Also reached from
        /// ProcessCmdKey for a confirmed roundable entry.
        /// </summary>
        private void OnContextMenuClickValidConversion(object sender, EventArgs e)
        {
            DXMenuItem item = sender as DXMenuItem;
            if (item != null)
            {
                ImageComboBoxItem cBoxItem = item.Tag as ImageComboBoxItem;
                if (cBoxItem != null)
                {
                    Unit u = cBoxItem.Value as Unit;
                    if (u != null)
                    {
                        _context.SetDisplayedUnitAndConvert(u);
                        Validate();
                    }
                }
            }
        }

        /// <summary>
        /// Does not convert yet: the entry is stored for ProcessCmdKey and the balloon asks for
        /// Enter. The balloon is anchored at the control's left edge, half its height down.
        /// </summary>
        private void OnContextMenuClickRoundableConversion(object sender, EventArgs e)
        {
            if (sender is DXMenuItem item)
            {
                _lastConvertibleMenuItem = item;
                var verticalOffset = Size.Height / 2;
                _conversionToolTip.Show(string.Empty, this, new Point(0, verticalOffset));
                _conversionToolTip.Show(string.Empty, this, new Point(0, verticalOffset));
                _conversionToolTip.Show(string.Format(ch.AlraBex.Lantaria.Winform.Properties.Resources.LantariaPhysicalValueBox_Press_Enter_to_convert, item.Caption), this, new Point(0, verticalOffset));
            }
        }

        /// <summary>
        /// A plain selection only changes the displayed unit, and the real value is converted for
        /// display. With Shift held in an editable, non-angle box, the selected unit becomes the
        /// real unit and keeps the shown number, which reinterprets the value instead of converting
        /// it: 5 shown in m, Shift-selecting km, gives 5 km. For angle values the condition always
        /// takes the display-only path.
        /// </summary>
        private void OnCmbUnitSelectedIndexChanged(object sender, EventArgs e)
        {
            if (_isLoopEvent == false && m_cmbUnit.SelectedItem != null)
            {
                Unit unit = ((ImageComboBoxItem)m_cmbUnit.SelectedItem).Value as Unit;
                if (unit != null)
                {
                    if (ReadOnly == true || (ModifierKeys & Keys.Shift) != Keys.Shift || _context.IsAngleValue)
                    {
                        _context.DisplayedUnit = unit;
                        Validate();
                    }
                    else
                    {
                        _context.RealUnit = unit;
                        NotifyValueChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Same rule as the unit combo: a plain selection only changes how the angle is displayed,
        /// and with Shift in an editable non-angle box the shown number is kept under the new
        /// convention. For angle values the condition always takes the display-only path.
        /// </summary>
        private void OnCmbAngleConventionSelectedIndexChanged(object sender, EventArgs e)
        {
            if (_isLoopEvent == false)
            {
                AngleConvention convention = ((ImageComboBoxItem)m_cmbAngleConvention.SelectedItem).Value as AngleConvention;
                if (convention != null)
                {
                    if (ReadOnly || (ModifierKeys & Keys.Shift) != Keys.Shift || _context.IsAngleValue)
                    {
                        _context.DisplayedAngleConvention = convention;
                        Validate();
                    }
                    else
                    {
                        _context.RealAngleConvention = convention;
                        NotifyValueChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Accepting commits the current text exactly as a validated number would.
        /// </summary>
        private void OnAcceptLabelClick(object sender, EventArgs e)
        {
            OnNumberValidated(sender, new NumberValidatingEventArgs(false, null, null));
        }

        private void OnRejectLabelClick(object sender, EventArgs e)
        {
            // Copies the real number, unit and convention back onto the displayed side, undoing
            // display-only conversions.
            if (_isLoopEvent == false)
            {
                _context.ShowRealValue();
            }
        }

        private void OnToolTipPopup(object sender, ToolTipControllerShowEventArgs e)
        {
            // Tooltips from the controller appear only over the convention combo, or over the unit
            // combo while the value is an angle.
            e.Show = e.SelectedControl == m_cmbAngleConvention || (_context.IsAngleValue && e.SelectedControl == m_cmbUnit);
        }

        private void OnFormDeactivate(object sender, EventArgs e)
        {
        }

        #region Context callbacks

        private void OnIsReadModeChanged(bool isReadMode)
        {
            // remove acceptance widget
            try
            {
                _isLoopEvent = true;
                // Read mode shows the accept/reject panel at ACCEPTANCE_LABEL_WIDTH; otherwise the
                // panel collapses to zero width.
                m_pnlAcceptance.Width = isReadMode ? ACCEPTANCE_LABEL_WIDTH : 0;
            }
            finally
            {
                _isLoopEvent = false;
            }
        }

        private void OnIsAngleValueChanged(bool isAngleValue)
        {
            try
            {
                _isLoopEvent = true;
                // Both split containers and their nesting are detached first, so no control is
                // added to a second parent. Angles then nest the value split in the convention
                // split's left panel, and other values put the value split alone in the main
                // panel.
                m_pnlMain.Controls.Remove(m_splitAngleConvention);
                m_pnlMain.Controls.Remove(m_splitPhysicalValue);
                m_splitAngleConvention.Panel1.Controls.Remove(m_splitPhysicalValue);
                if (isAngleValue && HideAngleConventionPart == false)
                {
                    m_splitAngleConvention.Panel1.Controls.Add(m_splitPhysicalValue);
                    m_pnlMain.Controls.Add(m_splitAngleConvention);
                }
                else
                {
                    m_pnlMain.Controls.Add(m_splitPhysicalValue);
                }
            }
            finally
            {
                _isLoopEvent = false;
            }
        }

        private void OnNumericValueChanged(float value)
        {
            try
            {
                _isLoopEvent = true;
                // Runs under the loop guard, so a NumberValidated raised by this write does not
                // turn the displayed number into a new real value.
                m_txtValue.EditValue = value;
            }
            finally
            {
                _isLoopEvent = false;
            }
        }

        /// <summary>
        /// Rebuilds the unit combo from the quantity's preferred units, or from all of its units
        /// when none are preferred. The combo then selects the given unit. Without one, it selects
        /// the default unit, or the reference unit when the default is missing or not listed.
        /// </summary>
        private void OnPhysicalQuantityOrUnitChanged(PhysicalQuantity quantity, Unit unit)
        {
            try
            {
                _isLoopEvent = true;
                m_cmbUnit.Properties.Items.Clear();
                if (quantity != null)
                {
                    List<Unit> availableUnits = new List<Unit>(quantity.PreferredUnits);
                    if (availableUnits.Count == 0)
                    {
                        availableUnits = new List<Unit>(quantity.Units);
                    }
                    else
                    {
                        // A given unit of the same group that is missing from the preferred list
                        // is appended so it can still be shown. For example, preferred m and km
                        // with unit cm gives m, km, cm, with cm selected.
                        if (unit != null && unit.UnitsGroup.Equals(quantity.UnitsGroup) &&
                            availableUnits.Contains(unit) == false)
                        {
                            availableUnits.Add(unit);
                        }
                    }

                    int i = 0;
                    foreach (var availableUnit in availableUnits)
                    {
                        var item = new ImageComboBoxItem(availableUnit.Symbol, availableUnit);
                        m_cmbUnit.Properties.Items.Add(item);
                        if (availableUnit.Equals(unit)
                            || (unit == null
                                && ((quantity.DefaultUnit != null && quantity.DefaultUnit.Equals(availableUnit))
                                    || ((quantity.DefaultUnit == null || availableUnits.Contains(quantity.DefaultUnit) == false)
                                        && quantity.ReferenceUnit.Equals(availableUnit)))))
                        {
                            m_cmbUnit.SelectedIndex = i;
                            // When no unit was given and a real convention is set, the chosen
                            // entry also becomes the real unit. Through the RealUnit setter this
                            // makes the shown number the real number in that unit.
                            if (unit == null && _context.RealAngleConvention != null)
                            {
                                _context.RealUnit = availableUnit;
                            }
                        }
                        i++;
                    }
                }
            }
            finally
            {
                _isLoopEvent = false;
            }
        }

        private void OnAngleConventionChanged(AngleConvention convention)
        {
            try
            {
                _isLoopEvent = true;
                // A null convention leaves the combo empty and falls back to the default
                // convention. The text box then follows whatever the combo holds.
                m_cmbAngleConvention.EditValue = convention;
                if (m_cmbAngleConvention.EditValue == null)
                {
                    m_cmbAngleConvention.EditValue = AngleConvention.DefaultConvention;
                }
                m_txtValue.DisplayedAngleConvention = (AngleConvention)m_cmbAngleConvention.EditValue;
            }
            finally
            {
                _isLoopEvent = false;
            }
        }

        #endregion

        #region IDisposable

        protected override void Dispose(bool disposing)
        {
            // Releases the component container; the base call disposes the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private Panel m_pnlAcceptance;
        private DevExpress.XtraEditors.SplitContainerControl m_splitAngleConvention;
        private DevExpress.XtraEditors.SplitContainerControl m_splitPhysicalValue;
        private LantariaAngleFloatTextEdit m_txtValue;
        private DevExpress.XtraEditors.ImageComboBoxEdit m_cmbUnit;
        private DevExpress.XtraEditors.ImageComboBoxEdit m_cmbAngleConvention;
        private Panel m_pnlMain;
        private System.Windows.Forms.TableLayoutPanel m_tableAcceptance;
        private DevExpress.XtraEditors.SimpleButton m_btnAccept;
        private DevExpress.XtraEditors.SimpleButton m_btnReject;
        private ToolTipController m_toolTip;
        private RepositoryItem m_repositoryItem;

        #endregion

        /// <summary>
        /// Builds the layout. The accept/reject buttons are docked right. The main panel fills the
        /// rest, with the convention split holding the value split (text box and unit combo) on the
        /// left and the convention combo on the right. The handlers above are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            var componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(LantariaPhysicalValueBox));
            this.m_repositoryItem = new DevExpress.XtraEditors.Repository.RepositoryItem();
            this.m_pnlAcceptance = new System.Windows.Forms.Panel();
            this.m_tableAcceptance = new System.Windows.Forms.TableLayoutPanel();
            this.m_btnAccept = new DevExpress.XtraEditors.SimpleButton();
            this.m_btnReject = new DevExpress.XtraEditors.SimpleButton();
            this.m_splitAngleConvention = new DevExpress.XtraEditors.SplitContainerControl();
            this.m_splitPhysicalValue = new DevExpress.XtraEditors.SplitContainerControl();
            this.m_txtValue = new ch.AlraBex.Lantaria.Winform.Controls.LantariaAngleFloatTextEdit();
            this.m_cmbUnit = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.m_cmbAngleConvention = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.m_pnlMain = new System.Windows.Forms.Panel();
            this.m_toolTip = new DevExpress.Utils.ToolTipController();
            ((System.ComponentModel.ISupportInitialize)(this.m_repositoryItem)).BeginInit();
            this.m_pnlAcceptance.SuspendLayout();
            this.m_tableAcceptance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_splitAngleConvention)).BeginInit();
            this.m_splitAngleConvention.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_splitPhysicalValue)).BeginInit();
            this.m_splitPhysicalValue.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtValue.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cmbUnit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cmbAngleConvention.Properties)).BeginInit();
            this.m_pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_repositoryItem
            // 
            this.m_repositoryItem.Name = "m_repositoryItem";
            // 
            // m_pnlAcceptance
            // 
            this.m_pnlAcceptance.Controls.Add(this.m_tableAcceptance);
            this.m_pnlAcceptance.Dock = System.Windows.Forms.DockStyle.Right;
            this.m_pnlAcceptance.Location = new System.Drawing.Point(392, 0);
            this.m_pnlAcceptance.Name = "m_pnlAcceptance";
            this.m_pnlAcceptance.Size = new System.Drawing.Size(32, 16);
            this.m_pnlAcceptance.TabIndex = 0;
            // 
            // m_tableAcceptance
            // 
            this.m_tableAcceptance.ColumnCount = 2;
            this.m_tableAcceptance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tableAcceptance.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tableAcceptance.Controls.Add(this.m_btnAccept, 0, 0);
            this.m_tableAcceptance.Controls.Add(this.m_btnReject, 1, 0);
            this.m_tableAcceptance.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableAcceptance.Location = new System.Drawing.Point(0, 0);
            this.m_tableAcceptance.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableAcceptance.Name = "m_tableAcceptance";
            this.m_tableAcceptance.RowCount = 1;
            this.m_tableAcceptance.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableAcceptance.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.m_tableAcceptance.Size = new System.Drawing.Size(32, 16);
            this.m_tableAcceptance.TabIndex = 0;
            // 
            // m_btnAccept
            // 
            this.m_btnAccept.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_btnAccept.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("m_btnAccept.Image")));
            this.m_btnAccept.Location = new System.Drawing.Point(0, 0);
            this.m_btnAccept.Margin = new System.Windows.Forms.Padding(0);
            this.m_btnAccept.Name = "m_btnAccept";
            this.m_btnAccept.Size = new System.Drawing.Size(16, 16);
            this.m_btnAccept.TabIndex = 0;
            this.m_btnAccept.TabStop = false;
            this.m_btnAccept.Click += new System.EventHandler(this.OnAcceptLabelClick);
            // 
            // m_btnReject
            // 
            this.m_btnReject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_btnReject.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("m_btnReject.Image")));
            this.m_btnReject.Location = new System.Drawing.Point(16, 0);
            this.m_btnReject.Margin = new System.Windows.Forms.Padding(0);
            this.m_btnReject.Name = "m_btnReject";
            this.m_btnReject.Size = new System.Drawing.Size(16, 16);
            this.m_btnReject.TabIndex = 1;
            this.m_btnReject.TabStop = false;
            this.m_btnReject.Click += new System.EventHandler(this.OnRejectLabelClick);
            // 
            // m_splitAngleConvention
            // 
            this.m_splitAngleConvention.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_splitAngleConvention.Location = new System.Drawing.Point(0, 0);
            this.m_splitAngleConvention.Name = "m_splitAngleConvention";
            // 
            // m_splitAngleConvention.Panel1
            // 
            this.m_splitAngleConvention.Panel1.Controls.Add(this.m_splitPhysicalValue);
            // 
            // m_splitAngleConvention.Panel2
            // 
            this.m_splitAngleConvention.Panel2.Controls.Add(this.m_cmbAngleConvention);
            this.m_splitAngleConvention.Size = new System.Drawing.Size(392, 16);
            this.m_splitAngleConvention.TabIndex = 1;
            // 
            // m_splitPhysicalValue
            // 
            this.m_splitPhysicalValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_splitPhysicalValue.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.m_splitPhysicalValue.Location = new System.Drawing.Point(0, 0);
            this.m_splitPhysicalValue.Name = "m_splitPhysicalValue";
            // 
            // m_splitPhysicalValue.Panel1
            // 
            this.m_splitPhysicalValue.Panel1.Controls.Add(this.m_txtValue);
            // 
            // m_splitPhysicalValue.Panel2
            // 
            this.m_splitPhysicalValue.Panel2.Controls.Add(this.m_cmbUnit);
            this.m_splitPhysicalValue.Panel2.MinSize = ACCEPTANCE_LABEL_WIDTH;
            this.m_splitPhysicalValue.Size = new System.Drawing.Size(100, 16);
            this.m_splitPhysicalValue.SplitterPosition = 45;
            this.m_splitPhysicalValue.TabIndex = 0;
            // 
            // m_txtValue
            // 
            this.m_txtValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_txtValue.Location = new System.Drawing.Point(0, 0);
            this.m_txtValue.Name = "m_txtValue";
            this.m_txtValue.Size = new System.Drawing.Size(351, 20);
            this.m_txtValue.TabIndex = 1;
            // 
            // m_cmbUnit
            // 
            this.m_cmbUnit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cmbUnit.EditValue = "";
            this.m_cmbUnit.Location = new System.Drawing.Point(0, 0);
            this.m_cmbUnit.Name = "m_cmbUnit";
            this.m_cmbUnit.Size = new System.Drawing.Size(50, 20);
            this.m_cmbUnit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_cmbUnit.TabIndex = 2;
            this.m_cmbUnit.SelectedIndexChanged += new System.EventHandler(this.OnCmbUnitSelectedIndexChanged);
            // 
            // m_cmbAngleConvention
            // 
            this.m_cmbAngleConvention.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cmbAngleConvention.EditValue = "";
            this.m_cmbAngleConvention.Location = new System.Drawing.Point(0, 0);
            this.m_cmbAngleConvention.Name = "m_cmbAngleConvention";
            this.m_cmbAngleConvention.Size = new System.Drawing.Size(85, 20);
            this.m_cmbAngleConvention.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_cmbAngleConvention.TabIndex = 3;
            this.m_cmbAngleConvention.SelectedIndexChanged += new System.EventHandler(this.OnCmbAngleConventionSelectedIndexChanged);
            // 
            // m_pnlMain
            // 
            this.m_pnlMain.Controls.Add(this.m_splitAngleConvention);
            this.m_pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_pnlMain.Location = new System.Drawing.Point(0, 0);
            this.m_pnlMain.Name = "m_pnlMain";
            this.m_pnlMain.Size = new System.Drawing.Size(392, 16);
            this.m_pnlMain.TabIndex = 2;
            // 
            // m_toolTip
            // 
            this.m_toolTip.AutoPopDelay = 10000;
            this.m_toolTip.BeforeShow += new DevExpress.Utils.ToolTipControllerBeforeShowEventHandler(this.OnToolTipPopup);
            // 
            // LantariaPhysicalValueBox
            // 
            this.Controls.Add(this.m_pnlMain);
            this.Controls.Add(this.m_pnlAcceptance);
            this.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.Size = new System.Drawing.Size(424, 16);
            this.TabStop = false;
            ((System.ComponentModel.ISupportInitialize)(this.m_repositoryItem)).EndInit();
            this.m_pnlAcceptance.ResumeLayout(false);
            this.m_tableAcceptance.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_splitAngleConvention)).EndInit();
            this.m_splitAngleConvention.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_splitPhysicalValue)).EndInit();
            this.m_splitPhysicalValue.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_txtValue.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cmbUnit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cmbAngleConvention.Properties)).EndInit();
            this.m_pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void TryParseValue(string value, out float result)
        {
            // Angles are parsed by the displayed convention's own parser, so text in that
            // convention's format is read correctly. Other values are parsed by float.TryParse in
            // the current culture, which yields 0 when the text does not parse.
            if (_context.IsAngleValue)
            {
                 _context.DisplayedAngleConvention.TryParse(value, out result);
            }
            else
            {
                float.TryParse(value, out result);
            }
        }

        /// <summary>
        /// Commits the text: the parsed number becomes the real value in the currently displayed
        /// unit and convention, the displayed number is recomputed, and the change notifications
        /// fire. Skipped while a callback is writing into the text box.
        /// </summary>
        private void OnNumberValidated(object sender, NumberValidatingEventArgs e)
        {
            if (_isLoopEvent == false)
            {
                TryParseValue(m_txtValue.Text, out var value);

                _context.RealNumericValue = value;
                NotifyValueChanged();
            }

        }

        #endregion

        #region Context

        /// <summary>
        /// Keeps the real and displayed state and pushes each change to the control's callbacks,
        /// unless events are suspended. The real side is what Value returns. The displayed side
        /// only changes what the widgets show, unless a setter below promotes it to real.
        /// </summary>
        private class Context
        {
            #region Fields

            private readonly LantariaPhysicalValueBox _control;
            private readonly Data _data;
            /// <summary>
            /// Snapshot taken by SuspendEvents or Initialize. PulseEvents compares it with _data so
            /// that only the callbacks whose inputs changed are run.
            /// </summary>
            private Data _snapShotData;
            /// <summary>
            /// While true, setters still update Data but leave the widget callbacks to a later
            /// PulseEvents.
            /// </summary>
            private bool _suspendEvents;

            #endregion

            public Context(LantariaPhysicalValueBox control)
            {
                _data = new Data();
                _control = control;
                // Pushes the initial empty state to all five callbacks so the widgets start out
                // matching Data.
                _control.OnIsReadModeChanged(_data.IsReadMode);
                _control.OnIsAngleValueChanged(_data.IsAngleValue);
                _control.OnNumericValueChanged(_data.RealNumericValue);
                _control.OnPhysicalQuantityOrUnitChanged(_data.PhysicalQuantity, _data.DisplayedUnit);
                _control.OnAngleConventionChanged(_data.DisplayedAngleConvention);
            }

            public PhysicalQuantity PhysicalQuantity
            {
                get
                {
                    return _data.PhysicalQuantity;
                }
                set
                {
                    // Turns angle mode on or off when the quantity becomes or stops being Angle. A
                    // displayed unit that is not among the new quantity's units is left out of the
                    // refresh, so the combo falls back to the default or reference unit. Data's
                    // own units are not changed here.
                    _data.PhysicalQuantity = value;
                    Unit unit = _data.DisplayedUnit;
                    if (_data.PhysicalQuantity != null)
                    {
                        bool isAngleValue = _data.PhysicalQuantity.Equals(SystemUnitsProvider.PhysicalQuantities.Angle);
                        if (_data.IsAngleValue != isAngleValue)
                        {
                            SetIsAngleValue(isAngleValue);
                        }

                        if (_data.PhysicalQuantity.Units.Contains(unit) == false)
                        {
                            unit = null;
                        }
                    }
                    if (_suspendEvents == false)
                    {
                        _control.OnPhysicalQuantityOrUnitChanged(_data.PhysicalQuantity, unit);
                    }
                }
            }

            public bool IsAngleValue
            {
                get
                {
                    return _data.IsAngleValue;
                }
            }

            public float RealNumericValue
            {
                get
                {
                    return _data.RealNumericValue;
                }
                set
                {
                    // The number is taken as expressed in the displayed unit and convention, which
                    // become the real ones, then the displayed number is recomputed. For example,
                    // typing 3 while km is displayed stores 3 km and shows 3.
                    _data.RealNumericValue = value;
                    _data.RealUnit = _data.DisplayedUnit;
                    _data.RealAngleConvention = _data.DisplayedAngleConvention;
                    UpdateDisplayedValue();
                }
            }

            public Unit RealUnit
            {
                get
                {
                    return _data.RealUnit;
                }
                set
                {
                    // Reinterprets rather than converts: the shown number stays and now means the
                    // new unit, and the new unit is then displayed.
                    _data.RealNumericValue = _data.DisplayedNumericValue;
                    _data.RealUnit = value;
                    _data.RealAngleConvention = _data.DisplayedAngleConvention;
                    DisplayedUnit = value;
                }
            }

            public AngleConvention RealAngleConvention
            {
                get
                {
                    return _data.RealAngleConvention;
                }
                set
                {
                    // Like RealUnit, but for the convention: the shown number stays and now means
                    // the new convention.
                    _data.RealNumericValue = _data.DisplayedNumericValue;
                    _data.RealUnit = _data.DisplayedUnit;
                    _data.RealAngleConvention = value;
                    DisplayedAngleConvention = value;


                }
            }

            public PhysicalValue RealValue
            {
                get
                {
                    // Builds a new value object on each read, an AngleValue in angle mode, and
                    // returns null while no real unit is set.
                    if (_data.RealUnit != null)
                    {

                        if (_data.IsAngleValue == false)
                        {
                            return new PhysicalValue(
                              RealNumericValue,
                              RealUnit, true);
                        }
                        else
                        {
                            return new AngleValue(
                              RealNumericValue,
                              RealUnit,
                              _data.RealAngleConvention, true);
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
            }

            public Unit DisplayedUnit
            {
                get
                {
                    return _data.DisplayedUnit;
                }
                set
                {
                    // Assigning the unit already displayed does nothing. A different unit converts
                    // the displayed number from the real value and rebuilds the unit combo.
                    if (_data.DisplayedUnit != value)
                    {
                        SetDisplayedUnitAndConvert(value);
                    }
                }
            }
            public AngleConvention DisplayedAngleConvention
            {
                get
                {
                    return _data.DisplayedAngleConvention;
                }
                set
                {
                    // The text box's convention is set before the number is recomputed from the
                    // real value, and the combo is refreshed afterwards.
                    if (_data.DisplayedAngleConvention != value)
                    {
                        _data.DisplayedAngleConvention = value;
                        _control.m_txtValue.DisplayedAngleConvention = value;
                        UpdateDisplayedValue();
                        if (_suspendEvents == false)
                        {
                            _control.OnAngleConventionChanged(_data.DisplayedAngleConvention);
                        }
                    }
                }
            }

            public void Initialize(PhysicalValue value)
            {

                // When not suspended, Initialize takes its own snapshot and fires the callbacks
                // for what differs at the end.
                if (_suspendEvents == false)
                {
                    _snapShotData = _data.Clone();
                }

                // Angle mode follows the value's type or the Angle quantity. For example, a plain
                // PhysicalValue still switches to angle mode when the quantity is Angle.
                SetIsAngleValue(value as AngleValue != null ||
                  (_data.PhysicalQuantity != null && _data.PhysicalQuantity.Equals(SystemUnitsProvider.PhysicalQuantities.Angle)));

                if (value != null)
                {
                    _data.RealNumericValue = value.Value;
                    // A unit from another units group, or having no quantity at all, leaves the
                    // real unit null, so Value reads null until a unit is chosen.
                    if (_data.PhysicalQuantity != null && value.Unit.UnitsGroup.Equals(_data.PhysicalQuantity.UnitsGroup))
                    {
                        _data.RealUnit = value.Unit;
                    }
                    else
                    {
                        _data.RealUnit = null;
                    }
                    AngleValue av = value as AngleValue;
                    _data.RealAngleConvention = av is not null ? av.Convention : AngleConvention.DefaultConvention;
                }
                else
                {
                    // Null loads 0 in the quantity's default unit with the default convention.
                    _data.RealNumericValue = 0;
                    _data.RealUnit = (_data.PhysicalQuantity != null ? _data.PhysicalQuantity.DefaultUnit : null);
                    _data.RealAngleConvention = AngleConvention.DefaultConvention;
                }
                // Displayed side starts equal to the real side, so no conversion shows right after
                // loading.
                _data.DisplayedUnit = _data.RealUnit;
                _data.DisplayedAngleConvention = _data.RealAngleConvention;

                UpdateDisplayedValue();

                if (_suspendEvents == false)
                {
                    PulseEvents(_snapShotData, _data);
                    _snapShotData = null;
                }
            }

            public void SuspendEvents()
            {
                _suspendEvents = true;
                // Calls do not nest: a second call replaces the snapshot, and ResumeEvents
                // compares only against the latest one.
                _snapShotData = _data.Clone();
            }

            public void ResumeEvents(bool pulseEvents)
            {
                if (pulseEvents)
                {
                    // With pulseEvents false, changes made while suspended reach no widget until
                    // some later callback runs.
                    PulseEvents(_snapShotData, _data);
                }
                _snapShotData = null;
                _suspendEvents = false;
            }

            public void ShowRealValue()
            {
                _data.DisplayedNumericValue = _data.RealNumericValue;
                _data.DisplayedUnit = _data.RealUnit;
                _data.DisplayedAngleConvention = _data.RealAngleConvention;
                if (_suspendEvents == false)
                {
                    // The callbacks run first. UpdateDisplayedValue then recomputes the number
                    // from the real side and pushes it again.
                    _control.OnNumericValueChanged(_data.RealNumericValue);
                    _control.OnPhysicalQuantityOrUnitChanged(_data.PhysicalQuantity, _data.DisplayedUnit);
                    _control.OnAngleConventionChanged(_data.DisplayedAngleConvention);
                }
                UpdateDisplayedValue();
            }

            /// <summary>
            /// Called from the menu with stopConversion false, so the shown number is converted.
            /// The DisplayedUnit setter converts the shown number the same way.
            /// </summary>
            internal void SetDisplayedUnitAndConvert(Unit value, bool stopConversion = false)
            {
                _data.DisplayedUnit = value;
                UpdateDisplayedValue(stopConversion);
                if (_suspendEvents == false)
                {
                    _control.OnPhysicalQuantityOrUnitChanged(_data.PhysicalQuantity, _data.DisplayedUnit);
                }
            }

            /// <summary>
            /// Converts the real value into the given unit. Angles are converted by unit and then
            /// into the displayed convention, and ignore stopConversion. For other values,
            /// stopConversion returns the real number unchanged. Example: 1500 m to km gives 1.5,
            /// or 1500 with stopConversion.
            /// </summary>
            internal float GetConvertedValue(Unit unit, bool stopConversion = false)
            {
                if (_data.IsAngleValue)
                {
                    var angleValue = new AngleValue(_data.RealNumericValue,
                        _data.RealUnit, _data.RealAngleConvention, true);
                    return angleValue.ConvertTo(unit).ConvertTo(_data.DisplayedAngleConvention).Value;
                }
                if (stopConversion)
                {
                    return _data.RealNumericValue;
                }
                var physicalValue = new PhysicalValue(_data.RealNumericValue, _data.RealUnit, true);
                return physicalValue.ConvertTo(unit).Value;
            }
            #region Private Method

            private void UpdateDisplayedValue(bool stopConversion = false)
            {
                // The displayed number is 0 when either unit is missing or the two units are in
                // different units groups, because GetConvertedValue is only used between units of
                // one group.
                if (_data.RealUnit != null && _data.DisplayedUnit != null && _data.RealUnit.UnitsGroup.Equals(_data.DisplayedUnit.UnitsGroup))
                {
                    _data.DisplayedNumericValue = GetConvertedValue(_data.DisplayedUnit, stopConversion);
                }
                else
                {
                    _data.DisplayedNumericValue = 0;
                }

                if (_suspendEvents == false)
                {
                    // Under suspension, the new number reaches the text box only through a later
                    // PulseEvents.
                    _control.OnNumericValueChanged(_data.DisplayedNumericValue);
                }
            }
            
            private void SetIsAngleValue(bool value)
            {
                if (value != _data.IsAngleValue)
                {
                    _data.IsAngleValue = value;
                    // The text box learns angle mode even while suspended. Only the layout switch
                    // waits for PulseEvents.
                    _control.m_txtValue.IsAngleValue = value;
                    if (_suspendEvents == false)
                    {
                        _control.OnIsAngleValueChanged(_data.IsAngleValue);
                    }
                }
            }

            /// <summary>
            /// Runs only the callbacks whose inputs differ between the snapshot and the current
            /// data, in a fixed order: read mode, layout, unit list, convention, then number.
            /// </summary>
            private void PulseEvents(Data snapShotData, Data data)
            {
                if (snapShotData.IsReadMode != data.IsReadMode)
                {
                    _control.OnIsReadModeChanged(data.IsReadMode);
                }
                if (snapShotData.IsAngleValue != data.IsAngleValue)
                {
                    _control.OnIsAngleValueChanged(data.IsAngleValue);
                }
                if ((snapShotData.PhysicalQuantity != data.PhysicalQuantity ||
                  snapShotData.DisplayedUnit != data.DisplayedUnit))
                {
                    _control.OnPhysicalQuantityOrUnitChanged(data.PhysicalQuantity, data.DisplayedUnit);
                }
                if (snapShotData.DisplayedAngleConvention != data.DisplayedAngleConvention)
                {
                    _control.OnAngleConventionChanged(data.DisplayedAngleConvention);
                }
                if (snapShotData.DisplayedNumericValue != data.DisplayedNumericValue)
                {
                    _control.OnNumericValueChanged(_data.RealNumericValue);
                }
            }

            #endregion

            #region Data class

            /// <summary>
            /// State record shared by Context's setters. Clone copies properties one by one, and
            /// units and conventions are references shared with the copy.
            /// </summary>
            private class Data
            {
                public PhysicalQuantity PhysicalQuantity { get; set; }
                public bool IsAngleValue { get; set; }
                public bool IsReadMode { get; private set; }
                /// <summary>
                /// The Real properties are the committed value. The Displayed properties are what
                /// the widgets show, derived from the Real ones by UpdateDisplayedValue.
                /// </summary>
                public float RealNumericValue { get; set; }
                public Unit RealUnit { get; set; }
                public AngleConvention RealAngleConvention { get; set; }
                public float DisplayedNumericValue { get; set; }
                public Unit DisplayedUnit { get; set; }
                public AngleConvention DisplayedAngleConvention { get; set; }

                public Data Clone()
                {
                    return new Data
                    {
                        IsAngleValue = IsAngleValue,
                        IsReadMode = IsReadMode,
                        RealNumericValue = RealNumericValue,
                        RealUnit = RealUnit,
                        RealAngleConvention = RealAngleConvention,
                        DisplayedNumericValue = DisplayedNumericValue,
                        DisplayedUnit = DisplayedUnit,
                        DisplayedAngleConvention = DisplayedAngleConvention
                    };
                }
            }

            #endregion
        }

        #endregion
    }
}

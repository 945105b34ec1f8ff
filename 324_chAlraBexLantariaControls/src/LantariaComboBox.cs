using System;
using ch.AlraBex.Lantaria;
using System.Linq;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Common.Configuration;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Controls.Binding;
using Nevron.UI.WinForm.Controls;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Controls
{
    /// <summary>
    /// Represents a windows combo box that can auto fill itself with relevant strings. User may set UseAutoFill=false if the combo box
    /// is associated to a bindable source and will fill itself internally.
    /// </summary>
    public partial class LantariaComboBox : UserControl, IBindable
    {
        /// <summary>
        /// Occurs when the drop-down list is closed.
        /// </summary>
        [Browsable(true)]
		public event EventHandler CloseDrop
        {
            add { m_cbxMain.CloseDrop += value; }
            remove { m_cbxMain.CloseDrop -= value; }
        }

		public int SelectedIndex
        {
            get { return m_cbxMain.SelectedIndex; }
            set { m_cbxMain.SelectedIndex = value; }
        }

        public Object SelectedItem
        {
            get { return m_cbxMain.SelectedItem; }
            set { m_cbxMain.SelectedItem = value; }
        }

        public Object SelectedValue
        {
            get 
            {
                // The value is the Tag of the selected item, not its display text; null when
                // nothing is selected.
                if (ListBoxItems.IndexOf(SelectedItem) >= 0)
                    return ListBoxItems[ListBoxItems.IndexOf(SelectedItem)].Tag;
                else
                    return null;
            }
            set
            {
                (this as IBindable).Value = value;
            }
        }

        public NListBoxItemCollection ListBoxItems
        {
            get { return m_cbxMain.Items; }
        }

        public bool FieldReadOnly
        {
            get { return m_fieldReadOnly; }
            set 
            {
                m_fieldReadOnly = value;
                m_cbxMain.Enabled = !m_fieldReadOnly;
                m_btnLock.Visible = m_fieldReadOnly;
                m_pnlMain.Controls.Remove(m_cbxMain);
                m_pnlMain.Controls.Remove(m_txtReadOnlyBox);
                // The combo box and the text box are both removed first so neither stays in column
                // 1 from the previous mode. A new text box is built on each switch to read-only,
                // and its text is a snapshot of the selection at that moment; later changes to the
                // selection do not reach it.
                if (m_fieldReadOnly)
                {
                    m_txtReadOnlyBox = new NTextBox();
                    if (m_cbxMain.SelectedItem != null)
                    {
						m_txtReadOnlyBox.Text = m_cbxMain.SelectedItem.ToString();
                    }
                    m_txtReadOnlyBox.ReadOnly = true;
                    m_txtReadOnlyBox.Margin = new Padding(0);
                    m_txtReadOnlyBox.Dock = DockStyle.Fill;
                    m_txtReadOnlyBox.TabStop = false;
                    m_txtReadOnlyBox.PaletteInheritance = PaletteInheritance.None;
                    m_txtReadOnlyBox.Palette.Window = SystemColors.Control;
                    // Column 0 holds the lock button. A fixed 10 px width is used while it is
                    // visible, and AutoSize is restored when it is hidden again.
                    m_pnlMain.ColumnStyles[0].SizeType = SizeType.Absolute;
                    m_pnlMain.ColumnStyles[0].Width = 10;
                    m_pnlMain.Controls.Add(m_txtReadOnlyBox, 1, 0);
                }
                else
                {
                    m_cbxMain.Dock = DockStyle.Fill;
                    m_pnlMain.ColumnStyles[0].SizeType = SizeType.AutoSize;
                    m_pnlMain.Controls.Add(m_cbxMain, 1, 0);
                }
            }
        }

        /// <summary>
        /// Get or sets whether to automatically sort items inserted into the combo box.
        /// </summary>
        public bool Sorted
        {
            get { return m_cbxMain.ListProperties.Sorted; }
            set { m_cbxMain.ListProperties.Sorted = value; }
        }

        /// <summary>
        /// Get or sets whether to automatically fill the combo box. When true (default), the combo box will automatically add relevant strings
        /// corresponding to the bound object. When false, the setting of combo box items is the user's responsability.
        /// </summary>
        public bool UseAutoFill 
        {
            get { return m_useAutoFill; }
            set { m_useAutoFill = value; }
        }

        public bool Editable
        {
            get { return m_cbxMain.Editable; }
            set { m_cbxMain.Editable = value; }
        }

        public String Text
        {
            get { return m_cbxMain.Text; }
            // Invalidate is called so the new text is repainted at once.
            set { m_cbxMain.Text = value; m_cbxMain.Invalidate(); }
        }

        public NListBoxProperties ListProperties
        {
            get { return m_cbxMain.ListProperties; }
        }

        /// <summary>
        /// Gets or sets the dropdown width. Overrides the automatic calculated width.
        /// </summary>
        public int DropDownWidth
        {
            get { return m_cbxMain.DropDownWidth; }
            set { m_cbxMain.DropDownWidth = value; }
        }

        /// <summary>
        /// Gets or sets whether the dropdown width is calculated from the items before the list drops down.
        /// </summary>
        public bool UseAutoDropDownWidth
        {
            get { return m_useAutoDropDownWidth; }
            set { m_useAutoDropDownWidth = value; }
        }

        private bool m_useAutoFill = true;
        private NTextBox m_txtReadOnlyBox;
        private Type m_bindedType;
        private bool m_fieldReadOnly;
        private bool m_useAutoDropDownWidth = true;
        
        private const int COLUMN_ON_LEFT_WIDTH = 24;
        private const int WIDTH_MARGIN = 20;

        /// <summary>
        /// Creates a new instance of LantariaComboBox with default values.
        /// </summary>
        public LantariaComboBox()
        {
            InitializeComponent();
            m_cbxMain.SelectedIndexChanged += OnSelectedIndexChanged;
            m_cbxMain.BeforeDrop += OnBeforeDrop;
        }

        /// <summary>
        /// The disabled state is forwarded to the inner combo box explicitly.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            m_cbxMain.Enabled = Enabled;
        }

        public void FillFromEnum(Type enumType)
        {
            m_cbxMain.FillFromEnum(enumType);
        }

        /// <summary>
        /// Populate with T and allow custom text
        /// </summary>
        public void Populate<T>(IEnumerable<T> dataSource, Func<T, String> textExtractor)
        {
            // The list is replaced, not appended to.
            this.ListBoxItems.Clear();
            foreach (T val in dataSource)
            {
                AddItem(val, textExtractor);
            }
        }

        /// <summary>
        /// Populate with an enumeration, using a custom textExtractor rather than the enumeration's ToString()
        /// </summary>
        public void Populate<TEnum>(Func<TEnum, String> textExtractor)
        {
            Type enumType = typeof(TEnum);
            Populate<TEnum>(Enum.GetValues(enumType).Cast<TEnum>(), textExtractor);
        }

		/// <summary>
		/// Populates the units corresponding to a particular physical quantity.
		/// Sets the SelectedIndex to the index of the default unit in the list of
		/// preferred units.
		/// </summary>
		/// <param name="physicalQuantity">the physical quantity with the preferred units to populate</param>
		public void PopulateUnit(PhysicalQuantity physicalQuantity, Unit selectedUnit = null)
        {
            if (physicalQuantity != null)
            {
                // An empty PreferredUnits is rejected because the fallback below selects index 0,
                // which must exist.
                if (physicalQuantity.PreferredUnits.Count == 0)
                    throw new ArgumentException(LantariaCommon.Resources.GetString("Controls.LantariaComboBox.PhysicalQuantity.Units.ArgumentException.Message"));

                // When "selectedUnit == null" retrieve the default unit for each physicalQuantity.
                // If Selected Unit is NOT null, then use this selected unit.
                // This is useful when physicalQuantity has changed(NOT null), but the selectedUnit has NOT changed(NOT null).
                // For example, when user switch back and forth 'PhysicalQuantities' from 'Mils, peak-to-peak' and 'µm, peak-to-peak'.
                // We need to ensure SelectedIndex == 0, because of "Width(Physical Quantity)" is "Mils, peak-to-peak" for both monitoring alarms and buffered spectrum.
                if (selectedUnit == null)
                {
                    selectedUnit = physicalQuantity.DefaultUnit;
                }

                // The index is reset before the loop so the check below can tell whether
                // selectedUnit was among the preferred units. If it was not, the first unit is
                // selected, so a non-empty list never ends up without a selection.
                ListBoxItems.Clear();
                SelectedIndex = -1;

				int i = 0;
                foreach (Unit unit in physicalQuantity.PreferredUnits)
                {
                    AddUnit(unit);
                    if (unit.Equals(selectedUnit))
                        SelectedIndex = i;
                    i++;
                }
                if (SelectedIndex == -1)
                {
                    SelectedIndex = 0;
                }
            }
            else
            {
                ListBoxItems.Clear();
                SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Populates the combobox with PhysicalQuantities from the UnitsGroup and selects the first item.
        /// Items with PreferredState != Preferred are omitted.
        /// </summary>
        public void PopulatePhysicalQuantities(UnitsGroup unitsGroup)
        {
            PopulatePhysicalQuantities(unitsGroup, false);
        }

        /// <summary>
        /// Populates the combobox with PhysicalQuantities from the UnitsGroup and selects the first item.
        /// Items with PreferredState != Preferred are omitted. A NULL item can be added at the end of the list.
        /// </summary>
        public void PopulatePhysicalQuantities(UnitsGroup unitsGroup, bool allowNull)
        {
            if (unitsGroup != null)
            {
                // Nothing is rebuilt when the list already holds quantities of this same units
                // group. Clearing would reset SelectedIndex to 0 and lose the user's choice on
                // every call.
                if (ListBoxItems.Count > 0)
                {
                    if (ListBoxItems[0].Tag is PhysicalQuantity &&
						unitsGroup.Equals(((PhysicalQuantity)ListBoxItems[0].Tag).UnitsGroup))
                        return;
                }

                ListBoxItems.Clear();

                foreach (PhysicalQuantity phyQuantity in
                    unitsGroup.PhysicalQuantities.Where(quantity => quantity.IsPreferred))
                {
                    AddPhysicalQuantity(phyQuantity);
                }

                if (allowNull)
                {
                    // The empty item goes last, so index 0 stays the first real quantity.
                    AddPhysicalQuantity(null);
                }

                if (ListBoxItems.Count > 0)
                    SelectedIndex = 0;
            }
            else
            {
                // Clearing the text as well removes any free text left in an editable box.
                ListBoxItems.Clear();
                SelectedIndex = -1;
                Text = string.Empty;
            }
        }

		/// <summary>
		/// Adds a physical quantity to the dropdown list.
		/// </summary>
		/// <param name="physicalQuantity">the physical quantity to add</param>
		/// <returns>the added item</returns>
		public NListBoxItem AddPhysicalQuantity(PhysicalQuantity physicalQuantity)
        {
            NListBoxItem item = new NListBoxItem()
            {
                Text = physicalQuantity != null ? physicalQuantity.Name : string.Empty,
                Tag = physicalQuantity
            };
            ListBoxItems.Add(item);
            return item;
        }

        /// <summary>
        /// Knowing the bound type lets AutoFill fill the list and lets the Value setter add unknown
        /// values as items.
        /// </summary>
        void IBindable.NotifyType(Type type)
        {
            m_bindedType = type;
            AutoFill();
        }

        object IBindable.Value
        {
            set
            {
                int index = -1;

                if (value != null)
                {
                    for (int i = 0; i < ListBoxItems.Count; i++)
                    {
                        if (value.Equals(ListBoxItems[i].Tag))
                        {
                            index = i;
                            break;
                        }
                    }

                    // An unknown value of the bound type is appended as a new item and selected,
                    // so the list grows to hold whatever the binding supplies. Units and physical
                    // quantities go through their own adders so the item shows the symbol or name
                    // and not ToString().
                    if (index == -1 && m_bindedType != null && m_bindedType.IsInstanceOfType(value))
                    {
                        NListBoxItem item;
                        if (m_bindedType == typeof(Unit))
                        {
                            item = AddUnit((Unit)value);
                        }
                        else if (m_bindedType == typeof(PhysicalQuantity))
                        {
                            item = AddPhysicalQuantity((PhysicalQuantity)value);
                        }
						else if (value is IConfigurationNode)
						{
							item = AddConfigurationNode((IConfigurationNode)value);
						}else
                        {
                            item = AddItem(value);
                        }
                        SelectedItem = item;
                        return;
					}

                    // Selection is only touched when the value moved or is absent, so re-setting
                    // the current value raises no SelectedIndexChanged.
                    if (index == -1 || index != SelectedIndex)
                    {
                        SelectedIndex = index;
						m_cbxMain.Invalidate();

						// An editable combo with no matching item still shows the value as free
						// text.
						if (index == -1 && m_cbxMain.Editable)
						{
							m_cbxMain.Text = value.ToString();
						}
					}
                }
                else
                {
					for (int i = 0; i < ListBoxItems.Count; i++)
					{
						if (ListBoxItems[i].Tag == null)
						{
							index = i;
							break;
						}
					}

					// Assigning null selects the first item whose Tag is null (the item
					// PopulatePhysicalQuantities adds when allowNull is true), or -1 when there is
					// none. The handler is detached here so this change raises no ValueChanged
					// back to the binding.
					if (index != SelectedIndex)
                    {
                        // detach event handler temporarily
                        m_cbxMain.SelectedIndexChanged -= OnSelectedIndexChanged;
                        SelectedIndex = index;
                        m_cbxMain.SelectedIndexChanged += OnSelectedIndexChanged;
                    }
                }
            }
        }

        /// <summary>
        /// Unbinding selects the null item if there is one and clears the text.
        /// </summary>
        void IBindable.OnUnbind()
        {
            (this as IBindable).Value = null;
            Text = String.Empty;
        }

        public event BindableValueChangedHandler ValueChanged;

        private void AutoFill()
        {
            if (m_useAutoFill && m_bindedType != null)
            {
                // Enum items are only added when the list is still empty, so items the caller
                // filled in, for example with Populate, are kept. Physical quantities, by
                // contrast, are always rebuilt.
                if (m_bindedType.IsEnum && ListBoxItems.Count == 0)
                {
					ListBoxItems.Clear();
					foreach (object obj in Enum.GetValues(m_bindedType))
                    {
                        AddItem(obj);
                    }
                }
                else if (m_bindedType == typeof(PhysicalQuantity))
                {
					ListBoxItems.Clear();
					foreach (PhysicalQuantity phyQuantity in PhysicalQuantity.PreferredPhysicalQuantities)
                    {
                        AddPhysicalQuantity(phyQuantity);
                    }
                }
            }
        }

        private NListBoxItem AddUnit(Unit unit)
        {
            NListBoxItem item = new NListBoxItem()
            {
                Text = unit.Symbol,
                Tag = unit
            };
            ListBoxItems.Add(item);
            return item;
        }

        private NListBoxItem AddConfigurationNode(IConfigurationNode configurationNode)
        {
            NListBoxItem item = new NListBoxItem()
            {
                Text = configurationNode.Name,
                Tag = configurationNode
            };
            ListBoxItems.Add(item);
            return item;
        }

        private NListBoxItem AddItem(object obj)
        {
            NListBoxItem item = new NListBoxItem()
            {
                Text = obj.ToString(),
                Tag = obj
            };
            ListBoxItems.Add(item);
            return item;
        }

        /// <summary>
        /// Unlike AddItem(object), this overload does not return the item.
        /// </summary>
        private void AddItem<T>(T obj, Func<T, String> textExtractor)
        {
            NListBoxItem item = new NListBoxItem()
            {
                Text = textExtractor.Invoke(obj),
                Tag = obj
            };
            ListBoxItems.Add(item);
        }

        private int GetContentWidth()
        {
            StringFormat sf = m_cbxMain.Renderer.StringFormat;
            PointF pointF = new PointF(0, 0);
            using (Graphics g = m_cbxMain.CreateGraphics())
            {
                float maxWidth = 0;
                for (int i = 0; i < m_cbxMain.Items.Count; i++)
                {
                    SizeF size = g.MeasureString(m_cbxMain.Items[i].Text, m_cbxMain.Font, pointF, sf);
                    if (size.Width > maxWidth)
                        maxWidth = size.Width;
                }
                // The widest item text is rounded up so the last glyph is not clipped; an empty
                // list gives 0.
                return (int)Math.Ceiling(maxWidth);
            }
        }

        private void SetDropDownWidth()
        {
            // Worked example: text 130 px wide + margin 20, + scrollbar width (17 px at default
            // settings) when items exceed DropDownItems, + 24 when ColumnOnLeft is set. The result
            // is never narrower than the combo box itself.
            int width = GetContentWidth() + WIDTH_MARGIN;
            if (m_cbxMain.ListProperties.ScrollAlwaysVisible || m_cbxMain.Items.Count > m_cbxMain.DropDownItems)
            {
                width += SystemInformation.VerticalScrollBarWidth;
            }
            if (m_cbxMain.ListProperties.ColumnOnLeft)
            {
                width += COLUMN_ON_LEFT_WIDTH;
            }
            if (width < m_cbxMain.Width)
            {
                width = m_cbxMain.Width;
            }
            m_cbxMain.DropDownWidth = width;
        }

        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            // The reported value is the selected item's Tag, or null when SelectedIndex is -1.
            if (ValueChanged != null)
                ValueChanged(this, SelectedIndex != -1 ? new BindableValueChangedArgs(ListBoxItems[ListBoxItems.IndexOf(SelectedItem)].Tag) : new BindableValueChangedArgs(null));
        }

        /// <summary>
        /// The width is recalculated on every drop so it follows items added since the last drop,
        /// overriding any DropDownWidth that was set.
        /// </summary>
        private void OnBeforeDrop(object sender, EventArgs e)
        {
            if (m_useAutoDropDownWidth)
            {
                SetDropDownWidth();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Only BeforeDrop is detached here; SelectedIndexChanged stays attached.
            m_cbxMain.BeforeDrop -= OnBeforeDrop;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Gets or sets the ImageList that provides images to items in the NComboBox.
        /// </summary>
        public ImageList ImageList
        {
            get { return m_cbxMain.ImageList; }
            set { m_cbxMain.ImageList = value; }
        }
    }
}

/*
 * Table layout panel usable as a mimic component, starting with two rows and two columns of 50
 * percent each. Like the simple panel, it exposes BackgroundColor, raises PropertyChanged for
 * size, dock, location and back color, and keeps group ids until Bind turns them into groups.
 * Column and row styles are hidden from designer serialization. They are persisted instead through
 * Columns and Rows, which convert them to this namespace's serializable ColumnStyle and RowStyle.
 * The contents of its property grid come from MimicTableLayoutTypeDescriptor.
 */
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Controls;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Properties;
using ch.AlraBex.Lantaria.Client.Mimic.Others.Descriptors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Mimic.Others.TableLayout
{
    [Serializable]
    [Designer("System.Windows.Forms.Design.TableLayoutPanelDesigner, Lormenix")]
    public class MimicTableLayoutControl : TableLayoutPanel, IMimicComponent, INotifyPropertyChanged, IMimicDesignItem
    {
        private readonly ICustomTypeDescriptor m_typeDescriptor;
        private List<IMimicGroup> m_groups;
        /// <summary>
        /// Ids waiting for Bind; null once Bind has completed.
        /// </summary>
        private List<long> m_groupIds;
        private IContainer components;


        public MimicTableLayoutControl()
        {
            this.Id = Utils.GetUniqueLongId();
            this.InitializeComponent();
            this.m_typeDescriptor = new MimicTableLayoutTypeDescriptor(this);

            // Attached after InitializeComponent, so the default size, color and styles raise no
            // PropertyChanged.
            this.SizeChanged += (a, b) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Size"));
            this.DockChanged += (a, b) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Dock"));
            this.LocationChanged += (a, b) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Location"));
            this.BackColorChanged += (a, b) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("BackgroundColor"));

            // Enables double-buffered painting and lets BackColor take partly transparent colors.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        #region IMimicComponent Members

        public long Id { get; set; }

        public string ComponentName
        {
            get { return "TableLayout"; }
        }

        /// <summary>
        /// Gets/Sets the color used as background for this TableLayout
        /// </summary>
        [MimicUserProperty("BackgroundColor")]
        [Category("General")]
        [Editor(typeof(ColorPropertyEditor), typeof(UITypeEditor))]
        public System.Drawing.Color BackgroundColor
        {
            get { return this.BackColor; }
            set { this.BackColor = value; }
        }

        [MimicUserProperty("BaseMimicComponentGroup")]
        [Category("Grouping")]
        public string GroupLabel
        {
            // Fixed resource text shown in the Grouping category; there is no setter.
            get { return Properties.Resources.BaseMimicComponentGroupLabelDefault; }
        }

        public ICustomTypeDescriptor CustomTypeDescriptor
        {
            get { return m_typeDescriptor; }
        }

        public List<IMimicNavigationTarget> NavigationTargets { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new TableLayoutColumnStyleCollection ColumnStyles { get { return base.ColumnStyles; } }

        /// <summary>
        /// Serializable view of ColumnStyles in which each WinForms style passes through the
        /// implicit operator, so the default layout reads back as two entries of Percent 50.
        /// </summary>
        public TableLayout.ColumnStyle[] Columns
        {
            get
            {
                var list = new List<TableLayout.ColumnStyle>();
                foreach (System.Windows.Forms.ColumnStyle style in ColumnStyles)
                { list.Add(style); }
                return list.ToArray();
            }
            set
            {
                // Replaces every style with the given ones but leaves ColumnCount unchanged; a
                // null array throws at the foreach, after the styles have already been cleared.
                ColumnStyles.Clear();
                foreach (var style in value)
                { this.ColumnStyles.Add(style); }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new TableLayoutRowStyleCollection RowStyles { get { return base.RowStyles; } }

        /// <summary>
        /// Same conversion as Columns, for rows; RowStyle is a struct, so its elements cannot be
        /// null.
        /// </summary>
        public TableLayout.RowStyle[] Rows
        {
            get
            {
                var list = new List<TableLayout.RowStyle>();
                foreach (System.Windows.Forms.RowStyle style in RowStyles)
                { list.Add(style); }
                return list.ToArray();
            }
            set
            {
                // Clears and then re-adds, leaving RowCount unchanged.
                RowStyles.Clear();
                foreach (var style in value)
                { this.RowStyles.Add(style); }
            }
        }

        public void SetValue(PropertyDescriptor descriptor, object value)
        {
            descriptor.SetValue(this, value);
        }

        #endregion

        #region IMimicGenericControl Members

        public bool IsNavigationAllowed
        {
            get { return false; }
        }

        public bool IsOutlineColorSupported
        {
            get { return false; }
        }

        public bool IsFillColorSupported
        {
            get { return true; }
        }

        public Color FillColor
        {
            get { return this.BackColor; }
            set { this.BackColor = value; }
        }

        public Color OutlineColor
        {
            // OutlineColor maps to ForeColor, while IsOutlineColorSupported reports false.
            get { return this.ForeColor; }
            set { this.ForeColor = value; }
        }

        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<IMimicGroup> Groups
        {
            get
            {
                // Created on first read, so Groups never returns null.
                if (m_groups == null)
                {
                    m_groups = new List<IMimicGroup>();
                }
                return m_groups;
            }
            set { m_groups = value; }
        }

        public List<long> GroupIds
        {
            get
            {
                // Derived from the live groups; ids stored by the setter stay invisible here until
                // Bind resolves them.
                if (m_groups != null)
                {
                    return m_groups.Select(i => i.Id).ToList();
                }
                return new List<long>();
            }
            set { m_groupIds = value; }
        }

        public void HandleComponentAdding(bool isPasting)
        {
        }

        /// <summary>
        /// Same contract as the simple panel, with Select running findFunc lazily as the loop
        /// advances. An unresolved id throws ArgumentNullException after the earlier groups were
        /// added and keeps m_groupIds; a component that is not a group throws InvalidCastException.
        /// </summary>
        public void Bind(Func<long, IMimicComponent> findFunc)
        {
            if (m_groupIds != null)
            {
                Groups.Clear();
                foreach (var group in m_groupIds.Select(findFunc))
                {
                    if (group != null)
                        Groups.Add((IMimicGroup)group);
                    else
                        throw new ArgumentNullException();
                }
            }
            // Cleared so that later Bind calls without new ids do nothing.
            m_groupIds = null;
        }

        public void Deserialized()
        {
        }

        public void Serializing()
        {
        }

        public event ComponentChangedEventHandler ComponentChangedByDesigner;

        public void StartDesignMode()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Default layout: transparent, 228 by 250 pixels, two columns and two rows at 50 percent
        /// each. The counts are set next to the styles because the counts, not the styles, decide
        /// the number of cells.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // MimicTableLayoutControl
            this.BackColor = System.Drawing.Color.Transparent;
            this.Size = new System.Drawing.Size(228, 250);

            this.ColumnCount = 2;
            this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Percent, 50F));
            this.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(SizeType.Percent, 50F));

            this.RowCount = 2;
            this.RowStyles.Add(new System.Windows.Forms.RowStyle(SizeType.Percent, 50F));
            this.RowStyles.Add(new System.Windows.Forms.RowStyle(SizeType.Percent, 50F));

            this.ResumeLayout(false);
        }
    }
}

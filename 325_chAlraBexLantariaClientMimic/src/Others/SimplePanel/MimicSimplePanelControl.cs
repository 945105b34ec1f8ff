/*
 * Plain panel that can be placed on a mimic and edited in the designer. It exposes a
 * BackgroundColor user property backed by BackColor and raises PropertyChanged when size, dock,
 * location or back color change. Its editable properties are described by
 * MimicSimplePanelTypeDescriptor. Group membership arrives as ids through GroupIds and is turned
 * into group objects by Bind, which needs a lookup able to find every group. Navigation is
 * reported as not allowed.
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

namespace ch.AlraBex.Lantaria.Client.Mimic.Others.SimplePanel
{
    [Serializable]
    [Designer("System.Windows.Forms.Design.PanelDesigner, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    public class MimicSimplePanelControl : Panel, IMimicComponent, INotifyPropertyChanged, IMimicDesignItem
    {
        /// <summary>
        /// Ids set through GroupIds, waiting for Bind to resolve them; null again once Bind has
        /// completed.
        /// </summary>
        private List<long> m_groupIds;
        private List<IMimicGroup> m_groups;
        private readonly ICustomTypeDescriptor m_typeDescriptor;
        private IContainer components;

        public MimicSimplePanelControl()
        {
            // Each instance draws a fresh id from Utils; the Id setter can later replace it.
            this.Id = Utils.GetUniqueLongId();
            this.InitializeComponent();

            this.m_typeDescriptor = new MimicSimplePanelTypeDescriptor(this);

            // Handlers are attached after InitializeComponent, so its initial back color and size
            // raise no PropertyChanged.
            this.SizeChanged += (a, b) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Size"));
            this.DockChanged += (a, b) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Dock"));
            this.LocationChanged += (a, b) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Location"));
            // The event names BackgroundColor, the user-facing property, rather than BackColor.
            this.BackColorChanged += (a, b) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("BackgroundColor"));
        }

        #region IMimicComponent Members

        public string ComponentName
        {
            get { return "Panel"; }
        }

        public long Id { get; set; }

        public ICustomTypeDescriptor CustomTypeDescriptor
        {
            get { return m_typeDescriptor; }
        }

        /// <summary>
        /// Gets/Sets the background color of this panel
        /// </summary>
        [MimicUserProperty("BackgroundColor")]
        [Category("General")]
        [Editor(typeof(ColorPropertyEditor), typeof(UITypeEditor))]
        public Color BackgroundColor
        {
            get { return this.BackColor; }
            set { this.BackColor = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<IMimicGroup> Groups
        {
            get
            {
                // Created on first read, so Groups never returns null, even after null has been
                // assigned.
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
                // Reads come from the live groups, not from m_groupIds, so ids assigned but not
                // yet bound are not returned: after setting [3, 4] on a fresh control, this getter
                // still gives an empty list.
                if (m_groups != null)
                {
                    return m_groups.Select(i => i.Id).ToList();
                }
                return new List<long>();
            }
            // Only stores the ids; the lookup into group objects happens in Bind.
            set { m_groupIds = value; }
        }

        public List<IMimicNavigationTarget> NavigationTargets { get; set; }

        public void SetValue(PropertyDescriptor descriptor, object value)
        {
            // Writes through the given descriptor, so whatever that descriptor's SetValue does
            // runs here.
            descriptor.SetValue(this, value);
        }

        #endregion

        #region IMimicGenericControl Members

        public bool IsOutlineColorSupported
        {
            get { return false; }
        }

        public bool IsFillColorSupported
        {
            get { return true; }
        }

        public bool IsNavigationAllowed
        {
            get { return false; }
        }

        public Color FillColor
        {
            get { return this.BackColor; }
            set { this.BackColor = value; }
        }

        public Color OutlineColor
        {
            // OutlineColor maps to ForeColor, while IsOutlineColorSupported reports false for this
            // control.
            get { return this.ForeColor; }
            set { this.ForeColor = value; }
        }

        [MimicUserProperty("BaseMimicComponentGroup")]
        [Category("Grouping")]
        public string GroupLabel
        {
            // Fixed resource text shown in the Grouping category; the property has no setter.
            get { return Properties.Resources.BaseMimicComponentGroupLabelDefault; }
        }

        #endregion

        public void HandleComponentAdding(bool isPasting)
        {
        }

        /// <summary>
        /// Resolves the stored ids in order through findFunc, replacing any previous groups: ids
        /// [7, 9] give Groups [group 7, group 9]. An id that findFunc cannot resolve throws
        /// ArgumentNullException, leaving Groups with only the groups before it and m_groupIds
        /// still set. A component that is not an IMimicGroup throws InvalidCastException.
        /// </summary>
        public void Bind(Func<long, IMimicComponent> findFunc)
        {
            if (m_groupIds != null)
            {
                Groups.Clear();
                foreach (var id in m_groupIds)
                {
                    var comp = findFunc.Invoke(id);
                    if (comp != null)
                        Groups.Add((IMimicGroup)comp);
                    else
                        throw new ArgumentNullException();
                }
            }
            // Cleared so that a later Bind without new ids leaves Groups unchanged.
            m_groupIds = null;
        }

        public event ComponentChangedEventHandler ComponentChangedByDesigner;

        public event PropertyChangedEventHandler PropertyChanged;

        public void Deserialized()
        {
        }

        public void Serializing()
        {
        }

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
        /// Default look of a new panel: transparent background, 228 by 250 pixels.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // MimicSimplePanelControl
            this.BackColor = Color.Transparent;
            this.Size = new Size(228, 250);
            this.ResumeLayout(false);

        }
    }
}

/*
 * A mimic control that lets the user pick Data, Baseline or Delta at runtime and broadcasts the
 * choice as a MimicSelectValueTypeMessage through MimicMessageLoop. In edit mode the combo box
 * stays empty and disabled. Start fills it, preselects DefaultValueType and enables it, then posts
 * the current type; Stop disables it and clears all tooltips. While running, both a selection
 * change and the mouse entering the control repost the current type. The property grid sees only
 * the properties chosen by MimicBaselineSelectorTypeDescriptor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Mimic.Common;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Messaging;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Properties;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.BaselineSelector
{
    [Serializable]
    public class MimicBaselineSelector
        : BaseMimicComponent,
          IMimicRuntimeComponent
    {
        #region constants

        /// <summary>
        /// Built once in the constructor and returned by CustomTypeDescriptor, so the editor shows
        /// only the properties that descriptor selects.
        /// </summary>
        private readonly ICustomTypeDescriptor m_typeDescriptor;
        #endregion

        #region  fields and properties

        private string m_caption; // NOT NULL
        /// <summary>
        /// The type preselected when Start fills the combo box; it starts as Data and can be edited
        /// as a mimic property.
        /// </summary>
        private ValueType m_defaultValueType;
        #endregion
        #region imp ui



        #region Designer

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel m_captionTablePanel;
        private System.Windows.Forms.Label m_lblCaption;
        private Nevron.UI.WinForm.Controls.NComboBox m_cbValueTypes;
        private System.Windows.Forms.Panel m_panel;
        private System.Windows.Forms.ToolTip m_toolTip;

        #endregion
        #endregion

        public MimicBaselineSelector()
        {
            InitializeComponent();

            // The caption is only stored here; the label receives it in OnLoad or later through
            // the Caption setter.
            m_caption = Properties.Resources.MimicBaselineSelectorSelectValueType;
            // Copying the caption on Load covers any Caption value assigned before the label's
            // handle existed.
            Load += OnLoad;
            m_cbValueTypes.SelectedIndexChanged += OnSelectedIndexChanged;

            m_typeDescriptor = new MimicBaselineSelectorTypeDescriptor(this);

            // The combo box stays disabled until Start, so no selection can be made in edit mode.
            m_cbValueTypes.Enabled = false;
            m_defaultValueType = ValueType.Data;

            // Double buffering, with all painting done in WM_PAINT, keeps the control from
            // flickering on redraw.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        }

        [MimicUserProperty("MimicMaximumSize")]
        [Category("Layout")]
        public override Size MaximumSize
        {
            get { return base.MaximumSize; }
            set { base.MaximumSize = value; }
        }

        [MimicUserProperty("MimicMinimumSize")]
        [Category("Layout")]
        public override Size MinimumSize
        {
            get { return base.MinimumSize; }
            set { base.MinimumSize = value; }
        }

        [MimicUserProperty("BaselineSelectorCaption")]
        [Category("Appearance")]
        public string Caption
        {
            get { return m_caption; }
            set
            {
                m_caption = value;
                // Before the label's handle exists only the field changes; OnLoad then applies the
                // stored value.
                if (  m_lblCaption.IsHandleCreated == true  )
                {
                    m_lblCaption.Text = m_caption;
                }
            }
        }

        [MimicUserProperty("BackgroundColor")]
        [Category("General")]
        [Editor(typeof(ColorPropertyEditor), typeof(UITypeEditor))]
        public Color BackgroundColor
        {
            // Aliases BackColor so that it can be edited under the mimic property name
            // BackgroundColor; ForegroundColor does the same for ForeColor.
            get { return BackColor; }
            set { BackColor = value; }
        }

        [MimicUserProperty("ForegroundColor")]
        [Category("General")]
        [Editor(typeof(ColorPropertyEditor), typeof(UITypeEditor))]
        public Color ForegroundColor
        {
            get { return ForeColor; }
            set { ForeColor = value; }
        }

        /// <summary>
        /// internal use only. NOT editable
        /// </summary>
        [Browsable(false)]
        public override List<IMimicNavigationTarget> NavigationTargets
        {
            get { return base.NavigationTargets; }
            set { base.NavigationTargets = value; }
        }

        public override ICustomTypeDescriptor CustomTypeDescriptor
        {
            get { return m_typeDescriptor; }
        }

        public override bool IsOutlineColorSupported
        {
            get { return false; }
        }


        public override bool IsFillColorSupported
        {
            get { return true; }
        }

        private void OnLoad(object sender, EventArgs e)
        {
            m_lblCaption.Text = m_caption;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.m_captionTablePanel = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblCaption = new System.Windows.Forms.Label();
            this.m_cbValueTypes = new global::Nevron.UI.WinForm.Controls.NComboBox();
            this.m_panel = new System.Windows.Forms.Panel();
            this.m_toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.m_captionTablePanel.SuspendLayout();
            this.m_panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_captionTablePanel
            // 
            this.m_captionTablePanel.AutoSize = true;
            this.m_captionTablePanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_captionTablePanel.ColumnCount = 3;
            this.m_captionTablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_captionTablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_captionTablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_captionTablePanel.Controls.Add(this.m_lblCaption, 1, 0);
            this.m_captionTablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_captionTablePanel.Location = new System.Drawing.Point(0, 0);
            this.m_captionTablePanel.Name = "m_captionTablePanel";
            this.m_captionTablePanel.RowCount = 1;
            this.m_captionTablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_captionTablePanel.Size = new System.Drawing.Size(193, 23);
            this.m_captionTablePanel.TabIndex = 0;
            // 
            // m_lblCaption
            // 
            this.m_lblCaption.AutoSize = true;
            this.m_lblCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblCaption.Location = new System.Drawing.Point(3, 0);
            this.m_lblCaption.Name = "m_lblCaption";
            this.m_lblCaption.Size = new System.Drawing.Size(187, 23);
            this.m_lblCaption.TabIndex = 0;
            this.m_lblCaption.Text = Properties.Resources.MimicBaselineSelectorSelectValueType;
            this.m_lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_cbValueTypes
            // 
            this.m_cbValueTypes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cbValueTypes.Location = new System.Drawing.Point(3, 3);
            this.m_cbValueTypes.Name = "m_cbValueTypes";
            this.m_cbValueTypes.Padding = new System.Windows.Forms.Padding(3);
            this.m_cbValueTypes.Size = new System.Drawing.Size(187, 22);
            this.m_cbValueTypes.TabIndex = 1;
            this.m_cbValueTypes.Text = "nComboBox1";
            // 
            // m_panel
            // 
            this.m_panel.Controls.Add(this.m_cbValueTypes);
            this.m_panel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_panel.Location = new System.Drawing.Point(0, 23);
            this.m_panel.Name = "m_panel";
            this.m_panel.Padding = new System.Windows.Forms.Padding(3);
            this.m_panel.Size = new System.Drawing.Size(193, 28);
            this.m_panel.TabIndex = 2;
            // 
            // m_toolTip
            // 
            this.m_toolTip.AutoPopDelay = 10000;
            this.m_toolTip.InitialDelay = 500;
            this.m_toolTip.ReshowDelay = 100;
            // 
            // MimicBaselineSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.m_captionTablePanel);
            this.Controls.Add(this.m_panel);
            this.Name = "MimicBaselineSelector";
            this.Size = new System.Drawing.Size(193, 51);
            this.m_captionTablePanel.ResumeLayout(false);
            this.m_captionTablePanel.PerformLayout();
            this.m_panel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion


        #region IMimicRuntimeComponent Members

        /// <summary>
        /// the display name inside the component selection tool box
        /// </summary>
        public override string ComponentName
        {
            get { return Properties.Resources.MimicBaselineSelectorToolLabel; }
        }


        /// <summary>
        /// true if component is running
        /// (false in edit mode)
        /// </summary>
        public bool IsRunning { get; private set; }

        [MimicUserProperty("DefaultValueType")]
        [Category("General")]
        public ValueType DefaultValueType
        {
            get { return m_defaultValueType; }
            set { m_defaultValueType = value; }
        }

        /// <summary>
        /// The field is set only in OnSelectedIndexChanged; until a selection arrives it holds the
        /// enum's default value.
        /// </summary>
        public ValueType CurrentValueType
        {
            get { return m_currentValueType; }
        }


        /// <summary>
        /// start component. used by hosting <c>IMimicRuntimeHost</c>
        /// </summary>
        public void Start(MimicRuntimeContext context)
        {
            // IsRunning is set first so that mouse-enter notifications begin. The list is filled
            // before the combo box is enabled. The final post sends the current type even if the
            // selection did not change, so listeners are in step from the start.
            IsRunning = true;
            FillValueTypes();
            m_cbValueTypes.Enabled = true;

            NotifyValueTypeChanged();
        }


        /// <summary>
        /// stop component. used by hosting <c>IMimicRuntimeHost</c>
        /// </summary>
        public void Stop()
        {
            // Stopping leaves the filled items in place; the next Start clears and refills them.
            IsRunning = false;
            m_cbValueTypes.Enabled = false;
            SetToolTipText(string.Empty);
        }


        private ValueType m_currentValueType;

        /// <summary>
        /// recieve live data information from sensors and state infomation. 
        /// </summary>
        /// <param name="data"></param>
        /// <param name="sendingTime"></param>
        /// <returns>true if all items has been actualized</returns>
        public bool ReceiveLiveData(IEnumerable<ILantariaDataItem> data, DateTime sendingTime)
        {
            // The control takes no live data: it ignores the items and the sending time and always
            // reports false.
            return false;
        }

        public void SetToolTipText(string text)
        {
            // The same text is set on every child so it shows wherever the mouse rests, and the
            // empty string passed by Stop removes it everywhere.
            m_toolTip.SetToolTip(m_captionTablePanel, text);
            m_toolTip.SetToolTip(m_cbValueTypes, text);
            m_toolTip.SetToolTip(m_lblCaption, text);
            m_toolTip.SetToolTip(m_panel, text);
        }

        #endregion

        protected override void OnMouseEnter(EventArgs e)
        {
            // Each time the mouse enters a running control, the current type is reposted, not only
            // when it changes.
            if (IsRunning == true)
                NotifyValueTypeChanged();

            base.OnMouseEnter(e);
        }
        private void FillValueTypes()
        {
            // The finally block ensures EndUpdate runs even if adding an item throws, so the combo
            // box never stays frozen.
            m_cbValueTypes.BeginUpdate();

            try
            {
                // Clearing first keeps repeated Start calls from stacking duplicate entries.
                m_cbValueTypes.Items.Clear();

                m_cbValueTypes.Items.Add(new Nevron.UI.WinForm.Controls.NListBoxItem() { Text = Properties.Resources.ValueTypeSelection_Data, Tag = ValueType.Data });
                m_cbValueTypes.Items.Add(new Nevron.UI.WinForm.Controls.NListBoxItem() { Text = Properties.Resources.ValueTypeSelection_Baseline, Tag = ValueType.Baseline });
                m_cbValueTypes.Items.Add(new Nevron.UI.WinForm.Controls.NListBoxItem() { Text = Properties.Resources.ValueTypeSelection_Delta, Tag = ValueType.Delta });
            }
            finally
            {
                m_cbValueTypes.EndUpdate();
            }

            // The item whose Tag equals DefaultValueType is chosen; since the three tags differ,
            // at most one item matches.
            Object selectedItem = null;
            foreach (var item in m_cbValueTypes.Items)
            {
                if (((ValueType)((Nevron.UI.WinForm.Controls.NListBoxItem)item).Tag) == m_defaultValueType)
                {
                    selectedItem = item;
                }
            }

            if (selectedItem != null)
            {
                m_cbValueTypes.SelectedItem = selectedItem;
            }

            // If DefaultValueType is not one of the three tags, the first item (Data) is selected
            // instead.
            if (m_cbValueTypes.SelectedIndex == -1 && m_cbValueTypes.Items.Count > 0)
            {
                m_cbValueTypes.SelectedIndex = 0;
            }
        }

        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            // When nothing is selected the cast yields null, the previous current type is kept,
            // and it is still posted.
            var selectedItem = m_cbValueTypes.SelectedItem as Nevron.UI.WinForm.Controls.NListBoxItem;
            if (selectedItem != null)
            {
                m_currentValueType = (ValueType)selectedItem.Tag;
            }
            NotifyValueTypeChanged();
        }

        private void NotifyValueTypeChanged()
        {
            var msg = new MimicSelectValueTypeMessage(this, m_currentValueType);
            MimicMessageLoop.Instance.PostMessage(msg);
        }
    }
}

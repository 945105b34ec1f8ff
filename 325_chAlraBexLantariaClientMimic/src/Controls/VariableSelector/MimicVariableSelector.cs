/*
 * Provides a runtime drop-down that lets a mimic user pick one machine variable and sends the
 * choice to the rest of the mimic. Start collects configuration nodes from the value indicators of
 * the component's first group and turns them into a sorted list of variable names with no
 * duplicates. It fills the combo box, then restores the remembered selection or falls back to the
 * first entry. Each later selection change stores the chosen name in _currentVariable and posts a
 * MimicSelectVariableMessage through the shared MimicMessageLoop. Stop only disables the combo
 * box, while the two descriptor classes register the control in the editor toolbox and shape its
 * property grid.
 */
#region Using Directives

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

using Nevron.UI.WinForm.Controls;

using ch.AlraBex.Lantaria.Client.Mimic.Controls.ValueIndicator;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Extension;

#endregion

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.VariableSelector
{
    /// <summary>
    /// A caption label sits above a combo box, and the combo box can only be used between Start and
    /// Stop.
    /// </summary>
    [Serializable]
    public class MimicVariableSelector : BaseMimicComponent, IMimicRuntimeComponent
    {
        /// <summary>
        /// Returned by CustomTypeDescriptor, so the editor shows the properties chosen by
        /// MimicVariableSelectorTypeDescriptor instead of every public property.
        /// </summary>
        private readonly ICustomTypeDescriptor m_typeDescriptor;
        private string m_caption;
        private IContainer components;
        private TableLayoutPanel m_captionTablePanel;
        private Label m_lblCaption;
        private NComboBox m_cbVariables;
        private Panel m_panel;

        #region Constructors

        /// <summary>
        /// The caption starts as the same resource text the designer code puts on the label. The
        /// selection handler is attached after InitializeComponent because the combo box is only
        /// created there.
        /// </summary>
        public MimicVariableSelector()
        {
            InitializeComponent();
            m_caption = Properties.Resources.MimicVariableSelectorSelectVariable;
            
            Load += MimicVariableSelectorLoad;
            m_cbVariables.SelectedIndexChanged += OnSelectedIndexChanged;
            m_typeDescriptor = new MimicVariableSelectorTypeDescriptor(this);
            // The combo box stays disabled until Start fills the list, and Stop disables it again.
            m_cbVariables.Enabled = false;
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);

        }
        #endregion

        #region Properties
        /// <summary>
        /// Overridden only to attach the mimic user property and category attributes; the value
        /// goes straight to the base control.
        /// </summary>
        [MimicUserProperty("MimicMaximumSize")]
        [Category("Layout")]
        public override Size MaximumSize
        {
            get
            {
                return base.MaximumSize;
            }
            set
            {
                base.MaximumSize = value;
            }
        }

        [MimicUserProperty("MimicMinimumSize")]
        [Category("Layout")]
        public override Size MinimumSize
        {
            get { return base.MinimumSize; }
            set { base.MinimumSize = value; }
        }

        [MimicUserProperty("VariableSelectorCaption")]
        [Category("Appearance")]
        public string Caption
        {
            get { return m_caption; }
            set
            {
                m_caption = value;
                
                // Before the label has a handle, the text is only stored, and
                // MimicVariableSelectorLoad copies m_caption into the label when the control
                // loads.
                if (m_lblCaption.IsHandleCreated)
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
        /// Hidden from the property grid; the value still passes through to the base class
        /// unchanged.
        /// </summary>
        [Browsable(false)]
        public override List<IMimicNavigationTarget> NavigationTargets
        {
            get
            {
                return base.NavigationTargets;
            }
            set
            {
                base.NavigationTargets = value;
            }
        }
        #endregion

        #region Overrides

        public override ICustomTypeDescriptor CustomTypeDescriptor
        {
            get { return m_typeDescriptor; }
        }

        public override bool IsFillColorSupported
        {
            get
            {
                return true;
            }
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Applies any caption that was set before the label had a handle.
        /// </summary>
        private void MimicVariableSelectorLoad(object sender, EventArgs e)
        {
            m_lblCaption.Text = m_caption;            
        }

    	protected override void Dispose(bool disposing)
    	{
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);        
        }

        #endregion

        /// <summary>
        /// A panel docked at the bottom, 28 pixels high, holds the combo box with 3 pixels of
        /// padding. The three-column table fills the remaining height and shows the caption centred
        /// in its middle column, which is sized at 100 percent. AutoScaleMode None keeps these
        /// pixel sizes from being scaled.
        /// </summary>
        private void InitializeComponent()
    	{
            AutoScaleMode = AutoScaleMode.None;
            this.m_captionTablePanel = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblCaption = new System.Windows.Forms.Label();
            this.m_cbVariables = new Nevron.UI.WinForm.Controls.NComboBox();
            this.m_panel = new System.Windows.Forms.Panel();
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
            this.m_lblCaption.Text = Properties.Resources.MimicVariableSelectorSelectVariable;
            this.m_lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_cbVariables
            // 
            this.m_cbVariables.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cbVariables.Location = new System.Drawing.Point(3, 3);
            this.m_cbVariables.Name = "m_cbVariables";
            this.m_cbVariables.Padding = new System.Windows.Forms.Padding(3);
            this.m_cbVariables.Size = new System.Drawing.Size(187, 22);
            this.m_cbVariables.TabIndex = 1;
            this.m_cbVariables.Text = "nComboBox1";
            // 
            // m_panel
            // 
            this.m_panel.Controls.Add(this.m_cbVariables);
            this.m_panel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_panel.Location = new System.Drawing.Point(0, 23);
            this.m_panel.Name = "m_panel";
            this.m_panel.Padding = new System.Windows.Forms.Padding(3);
            this.m_panel.Size = new System.Drawing.Size(193, 28);
            this.m_panel.TabIndex = 2;
            // 
            // MimicVariableSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.m_captionTablePanel);
            this.Controls.Add(this.m_panel);
            this.Name = "MimicVariableSelector";
            this.Size = new System.Drawing.Size(193, 51);
            this.m_captionTablePanel.ResumeLayout(false);
            this.m_captionTablePanel.PerformLayout();
            this.m_panel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

    	}

        public override string ComponentName
        {
            get
            {
                return Properties.Resources.MimicVariableSelectorToolLabel;
            }
        }
        
        /// <summary>
        /// Name of the selected variable. Setting it before Start decides which entry FillVariables
        /// preselects. Setting it neither changes the combo box nor posts a message.
        /// </summary>
        public string CurrentVariable
        {
            get
            {
                return _currentVariable;
            }
            set
            {
                _currentVariable = value;
            }
        }

        public bool IsRunning { get; private set; }

        /// <summary>
        /// The list is filled while the combo box is still disabled, and only then is the combo box
        /// enabled.
        /// </summary>
        public void Start(MimicRuntimeContext context)
        {
            IsRunning = true;
            FillVariables();

            m_cbVariables.Enabled = true;

            // BeginInvoke queues a second post that runs once the UI thread works through its
            // pending messages, after the direct call on the next line has already posted.
            // BeginInvoke needs the control's window handle to exist.
            BeginInvoke(new MethodInvoker(PostCurrentVariableMessage));
            PostCurrentVariableMessage();
        }

        public void Stop()
        {
            IsRunning = false;

            m_cbVariables.Enabled = false; 
        }

        /// <summary>
        /// Live data is not used by this control, so every batch is answered with false.
        /// </summary>
        public bool ReceiveLiveData(IEnumerable<ILantariaDataItem> data, DateTime sendingTime)
        {
            return false;
        }

        /// <summary>
        /// Only the first group is searched, and within it only MimicValueIndicator members with at
        /// least one configuration node. After the fill, the stored name is reselected by matching
        /// item text. If the name is not found, the first item is chosen, and an empty list leaves
        /// nothing selected.
        /// </summary>
        private void FillVariables()
        {
            var firstGroup = Groups.FirstOrDefault();
            var nodes = new List<IConfigurationNode>();

            if (firstGroup != null)
            {
                foreach (var indicator in firstGroup.Members.OfType<MimicValueIndicator>().Where(i => i.ConfigurationNodes.Any()))
                {
                    nodes.AddRange(indicator.ConfigurationNodes);
                }              
            }

            var variables = GetAllVariableNames(nodes);

            // BeginUpdate and EndUpdate hold back repainting while the items are replaced, and the
            // finally block runs EndUpdate even if adding fails.
            m_cbVariables.BeginUpdate();

            try
            {
                m_cbVariables.Items.Clear();
                m_cbVariables.Items.AddRange(variables.Cast<object>().ToArray());
            }
            finally
            {
                m_cbVariables.EndUpdate();
            }
            
            var toSelect = m_cbVariables.Items.Cast<NListBoxItem>().FirstOrDefault(item => item.Text == _currentVariable);

            if (toSelect != null)
            {
                m_cbVariables.SelectedItem = toSelect;
            }

            // Example: a stored name of "Pressure" is not in ["Speed", "Temperature"], so
            // SelectedIndex stays at -1 and index 0, "Speed", is selected.
            if (m_cbVariables.SelectedIndex == -1 && m_cbVariables.Items.Count > 0 )
            {
                m_cbVariables.SelectedIndex = 0;                
            }
        }

        /// <summary>
        /// Gathers the names of static data entities in the Machine domain whose data type is not
        /// Cartesian. Processing blocks are searched with FindAll and points with FindAllFromView
        /// in the Machinery view. Other kinds of node add nothing. The HashSet merges names found
        /// under several nodes, so "Speed" from two indicators gives one entry. The result is
        /// sorted with the default string comparer.
        /// </summary>
        private static List<string> GetAllVariableNames(IEnumerable<IConfigurationNode> allNodes)
        {
            var names = new HashSet<string>();
            const DataDomain calculationDomain = DataDomain.Machine;

            foreach (var node in allNodes)
            {
                if (node is ProcessingBlock)
                {
                    var dataEntities = node.FindAll(i => i is IStaticDataEntity &&                                                         
                                                         ((IStaticDataEntity) i).DataDomain == calculationDomain && 
                                                         ((IStaticDataEntity)i).DataType != DataType.Cartesian, true, false);

                    foreach (var de in dataEntities)
                    {
                        names.TryAdd(de.Name);
                    }
                    // Skips the IPoint check, so a node that is both a processing block and a
                    // point is searched only once.
                    continue;
                }

                if (node is IPoint)
                {
                    var des = node.FindAllFromView(i => i is IStaticDataEntity &&
                                                      ((IStaticDataEntity)i).DataDomain == calculationDomain &&
                                                      ((IStaticDataEntity)i).DataType != DataType.Cartesian, true, false, ConfigurationView.Machinery);
                    foreach (var de in des)
                    {
                        names.TryAdd(de.Name);
                    }
                }

            }

            var result = names.ToList();            
            result.Sort();

            return result;
        }

        /// <summary>
        /// Backing field for CurrentVariable; null means there is nothing to post.
        /// </summary>
        private string _currentVariable;

        void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            // The name is taken from the text of the selected list item. When the selection is cleared,
            // this stores null, and PostCurrentVariableMessage then posts nothing.
            var selectedItem = m_cbVariables.SelectedItem as NListBoxItem;
            _currentVariable = selectedItem != null ? selectedItem.Text : null;
            PostCurrentVariableMessage();
        }

        /// <summary>
        /// Does nothing while no name is stored. Otherwise it posts a new message that carries this
        /// control as sender together with the name.
        /// </summary>
        private void PostCurrentVariableMessage()
        {
            if (_currentVariable != null)
            {
                var message = new MimicSelectVariableMessage(this, _currentVariable);
                MimicMessageLoop.Instance.PostMessage(message);
            }
        }
    }

    #region Descriptors
    /// <summary>
    /// Places the control in the editor toolbox under the controls category, with its label and
    /// icon. GetComponentType tells the editor which class to create.
    /// </summary>
    public class MimicVariableSelectorToolDescriptor : GenericMimicToolDescriptor<MimicVariableSelectorToolDescriptor>
    {
        public override string Text
        {
            get { return Properties.Resources.MimicVariableSelectorToolLabel; }
        }

        public override Common.Interfaces.Descriptors.IMimicCategoryDescriptor Category
        {
            get { return GenericBaseMimicCategoryDescriptor<Controls.Descriptors.MimicControlsCategoryDescriptor>.Instance; }
        }

        public override Image Icon
        {
            get { return Properties.Resources.IconVariableSelector; }
        }

        /// <summary>
        /// Ordering value within the toolbox category.
        /// </summary>
        public override int SortIndex
        {
            get { return 70; }
        }

        /// <summary>
        /// Passes a fixed identifier string to the base descriptor.
        /// </summary>
        public MimicVariableSelectorToolDescriptor()
            : base("80F92EB9-20BE-49b7-B1F7-F7CAE01681EB")
        {
        }

        public override Type GetComponentType()
        {
            return typeof(MimicVariableSelector);
        }
    }

    /// <summary>
    /// Builds the property list the editor shows for a MimicVariableSelector.
    /// </summary>
    public class MimicVariableSelectorTypeDescriptor : BaseMimicTypeDescriptor
    {
        private readonly MimicVariableSelector m_control;

        public MimicVariableSelectorTypeDescriptor(MimicVariableSelector control)
            : base(control)
        {
            m_control = control;
        }

        public MimicVariableSelector Control
        {
            get { return m_control; }
        }

        /// <summary>
        /// Starts from the control's standard descriptors and keeps the common control properties
        /// picked by GetCommonControlsProperties. It then appends the properties from
        /// GetMimicProperties and adds Margin explicitly.
        /// </summary>
        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            //Create properties for editor toolbox
            var stdPropertyDescriptors = TypeDescriptor.GetProperties(m_control, attributes);
            var generatedPropertyDescriptors = GetCommonControlsProperties(stdPropertyDescriptors);
            generatedPropertyDescriptors.AddRange(GetMimicProperties(stdPropertyDescriptors));            
            generatedPropertyDescriptors.Add(stdPropertyDescriptors["Margin"]);

            return new PropertyDescriptorCollection(generatedPropertyDescriptors.ToArray());
        }
    }
    #endregion
}

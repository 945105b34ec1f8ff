namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.DimensionSelector
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.ComponentModel;
    using global::System.Drawing;
    using global::System.Windows.Forms;

    using Nevron.UI.WinForm.Controls;

    using Common;
    using Common.Base;
    using Common.Base.Descriptors;
    using Common.Interfaces;
    using Common.Interfaces.Descriptors;
    using Common.Messaging;

    using AlraBex.Lantaria.Common.Configuration.Items.Data;

    using Properties;

    using Lantaria.Client.DalneTorsCommon.DataTypes;

    /// <summary>
    /// Control allowing to select a dimension for the physical dimension.
    /// </summary>
    [Serializable]
    public class MimicDimensionSelector : BaseMimicComponent, IMimicRuntimeComponent
    {
        #region Private fields

        // Used to define the component type descriptor.
        private readonly ICustomTypeDescriptor m_typeDescriptor;
        #endregion

        private string m_caption;
        /// <summary>
        /// Container for the components.
        /// </summary>
        private IContainer components;
        private TableLayoutPanel m_captionTablePanel;
        private Label m_lblCaption;
        private NComboBox m_cbDimensions;
        private Panel m_panel;
        private PhysicalDimension m_currentDimension;

        public MimicDimensionSelector()
        {
            this.InitializeComponent();

            this.m_caption = Resources.MimicDimensionSelectorSelectDimension;

            this.Load += this.MimicDimensionSelectorLoad;
            this.m_cbDimensions.SelectedIndexChanged += this.OnSelectedIndexChanged;

                this.m_typeDescriptor = new MimicDimensionSelectorTypeDescriptor(this);
            this.m_cbDimensions.Enabled = false;
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        }

        #region Public properties

        /// <summary>
        /// Gets or sets the maximum size.
        /// </summary>
        /// <value>The maximum size.</value>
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

        /// <summary>
        /// Gets or sets the minimum size.
        /// </summary>
        /// <value>The minimum size.</value>
        [MimicUserProperty("MimicMinimumSize")]
        [Category("Layout")]
        public override Size MinimumSize
        {
            get
            {
                return base.MinimumSize;
            }
            set
            {
                base.MinimumSize = value;
            }
        }
        /// <summary>
        /// Gets or sets the caption to be displayed on the dimension.
        /// </summary>
        [MimicUserProperty("DimensionSelectorCaption")]
        [Category("Appearance")]
        public string Caption
        {
            get
            {
                return this.m_caption;
            }
            set
            {
                this.m_caption = value;
                if (this.m_lblCaption.IsHandleCreated)
                {
                    this.m_lblCaption.Text = this.m_caption;
                }
            }
        }

        /// <summary>
        /// Gets or sets the background color.
        /// </summary>
        /// <value>The background color.</value>
        [MimicUserProperty("BackgroundColor")]
        [Category("General")]
        [Editor(typeof(ColorPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public Color BackgroundColor
        {
            get
            {
                return this.BackColor;
            }
            set
            {
                this.BackColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the foreground color.
        /// </summary>
        /// <value>The foreground color.</value>
        [MimicUserProperty("ForegroundColor")]
        [Category("General")]
        [Editor(typeof(ColorPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public Color ForegroundColor
        {
            get
            {
                return this.ForeColor;
            }
            set
            {
                this.ForeColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the navigation targets.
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

        #region Overridden methods

        /// <summary>
        /// Gets the custom type descriptor.
        /// </summary>
        /// <value>The custom type descriptor.</value>
        public override ICustomTypeDescriptor CustomTypeDescriptor
        {
            get { return this.m_typeDescriptor; }
        }

        /// <summary>
        /// Gets the flag stating whether this component does support the "Outline color" property change and this property should be displayed.
        /// </summary>
        public override bool IsOutlineColorSupported
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the flag stating whether this component does support the "Fill color" property change and this property should be displayed.
        /// </summary>
        public override bool IsFillColorSupported
        {
            get { return true; }
        }
        #endregion

        /// <summary>
        /// Handles the OnLoad event of the MimicDimensionSelector control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void MimicDimensionSelectorLoad(object sender, EventArgs e)
        {
            this.m_lblCaption.Text = this.m_caption;
        }

        #region Overridden methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.m_captionTablePanel = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblCaption = new System.Windows.Forms.Label();
            this.m_cbDimensions = new Nevron.UI.WinForm.Controls.NComboBox();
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
            this.m_lblCaption.Text = Resources.MimicDimensionSelectorSelectDimension;
            this.m_lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_cbDimensions
            // 
            this.m_cbDimensions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cbDimensions.Location = new System.Drawing.Point(3, 3);
            this.m_cbDimensions.Name = "m_cbDimensions";
            this.m_cbDimensions.Padding = new System.Windows.Forms.Padding(3);
            this.m_cbDimensions.Size = new System.Drawing.Size(187, 22);
            this.m_cbDimensions.TabIndex = 1;
            this.m_cbDimensions.Text = "nComboBox1";
            // 
            // m_panel
            // 
            this.m_panel.Controls.Add(this.m_cbDimensions);
            this.m_panel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_panel.Location = new System.Drawing.Point(0, 23);
            this.m_panel.Name = "m_panel";
            this.m_panel.Padding = new System.Windows.Forms.Padding(3);
            this.m_panel.Size = new System.Drawing.Size(193, 28);
            this.m_panel.TabIndex = 2;
            // 
            // MimicDimensionSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.m_captionTablePanel);
            this.Controls.Add(this.m_panel);
            this.Name = "MimicDimensionSelector";
            this.Size = new System.Drawing.Size(193, 51);
            this.m_captionTablePanel.ResumeLayout(false);
            this.m_captionTablePanel.PerformLayout();
            this.m_panel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Gets the component name as it should appear in the MimicSuite button.
        /// </summary>
        /// <value></value>
        public override string ComponentName
        {
            get
            {
                return Resources.MimicDimensionSelectorToolLabel;
            }
        }


        #region IMimicRuntimeComponent Members

        /// <summary>
        /// Gets a value indicating whether this instance is running.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is running; otherwise, <c>false</c>.
        /// </value>
        public bool IsRunning { get; private set; }
        public PhysicalDimension CurrentDimension
        {
            get
            {
                return this.m_currentDimension;
            }
        }


        /// <summary>
        /// Starts the component.
        /// </summary>
        /// <param name="context">The context.</param>
        public void Start(MimicRuntimeContext context)
        {
            this.IsRunning = true;
            this.FillDimensions();
            this.m_cbDimensions.Enabled = true;

            this.NotifyDimensionChanged();
        }

        /// <summary>
        /// Stops this instance.
        /// </summary>
        public void Stop()
        {
            this.IsRunning = false;
            this.m_cbDimensions.Enabled = false ;
        }

        /// <summary>
        /// Receives the live data.
        /// </summary>
        /// <param name="data">The data.</param>
        /// <param name="sendingTime">The sending time.</param>
        /// <returns>True if update was successfull, false otherwise</returns>
        public bool ReceiveLiveData(
            IEnumerable<ILantariaDataItem> data,
            DateTime sendingTime)
        {
            return false;
        }
        #endregion

        private void FillDimensions()
        {
            this.m_cbDimensions.BeginUpdate();
            try
            {
                this.m_cbDimensions.Items.Clear();
                this.m_cbDimensions.Items.Add(
                    new NListBoxItem
                    {
                        Text = Resources.Amplitude,
                        Tag = PhysicalDimension.Amplitude
                    });
                this.m_cbDimensions.Items.Add(
                    new NListBoxItem
                    {
                        Text = Resources.Frequency,
                        Tag = PhysicalDimension.Frequency
                    });
                this.m_cbDimensions.Items.Add(
                    new NListBoxItem
                    {
                        Text = Resources.Phase,
                        Tag = PhysicalDimension.Phase
                    });
            }
            finally
            {
                this.m_cbDimensions.EndUpdate();
            }

            object selected = null;
            foreach (var item in this.m_cbDimensions.Items)
            {
                if ((PhysicalDimension)((NListBoxItem)item).Tag == this.m_currentDimension)
                {
                    selected = item;
                }
            }

            if (selected != null)
            {
                this.m_cbDimensions.SelectedItem = selected;
            }

            if (this.m_cbDimensions.SelectedIndex == -1 && this.m_cbDimensions.Items.Count > 0)
            {
                this.m_cbDimensions.SelectedIndex = 0;
            }
        }

        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            var selectedItem = this.m_cbDimensions.SelectedItem as NListBoxItem;
            if (selectedItem == null)
            {
                return;
            }

            this.m_currentDimension = (PhysicalDimension)selectedItem.Tag;

            this.NotifyDimensionChanged();
        }

        private void NotifyDimensionChanged()
        {
            var msg=
                new MimicSelectDimensionMessage(
                    this,
                    this.m_currentDimension);
            MimicMessageLoop.Instance.PostMessage(msg);
        }
    }
}

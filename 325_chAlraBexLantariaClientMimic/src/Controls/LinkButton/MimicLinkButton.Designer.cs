namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.LinkButton
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.ComponentModel;
    using global::System.Drawing;
    using global::System.Linq;
    using global::System.Windows.Forms;
    using Nevron.UI.WinForm.Controls;

    using Common;
    using Common.Base;
    using Common.Base.Descriptors;
    using Common.Interfaces;
    using Common.Properties;

    using Properties;

    using AlraBex.Lantaria.Common.Configuration.Items.Data;

    /// <summary>
    /// Button that navigates to a target when clicked.
    /// </summary>
    [Serializable]
    public class MimicLinkButton : BaseMimicComponent, IMimicRuntimeComponent
    {
        #region Private fields

        // Used to define the component type descriptor.
        private readonly ICustomTypeDescriptor m_typeDescriptor;

        /// <summary>
        /// Container for the components.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// The button of the control.
        /// </summary>
        public NButton m_button;

        private string m_currentVariable;

        private string m_caption;
        private MimicAutomaticManual m_captionBehavior;
        #endregion
        public MimicLinkButton()
        {
            this.InitializeComponent();

            this.m_typeDescriptor = new MimicLinkButtonTypeDescriptor(this);
            this.ComponentChangedByDesigner += this.HandleComponentChangeByDesigner;

            this.Load += this.MimicLinkButtonLoad;
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        }
        #region Properties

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
        /// Gets or sets the fill color.
        /// </summary>
        /// <value>The fill color.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color FillColor
        {
            get
            {
                return base.FillColor;
            }
            set
            {
                base.FillColor = value;
            }
        }

        /// <summary>
        /// Gets the name of the component that is displayed in the Mimic tooltip.
        /// </summary>
        public override string ComponentName
        {
            get
            {
                return Resources.MimicLinkButtonToolLabel;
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
        /// Occurs when a control is loaded.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.PrepareNavigationEvents(this.PostNavigationMessages, c => true);
        }

        #endregion

        #region Overridden methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            this.ComponentChangedByDesigner
                -= this.HandleComponentChangeByDesigner;

            this.Load -= this.MimicLinkButtonLoad;
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        private void HandleComponentChangeByDesigner(object sender, System.ComponentModel.Design.ComponentChangedEventArgs e)
        {
            if (string.Equals(e.Member.Name, nameof(NavigationTargets)))
            {
                this.RefreshText();
            }
        }

        private void MimicLinkButtonLoad(object sender, EventArgs e)
        {
            this.RefreshText();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_button = new Nevron.UI.WinForm.Controls.NButton();
            this.SuspendLayout();
            //
            // m_button
            //
            this.m_button.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_button.Location = new System.Drawing.Point(0, 0);
            this.m_button.Name = "m_button";
            this.m_button.Size = new System.Drawing.Size(193, 51);
            this.m_button.TabIndex = 0;
            this.m_button.Text = "m_button";
            this.m_button.PaletteInheritance = Nevron.UI.WinForm.Controls.PaletteInheritance.None;
            //
            // MimicLinkButton
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.m_button);
            this.Name = "MimicLinkButton";
            this.Size = new System.Drawing.Size(193, 51);
            this.ResumeLayout(false);
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Gets or sets the current variable.
        /// </summary>
        public string CurrentVariable
        {
            get
            {
                return this.m_currentVariable;
            }
            set
            {
                this.m_currentVariable = value;
            }
        }
        /// <summary>
        /// Gets or sets the caption.
        /// </summary>
        /// <value>The caption.</value>
        [MimicUserProperty("ValueIndicatorCaption")]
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
                this.m_button.Text = this.Caption;
            }
        }

        /// <summary>
        /// Gets or sets the caption behavior.
        /// </summary>
        /// <value>The caption behavior.</value>
        [MimicUserProperty("ValueIndicatorCaptionBehavior")]
        [Category("Appearance")]
        public MimicAutomaticManual CaptionBehavior
        {
            get
            {
                return this.m_captionBehavior;
            }
            set
            {
                this.m_captionBehavior = value;
                this.RefreshText();
            }
        }
        #endregion


        #region IMimicRuntimeComponent Members

        /// <summary>
        /// Gets a value indicating whether this instance is running.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is running; otherwise, <c>false</c>.
        /// </value>
        public bool IsRunning { get; private set; }

        /// <summary>
        /// Starts the component.
        /// </summary>
        /// <param name="context">The context.</param>
        public void Start(MimicRuntimeContext context)
        {
            this.IsRunning = true;
        }

        /// <summary>
        /// Stops this instance.
        /// </summary>
        public void Stop()
        {
            this.IsRunning = false;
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

        private void RefreshText()
        {
            if(this.CaptionBehavior == MimicAutomaticManual.Manual )
            {
                this.m_button.Text = this.Caption;
                return;
            }

            if (this.NavigationTargets == null ||this.NavigationTargets.Count == 0 )
            {
                this.m_button.Text = Resources.MimicLinkButtonNoTarget;
            }
            else
            {
                var target = this.NavigationTargets.First();
                this.m_button.Text = target.GetLabel();
            }

            this.m_caption = this.m_button.Text;
        }
        #endregion

    }
}

using System;
using System.Timers;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Utils;

#pragma warning disable 1591 // Compiler warning (level 4): 'missing XML comment for publicly visible type or member'

namespace ch.AlraBex.Lantaria.Client.Scope.Dms.Controls.Common
{
	/// <summary>
	/// Used to display a LED like indicator that can have the colors red, yellow, grey and green
	/// and blink or not.
	/// </summary>
	public class ColorStatusControl : XtraUserControl
	{
		#region Constructor and Initialization

		/// <summary>
		/// Initializes the indicator
		/// </summary>
		public ColorStatusControl()
		{
			InitializeComponent();
            m_state = ColorStatus.Grey;

            // The timer is static and shared by all indicators, so it is created only once, under
            // the lock, and never stopped here; every blinking instance toggles on the same 500 ms
            // tick.
            lock (m_timerSync)
            {
                if (m_timer == null)
                {
                    // 500 ms gives one colour change per half second, a full blink cycle per
                    // second.
                    m_timer = new System.Timers.Timer(500);
                    m_timer.Enabled = true;
                }
            }
		}
		#endregion

		#region Private fields

		/// <summary>
		/// Keep track of the state.
		/// </summary>
		private ColorStatus m_state;
		private bool m_isBlinking;
		private static System.Timers.Timer m_timer;
        private ColorStatus m_blinkingState1;
        private ColorStatus m_blinkingState2;
        private static readonly object m_timerSync = new object();
        #endregion

        #region Public properties
        /// <summary>
        /// Gets or sets support for Tooltiptext.
        /// </summary>
        public bool ToolTipEnabled
        {
            get
            {
                return this.m_toolTipController.Active;
            }
            set
            {
                this.m_toolTipController.Active = value;
            }
        }

        /// <summary>
        /// Gets or sets the tooltip text
        /// </summary>
        public string ToolTipText
        {
            get
            {
                return this.m_toolTipController.GetToolTip(this);
            }
            set
            {
                this.m_toolTipController.SetToolTip(this, value);
            }
        }

        /// <summary>
        /// Sets the state of the indicator
        /// </summary>
        public ColorStatus State
		{
			get
			{
				return m_state;
			}
			set
			{
                // Setting a fixed state first stops blinking, otherwise the next tick would
                // override the new colour.
                if (m_isBlinking)
                {
                    // Removing a newly created delegate works because delegate equality compares
                    // target and method, so it matches the one added in StartBlinking.
                    m_timer.Elapsed -= new ElapsedEventHandler(OnTimerElapsed);
                    m_isBlinking = false;
                }

                SetColor(value);
			}
		}

        /// <summary>
        /// Indicates if the Color is blinking.
        /// </summary>
        public bool Blinking
        {
            get { return m_isBlinking; }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Makes the indicator blink with the two colors
        /// </summary>
        /// <param name="colorStatus1">Background color is set to this color if blinking.</param>
        /// <param name="colorStatus2">Background color is set to this color if blinking.</param>
		public void StartBlinking(ColorStatus colorStatus1, ColorStatus colorStatus2)
		{
            // Detach before reattaching so a repeated call does not subscribe twice and toggle
            // twice per tick.
            if (m_isBlinking)
            {
                m_timer.Elapsed -= new ElapsedEventHandler(OnTimerElapsed);
            }

            m_blinkingState1 = colorStatus1;
            m_blinkingState2 = colorStatus2;

            // The first colour is shown at once, not only after the first tick.
            SetColor(m_blinkingState1);

			// To start the blink event.
            m_timer.Elapsed += new ElapsedEventHandler(OnTimerElapsed);

			m_isBlinking = true;
        }
        #endregion

        /// <summary>
        /// Sets the background image to be the resoource of color.
        /// </summary>
        /// <param name="colorStatus"></param>
        void SetColor(ColorStatus colorStatus)
        {
            m_state = colorStatus;
            switch (colorStatus)
            {
                case ColorStatus.Red:
                    this.BackgroundImage = Properties.Resources.circle_red;
                    break;
                case ColorStatus.Orange:
                    this.BackgroundImage = Properties.Resources.circle_orange;
                    break;
                case ColorStatus.Yellow:
                    this.BackgroundImage = Properties.Resources.circle_yellow;
                    break;
                case ColorStatus.Grey:
                    this.BackgroundImage = Properties.Resources.circle_grey;
                    break;
                case ColorStatus.Blue:
                    this.BackgroundImage = Properties.Resources.circle_blue;
                    break;
                case ColorStatus.Green:
                    this.BackgroundImage = Properties.Resources.circle_green;
                    break;

                // Any ColorStatus value without an image throws, including from a timer tick.
                default:
                    throw new NotSupportedException();
            }

        }

        /// <summary>
        /// Callback for Timer.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnTimerElapsed(object sender, ElapsedEventArgs e)
        {
            if (!IsHandleCreated || IsDisposed)
            {
                return;
            }

            if (InvokeRequired)
            {
                BeginInvoke(new ElapsedEventHandler(OnTimerElapsed), sender, e);
                return;
            }

            if (!m_isBlinking)
            {
                return;
            }

            // If the current state equals neither blink colour, the next tick switches to the
            // first colour; with both colours equal the colour stays constant.
            if (m_state == m_blinkingState1)
            {
                // This runs on the UI thread, the tick having been marshalled there above.
                SetColor(m_blinkingState2);
            }
            else
            {
                SetColor(m_blinkingState1);
            }
        }

        /// <summary>
        /// Standard dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Detach from the shared static timer, which otherwise keeps a reference to this
            // disposed control and keeps calling it.
            if (m_isBlinking)
            {
                m_timer.Elapsed -= new ElapsedEventHandler(OnTimerElapsed);
                m_isBlinking = false;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components;
        private ImageCollection m_imageCollection;
        private ToolTipController m_toolTipController;

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorStatusControl));
            this.m_imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.m_toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_imageCollection)).BeginInit();
            this.SuspendLayout();
            // 
            // m_imageCollection
            // 
            this.m_imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("m_imageCollection.ImageStream")));
            this.m_imageCollection.Images.SetKeyName(0, "circle_green.PNG");
            this.m_imageCollection.Images.SetKeyName(1, "circle_yellow.PNG");
            this.m_imageCollection.Images.SetKeyName(2, "circle_red.PNG");
            this.m_imageCollection.Images.SetKeyName(3, "circle_grey.PNG");
            this.m_imageCollection.Images.SetKeyName(4, "circle_blue.PNG");
            this.m_imageCollection.Images.SetKeyName(5, "circle_orange.PNG");
            // 
            // m_toolTipController
            // 
            this.m_toolTipController.Active = false;
            this.m_toolTipController.AutoPopDelay = 10000;
            // 
            // ColorStatusControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = Properties.Resources.circle_yellow;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ColorStatusControl";
            this.Size = new System.Drawing.Size(36, 35);
            ((System.ComponentModel.ISupportInitialize)(this.m_imageCollection)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
#pragma warning restore 1591

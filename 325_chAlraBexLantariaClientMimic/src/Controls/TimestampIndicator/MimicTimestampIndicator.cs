using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Interfaces;
using ch.AlraBex.Lantaria.Client.Mimic.Properties;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.TimestampIndicator
{
    /// <summary>
    /// Represents a timestamp indicator
    /// </summary>
    [Serializable]
    public class MimicTimestampIndicator : BaseMimicComponent, IMimicRuntimeComponent, IMimicGroupTimerComponent
    {
        #region Fields

        private readonly ICustomTypeDescriptor m_typeDescriptor;
        private string m_displayFormat;
        private IContainer components;
        private NTextBox m_textBox;
        private Timer m_refreshTimer;
        private bool m_isRefreshing = false;
        private DateTime m_lastTime;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MimicTimestampIndicator"/> class.
        /// </summary>
        public MimicTimestampIndicator()
        {
            // Must run first, because the following lines subscribe to m_textBox events and the
            // DisplayFormat setter writes m_textBox.Text.
            InitializeComponent();

            m_typeDescriptor = new MimicTimestampIndicatorTypeDescriptor(this);
            // Whenever the text box's own colours change, they are reset to this control's
            // colours, keeping both in step.
            m_textBox.BackColorChanged += MimicTimestampIndicatorBackColorChanged;
            m_textBox.ForeColorChanged += MimicTimestampIndicatorForeColorChanged;

            // The assignment goes through the setter, so ParseDateTime immediately replaces the
            // designer placeholder with the nothing-yet text, because m_lastTime is still zero.
            DisplayFormat = "HH:mm:ss dd.MM.yyyy";

            // Double buffering limits flicker from the text being rewritten on every timer tick.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        }

        #endregion

        /// <summary>
        ///   Gets or sets the maximum size of the control. (inherited from <see cref="BaseMimicComponent"/>)
        /// </summary>
        /// <returns>
        ///   A <see cref="Size"/> representing the width and height of the control in pixels.
        /// </returns>
        [MimicUserProperty("MimicMaximumSize")]
        [Category("Layout")]
        public override Size MaximumSize
        {
            get { return base.MaximumSize; }
            set { base.MaximumSize = value; }
        }

        /// <summary>
        ///   Gets or sets the minimum size of the control. (inherited from <see cref="BaseMimicComponent"/>)
        /// </summary>
        /// <returns>
        ///   A <see cref="Size"/> representing the width and height of the control in pixels.
        /// </returns>
        [MimicUserProperty("MimicMinimumSize")]
        [Category("Layout")]
        public override Size MinimumSize
        {
            get { return base.MinimumSize; }
            set { base.MinimumSize = value; }
        }

        #region Properties

        /// <summary>
        ///     Gets the name of the component.
        /// </summary>
        /// <value>
        ///     The name of the component.
        /// </value>
        public override string ComponentName
        {
            get
            {
                return Properties.Resources.MimicTimestampIndicatorToolLabel;
            }
        }

        /// <summary>
        ///     IMimicComponent.CustomTypeDescriptor impl.
        /// </summary>
        public override ICustomTypeDescriptor CustomTypeDescriptor
        {
            get
            {
                return m_typeDescriptor;
            }
        }

        public override bool IsFillColorSupported
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        ///     Gets or sets the background color.
        /// </summary>
        /// <value>
        ///     The background color.
        /// </value>
        [MimicUserProperty("BackgroundColor")]
        [Category("General")]
        [Editor(typeof(ColorPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public Color BackgroundColor
        {
            get
            {
                return BackColor;
            }

            set
            {
                BackColor = value;
                // The text box fills the client area inside a 1-pixel padding. It is coloured
                // directly because it covers almost all of the visible surface.
                m_textBox.BackColor = value;
            }
        }

        /// <summary>
        ///     Gets or sets the foreground color.
        /// </summary>
        /// <value>
        ///     The foreground color.
        /// </value>
        [MimicUserProperty("ForegroundColor")]
        [Category("General")]
        [Editor(typeof(ColorPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public Color ForegroundColor
        {
            get
            {
                return ForeColor;
            }

            set
            {
                ForeColor = value;
                m_textBox.ForeColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the display format.
        /// </summary>
        [MimicUserProperty("MimicTimestampIndicator_TimestampFormat")]
        [Category("Appearance")]
        public string DisplayFormat
        {
            get
            {
                return m_displayFormat;
            }

            set
            {
                m_displayFormat = value;
                // Changing the format re-renders at once instead of waiting for the next tick.
                ParseDateTime();
            }
        }

        #endregion

        #region Events

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Allow navigation from this component
            PrepareNavigationEvents(PostNavigationMessages, c => true);
        }

        /// <summary>
        /// The background color has changed
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void MimicTimestampIndicatorBackColorChanged(object sender, EventArgs e)
        {
            m_textBox.BackColor = BackColor;
        }
        /// <summary>
        /// The foreground color has changed
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void MimicTimestampIndicatorForeColorChanged(object sender, EventArgs e)
        {
            m_textBox.ForeColor = ForeColor;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_textBox = new NTextBox();
            this.SuspendLayout();
            // 
            // m_textBox
            // 
            this.m_textBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_textBox.Location = new System.Drawing.Point(1, 1);
            this.m_textBox.Margin = new System.Windows.Forms.Padding(12);
            this.m_textBox.Name = "m_textBox";
            this.m_textBox.Size = new System.Drawing.Size(230, 20);
            this.m_textBox.TabIndex = 0;
            this.m_textBox.Text = "00:00:00 00.00.0000";
            this.m_textBox.Border.Style = Nevron.UI.BorderStyle3D.None;
            this.m_textBox.ReadOnly = true;
            this.m_textBox.TextAlign = HorizontalAlignment.Center;
            // 
            // MimicTimestampIndicator
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Controls.Add(this.m_textBox);
            this.Margin = new System.Windows.Forms.Padding(12);
            this.Name = "MimicTimestampIndicator";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(230, 22);
            this.ResumeLayout(false);

        }

        /// <summary>
        ///     Releases the unmanaged resources used by the
        ///     <see cref="T:System.Windows.Forms.Control"></see> and its child controls
        ///     and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        ///     true to release both managed and unmanaged
        ///     resources; false to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion
        #region IMimicRuntimeComponent implementation
        public bool IsRunning { get; private set; }

        public void Start(MimicRuntimeContext context)
        {
            IsRunning = true;

            // This is a Windows Forms timer, so Tick runs on the UI thread. GuiUpdateRateInMs must
            // be greater than zero, or setting Interval throws ArgumentOutOfRangeException.
            m_refreshTimer = new Timer();
            m_refreshTimer.Tick += RefreshTimerTick;
            m_refreshTimer.Interval = context.GuiUpdateRateInMs;
            m_refreshTimer.Start();
        }

        public void Stop()
        {
            IsRunning = false;
            // The null check lets Stop be called repeatedly or before Start.
            if (m_refreshTimer != null)
            {
                m_refreshTimer.Stop();
                // Tick is unhooked before the reference is dropped, so the timer can no longer
                // call back into this control.
                m_refreshTimer.Tick -= RefreshTimerTick;
                m_refreshTimer = null;
            }
        }

        /// <summary>
        /// Returning false reports that no live data was consumed. The shown time comes only from
        /// UpdateTimer.
        /// </summary>
        public bool ReceiveLiveData(System.Collections.Generic.IEnumerable<ILantariaDataItem> data, DateTime sendingTime)
        {
            // nothing to do here. we don't interact on the dataflow here.
            return false;
        }
        #endregion
        #region IMimicGroupTimerComponent implemenation

        public void UpdateTimer(DateTime? oldestRefresh, DateTime refreshTime)
        {
            // Only the time is stored, and oldestRefresh is not used. The text changes on the next
            // tick, so it lags by at most one update interval.
            m_lastTime = refreshTime;
        }

        #endregion

        /// <summary>
        /// Refresh the time
        /// </summary>
        private void RefreshTimerTick(object sender, EventArgs e)
        {
            // Guards against a tick re-entering while a refresh is still in progress.
            if (!m_isRefreshing)
            {
                m_isRefreshing = true;
                try
                {
                    // A hidden indicator skips formatting. Its text catches up on the first tick
                    // after it becomes visible.
                    if (Visible)
                    {
                        ParseDateTime();
                    }
                }
                finally
                {
                    m_isRefreshing = false;
                }
            }
        }

        /// <summary>
        /// Parse the time according to the format
        /// </summary>
        private void ParseDateTime()
        {
            // A value with Unspecified kind is treated as UTC by ToLocalTime.
            DateTime localTime = m_lastTime.ToLocalTime();
            string text;
            try
            {
                DateTime dateTime;
                // The formatted text must parse back as a date under the current culture. For
                // example, "HH:mm" gives a time such as "14:05", which parses, so it is kept.
                // Formats whose output cannot be read back fall back to the culture's default
                // form.
                if (DateTime.TryParse(localTime.ToString(DisplayFormat), out dateTime))
                {
                    text = localTime.ToString(DisplayFormat);
                }
                else
                {
                    text = localTime.ToString(LantariaCultureInfo.CurrentCulture);
                }
            }
            catch (FormatException)
            {
                text = localTime.ToString(LantariaCultureInfo.CurrentCulture);
            }
            // The raw m_lastTime is tested, because the local conversion can move a zero value
            // away from zero. Zero ticks means UpdateTimer has not run yet. Otherwise the text is
            // argument 0 of the resource used as a composite format.
            m_textBox.Text = m_lastTime.Ticks == 0L ? Properties.Resources.MimicTimestampIndicatorNothingYet : string.Format(Properties.Resources.MimicTimestampIndicator, text);
        }
    }
}

/*
 * Holds the editable settings of an update timer control: the indicator type, two colors, an
 * update rate, a timeout and the unit used to show remaining time. Every setter stores the value
 * and then calls NotifyChange with its own property name. The rate and the timeout are each kept
 * as one MimicDuration object. The four Value and Unit properties read and write into those
 * objects instead of replacing them. Defaults are green and light blue, an update every 1 second,
 * a 60 second timeout and a display in seconds.
 */
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Properties;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls
{
    public class MimicUpdateTimerControlModel : MimicControlModel
    {
        private Color m_primaryColor = Color.Green;
        private Color m_secondaryColor = Color.LightBlue;
        /// <summary>
        /// MimicDuration must be a reference type, since the Value and Unit setters below assign
        /// into the object the property returns.
        /// </summary>
        private MimicDuration m_updateRate = new MimicDuration(1, MimicTimeUnit.Second);
        private MimicDuration m_timeout = new MimicDuration(60, MimicTimeUnit.Second);
        private MimicTimeUnit m_displayUnit = MimicTimeUnit.Second;

        #region properties

        /// <summary>
        /// There is no initializer, so the indicator starts at the enum's zero value.
        /// </summary>
        private IndicatorType m_indicatorType;
        /// <summary>
        /// Gets or sets current indicator type
        /// </summary>
        [MimicUserProperty("MimicUpdateTimerIndicatorType")]
        [Category("Appearance")]
        public IndicatorType IndicatorType
        {
            get { return m_indicatorType; }
            set
            {
                m_indicatorType = value;
                NotifyChange(nameof(IndicatorType));
            }
        }

        /// <summary>
        /// Gets or sets the primary color of the timer
        /// </summary>
        [MimicUserProperty("MimicUpdateTimerPrimaryColor")]
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "Green")]
        [Editor(typeof(ColorPropertyEditor), typeof(UITypeEditor))]
        public Color PrimaryColor
        {
            get { return m_primaryColor; }
            set
            {
                m_primaryColor = value;
                NotifyChange(nameof(PrimaryColor));
            }
        }

        /// <summary>
        /// Gets or sets the secondary color of the timer
        /// </summary>
        [MimicUserProperty("MimicUpdateTimerSecondaryColor")]
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "LightBlue")]
        [Editor(typeof(ColorPropertyEditor), typeof(UITypeEditor))]
        public Color SecondaryColor
        {
            get { return m_secondaryColor; }
            set
            {
                m_secondaryColor = value;
                NotifyChange(nameof(SecondaryColor));
            }
        }

        /// <summary>
        /// This is hidden from designer serialization because its value lives inside UpdateRate.
        /// </summary>
        [MimicUserProperty("UpdateRateValue")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [TypeConverter(typeof(MimicUpdateRateValueConverter))]
        public int UpdateRateValue
        {
            get { return UpdateRate.Value; }
            set
            {
                // This changes the shared MimicDuration in place. Only "UpdateRateValue" is
                // announced, not "UpdateRate", even though that object changed.
                UpdateRate.Value = value;
                NotifyChange(nameof(UpdateRateValue));
            }
        }

        [MimicUserProperty("UpdateRateUnit")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MimicTimeUnit UpdateRateUnit
        {
            get { return UpdateRate.Unit; }
            set
            {
                UpdateRate.Unit = value;
                NotifyChange(nameof(UpdateRateUnit));
            }
        }

        [MimicUserProperty("TimeoutValue")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int TimeoutValue
        {
            get { return Timeout.Value; }
            set
            {
                // Changing the Value to 30 leaves the Unit as it was, so the default 60 seconds
                // becomes 30 seconds.
                Timeout.Value = value;
                NotifyChange(nameof(TimeoutValue));
            }
        }

        [MimicUserProperty("TimeoutUnit")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MimicTimeUnit TimeoutUnit
        {
            get { return Timeout.Unit; }
            set
            {
                Timeout.Unit = value;
                NotifyChange(nameof(TimeoutUnit));
            }
        }

        /// <summary>
        /// This has no MimicUserProperty attribute. Assigning a new duration changes what
        /// UpdateRateValue and UpdateRateUnit return, but only "UpdateRate" is announced.
        /// </summary>
        public MimicDuration UpdateRate
        {
            get { return m_updateRate; }
            set
            {
                m_updateRate = value;
                NotifyChange(nameof(UpdateRate));
            }
        }

        public MimicDuration Timeout
        {
            get { return m_timeout; }
            set
            {
                m_timeout = value;
                NotifyChange(nameof(Timeout));
            }
        }

        /// <summary>
        /// Gets or sets the unit of the display
        /// Displayed value is a remaining time
        /// </summary>
        [MimicUserProperty("MimicUpdateTimerDisplayUnit")]
        public MimicTimeUnit DisplayUnit
        {
            get { return m_displayUnit; }
            set
            {
                m_displayUnit = value;
                NotifyChange(nameof(DisplayUnit));
            }
        }
        #endregion
    }
}

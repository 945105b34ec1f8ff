using System;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Properties;

namespace ch.AlraBex.Lantaria.Client.Mimic.Common.Base
{
    [Serializable]
    public class MimicDocument : MimicGroup
    {
        private int m_updateRateValue = 1;
        private MimicTimeUnit m_updateRateUnit = MimicTimeUnit.Second;
        private int m_timeoutValue;
        private MimicTimeUnit m_timeoutUnit = MimicTimeUnit.Second;

        [MimicUserProperty(nameof(Mimic.Properties.Resources.UpdateRateValue))]
        [Category("Behavior")]
        public int UpdateRateValue
        {
            get { return m_updateRateValue; }
            set
            {
                if (m_updateRateValue != value)
                {
                    m_updateRateValue = value;
                    NotifyPropertyChange(nameof(UpdateRateValue));
                }
            }
        }

        [MimicUserProperty(nameof(Mimic.Properties.Resources.UpdateRateUnit))]
        [Category("Behavior")]
        public MimicTimeUnit UpdateRateUnit
        {
            get { return m_updateRateUnit; }
            set
            {
                if (m_updateRateUnit != value)
                {
                    m_updateRateUnit = value;
                    NotifyPropertyChange(nameof(UpdateRateUnit));
                }
            }
        }
    
        [Category("Behavior")]
        public int TimeoutValue
        {
            get { return m_timeoutValue; }
            set
            {
                if (m_timeoutValue != value)
                {
                    m_timeoutValue = value;
                    NotifyPropertyChange(nameof(TimeoutValue));
                }
            }
        }

        [Category("Behavior")]
        public MimicTimeUnit TimeoutUnit
        {
            get { return m_timeoutUnit; }
            set
            {
                if (m_timeoutUnit != value)
                {
                    m_timeoutUnit = value;
                    NotifyPropertyChange(nameof(TimeoutUnit));
                }
            }
        }

        [Browsable(false)]
        public System.Drawing.Color BackgroundColor
        {
            get { return BackColor; }
            set { BackColor = value; }
        }
    }
}

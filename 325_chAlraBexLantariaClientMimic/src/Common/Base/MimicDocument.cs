using System;
using System.ComponentModel;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Properties;

namespace ch.AlraBex.Lantaria.Client.Mimic.Common.Base
{
    [Serializable]
    public class MimicDocument : BaseMimicComponent
    {
        private int m_updateRateValue = 1;
        private MimicTimeUnit m_updateRateUnit = MimicTimeUnit.Second;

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
    }
}

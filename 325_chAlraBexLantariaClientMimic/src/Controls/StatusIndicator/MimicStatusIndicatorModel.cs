using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using ch.AlraBex.Lantaria.Client.Mimic.Common;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Properties;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.StatusIndicator
{
    public class MimicStatusIndicatorModel : INotifyPropertyChanged
    {
        private static readonly MimicSeverityLevel[] m_alarmLevels =
        {
            MimicSeverityLevel.Severity4,
            MimicSeverityLevel.Severity3,
            MimicSeverityLevel.Severity2,
            MimicSeverityLevel.Severity1,
            MimicSeverityLevel.Severity0
        };

        private string _caption;
        private MimicAutomaticManual _captionBehavior;
        private bool _showCaption = true;
        private List<Dictionary<MimicSeverityLevel, bool>> _severityVisibilityMap = new List<Dictionary<MimicSeverityLevel, bool>>();
        private Dictionary<MimicSeverityLevel, List<Guid>> _counts;
        private object _data;

        public event PropertyChangedEventHandler PropertyChanged;

        [MimicUserProperty(nameof(Properties.Resources.StatusIndicatorCaption))]
        [Category("Appearance")]
        public string Caption
        {
            get => _caption;
            set => SetValue(ref _caption, value);
        }

        [MimicUserProperty(nameof(Properties.Resources.StatusIndicatorCaptionBehavior))]
        [Category("Appearance")]
        public MimicAutomaticManual CaptionBehavior
        {
            get => _captionBehavior;
            set => SetValue(ref _captionBehavior, value);
        }

        [MimicUserProperty(nameof(Properties.Resources.StatusIndicatorShowCaption))]
        [Category("Appearance")]
        public bool ShowCaption
        {
            get => _showCaption;
            set => SetValue(ref _showCaption, value);
        }

        [MimicUserProperty(nameof(Properties.Resources.StatusIndicatorSeverities))]
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<Dictionary<MimicSeverityLevel, bool>> SeverityVisibilityMap
        {
            get => _severityVisibilityMap;
            set => SetValue(ref _severityVisibilityMap, value ?? new List<Dictionary<MimicSeverityLevel, bool>>());
        }

        [Browsable(false)]
        public string SeverityVisibility { get; set; }

        [Browsable(false)]
        public object Data
        {
            get => _data;
            set => SetValue(ref _data, value);
        }

        [Browsable(false)]
        public Dictionary<MimicSeverityLevel, List<Guid>> Counts
        {
            get => _counts;
            set
            {
                _counts = value;
                NotifyChange(nameof(Counts));
            }
        }

        [Browsable(false)]
        public SeverityLevel? HighestAlarmSeverityLevel
        {
            get
            {
                if (_counts == null)
                {
                    return null;
                }

                foreach (MimicSeverityLevel level in m_alarmLevels)
                {
                    if (_counts.TryGetValue(level, out List<Guid> ids) && ids != null && ids.Count > 0)
                    {
                        return MimicHelper.MimicLevelToSeverityLevel(level);
                    }
                }

                return null;
            }
        }

        public void Serializing()
        {
            Dictionary<MimicSeverityLevel, bool> map = _severityVisibilityMap.FirstOrDefault();
            SeverityVisibility = map == null
                ? null
                : string.Join(";", map.Select(kvp => kvp.Key + "=" + kvp.Value));
        }

        public void Deserialized()
        {
            if (string.IsNullOrEmpty(SeverityVisibility))
            {
                return;
            }

            var map = new Dictionary<MimicSeverityLevel, bool>();
            foreach (string entry in SeverityVisibility.Split(';'))
            {
                string[] parts = entry.Split('=');
                if (parts.Length == 2 && Enum.TryParse(parts[0], out MimicSeverityLevel level) && bool.TryParse(parts[1], out bool visible))
                {
                    map[level] = visible;
                }
            }

            SeverityVisibilityMap = new List<Dictionary<MimicSeverityLevel, bool>> { map };
        }

        private bool SetValue<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (Equals(field, value))
            {
                return false;
            }

            field = value;
            NotifyChange(propertyName);
            return true;
        }

        public void NotifyChange(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using ch.AlraBex.Lantaria.Client.DalneTorsCommon.DataTypes;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Properties;
using ch.AlraBex.Lantaria.Client.Mimic.Controls.ValueIndicator.TypeConverters;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using Nevron.GraphicsCore;
using ValueType = ch.AlraBex.Lantaria.Client.Mimic.Controls.BaselineSelector.ValueType;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.ValueIndicator
{
    public class MimicValueIndicatorModel : INotifyPropertyChanged
    {
        public const string UnitPropertyName = nameof(PrefAmplitudeUnit);
        public const string UnitProperty2Name = nameof(PrefFrequencyUnit);
        public const string UnitProperty3Name = nameof(PrefPhaseUnit);
        private string _caption;
        private MimicValueIndicatorCaption _captionBehavior;
        private bool _showCaption;
        private bool _showValue;
        private bool _showUnit;
        private bool _showRectifier;
        private bool _showBar;
        private bool _showMinPeakValue;
        private bool _showMaxPeakValue;
        private bool _showSeverityLevels;
        private Decimals _decimals;
        private bool _useScientificFormat;
        private bool _useFixedAlarmColor;
        private Color _fixedAlarmColor;
        private PhysicalDimension _displayedDimension;
        private Unit _prefAmplitudeUnit;
        private Unit _prefFrequencyUnit;
        private Unit _prefPhaseUnit;
        private int _lifeTime;
        private MimicTimeUnit _lifeTimeUnit;
        private ValueType _valueType;
        private float _value;
        private NRange1DF _range;
        private NRange1DF _minMax;
        private Guid _minMaxId;
        private ILantariaDataItem _dataItem;
        private List<MimicValueIndicatorSeverityRange> _severityRanges;
        private bool _isChannel;
        private bool _hasCurrentBaseline;
        private bool _timeout;
        private Unit _currentUnit;
        private PhysicalDimension _finalDimension;

        public event PropertyChangedEventHandler PropertyChanged;

        [MimicUserProperty(nameof(Properties.Resources.ValueIndicatorCaption))]
        [Category("Appearance")]
        public string Caption
        {
            get => _caption;
            set => SetValue(ref _caption, value);
        }

        [MimicUserProperty(nameof(Properties.Resources.ValueIndicatorCaptionBehavior))]
        [Category("Appearance")]
        public MimicValueIndicatorCaption CaptionBehavior
        {
            get => _captionBehavior;
            set => SetValue(ref _captionBehavior, value);
        }

        [MimicUserProperty(nameof(Properties.Resources.ValueIndicatorShowCaption))]
        [Category("Appearance")]
        public bool ShowCaption
        {
            get => _showCaption;
            set => SetValue(ref _showCaption, value);
        }

        [MimicUserProperty(nameof(Properties.Resources.ValueIndicatorShowValue))]
        [Category("Appearance")]
        public bool ShowValue
        {
            get => _showValue;
            set => SetValue(ref _showValue, value);
        }

        [MimicUserProperty(nameof(Properties.Resources.ValueIndicatorShowUnit))]
        [Category("Appearance")]
        public bool ShowUnit
        {
            get => _showUnit;
            set => SetValue(ref _showUnit, value);
        }

        [MimicUserProperty(nameof(Properties.Resources.ValueIndicatorShowRectifier))]
        [Category("Appearance")]
        public bool ShowRectifier
        {
            get => _showRectifier;
            set => SetValue(ref _showRectifier, value);
        }

        [MimicUserProperty(nameof(Properties.Resources.ValueIndicatorShowBar))]
        [Category("Appearance")]
        public bool ShowBar
        {
            get => _showBar;
            set => SetValue(ref _showBar, value);
        }

        [MimicUserProperty(nameof(Properties.Resources.ValueIndicatorShowMinPeakValue))]
        [Category("Appearance")]
        public bool ShowMinPeakValue
        {
            get => _showMinPeakValue;
            set => SetValue(ref _showMinPeakValue, value);
        }

        [MimicUserProperty(nameof(Properties.Resources.ValueIndicatorShowMaxPeakValue))]
        [Category("Appearance")]
        public bool ShowMaxPeakValue
        {
            get => _showMaxPeakValue;
            set => SetValue(ref _showMaxPeakValue, value);
        }

        [MimicUserProperty(nameof(Properties.Resources.ValueIndicatorDisplaySeverityLevels))]
        [Category("Appearance")]
        public bool ShowSeverityLevels
        {
            get => _showSeverityLevels;
            set => SetValue(ref _showSeverityLevels, value);
        }

        [MimicUserProperty(nameof(Properties.Resources.ValueIndicatorDecimalPlaces))]
        [Category("Appearance")]
        public Decimals Decimals
        {
            get => _decimals;
            set
            {
                if (SetValue(ref _decimals, value))
                {
                    NotifyChange(nameof(ValueDisplayFormat));
                }
            }
        }

        [MimicUserProperty(nameof(Properties.Resources.ValueIndicatorUseScientificFormat))]
        [Category("Appearance")]
        public bool UseScientificFormat
        {
            get => _useScientificFormat;
            set
            {
                if (SetValue(ref _useScientificFormat, value))
                {
                    NotifyChange(nameof(ValueDisplayFormat));
                }
            }
        }

        [MimicUserProperty(nameof(Properties.Resources.ValueIndicatorUseFixedAlarmColor))]
        [Category("Appearance")]
        [TypeConverter(typeof(BoolToFixedAlarmColorConverter))]
        public bool UseFixedAlarmColor
        {
            get => _useFixedAlarmColor;
            set => SetValue(ref _useFixedAlarmColor, value);
        }

        [MimicUserProperty(nameof(Properties.Resources.ValueIndicatorFixedValueColor))]
        [Category("Appearance")]
        [Editor(typeof(ColorPropertyEditor), typeof(UITypeEditor))]
        public Color FixedAlarmColor
        {
            get => _fixedAlarmColor;
            set => SetValue(ref _fixedAlarmColor, value);
        }

        [MimicUserProperty(nameof(Properties.Resources.ValueIndicatorDisplayedDimension))]
        [Category("Behavior")]
        public PhysicalDimension DisplayedDimension
        {
            get => _displayedDimension;
            set => SetValue(ref _displayedDimension, value);
        }

        [MimicUserProperty(nameof(Properties.Resources.ValueIndicatorPreferredAmplitudeUnit))]
        [Category("Behavior")]
        [TypeConverter(typeof(StringToUnitConverter))]
        public Unit PrefAmplitudeUnit
        {
            get => _prefAmplitudeUnit;
            set => SetValue(ref _prefAmplitudeUnit, value);
        }

        [MimicUserProperty(nameof(Properties.Resources.ValueIndicatorPreferredFrequencyUnit))]
        [Category("Behavior")]
        [TypeConverter(typeof(StringToUnitConverter))]
        public Unit PrefFrequencyUnit
        {
            get => _prefFrequencyUnit;
            set => SetValue(ref _prefFrequencyUnit, value);
        }

        [MimicUserProperty(nameof(Properties.Resources.ValueIndicatorPreferredPhaseUnit))]
        [Category("Behavior")]
        [TypeConverter(typeof(StringToUnitConverter))]
        public Unit PrefPhaseUnit
        {
            get => _prefPhaseUnit;
            set => SetValue(ref _prefPhaseUnit, value);
        }

        [MimicUserProperty(nameof(Properties.Resources.ValueIndicatorLifeTime))]
        [Category("Behavior")]
        public int LifeTime
        {
            get => _lifeTime;
            set => SetValue(ref _lifeTime, value);
        }

        [MimicUserProperty(nameof(Properties.Resources.ValueIndicatorLifeTimeUnit))]
        [Category("Behavior")]
        public MimicTimeUnit LifeTimeUnit
        {
            get => _lifeTimeUnit;
            set => SetValue(ref _lifeTimeUnit, value);
        }

        [Browsable(false)]
        public ValueType ValueType
        {
            get => _valueType;
            set => SetValue(ref _valueType, value);
        }

        [Browsable(false)]
        public float Value
        {
            get => _value;
            set => SetValue(ref _value, value);
        }

        [Browsable(false)]
        public NRange1DF Range
        {
            get => _range;
            set => SetValue(ref _range, value);
        }

        [Browsable(false)]
        public NRange1DF MinMax
        {
            get => _minMax;
            set => SetValue(ref _minMax, value);
        }

        [Browsable(false)]
        public Guid MinMaxId
        {
            get => _minMaxId;
            set => SetValue(ref _minMaxId, value);
        }

        [Browsable(false)]
        public ILantariaDataItem DataItem
        {
            get => _dataItem;
            set => SetValue(ref _dataItem, value);
        }

        [Browsable(false)]
        public List<MimicValueIndicatorSeverityRange> SeverityRanges
        {
            get => _severityRanges;
            set => SetValue(ref _severityRanges, value);
        }

        [Browsable(false)]
        public bool IsChannel
        {
            get => _isChannel;
            set => SetValue(ref _isChannel, value);
        }

        [Browsable(false)]
        public bool HasCurrentBaseline
        {
            get => _hasCurrentBaseline;
            set => SetValue(ref _hasCurrentBaseline, value);
        }

        [Browsable(false)]
        public bool Timeout
        {
            get => _timeout;
            set => SetValue(ref _timeout, value);
        }

        [Browsable(false)]
        public Unit CurrentUnit
        {
            get => _currentUnit;
            set => SetValue(ref _currentUnit, value);
        }

        [Browsable(false)]
        public PhysicalDimension FinalDimension
        {
            get => _finalDimension;
            set => SetValue(ref _finalDimension, value);
        }

        [Browsable(false)]
        public int DecimalPlaces => (int)Decimals;

        [Browsable(false)]
        public string ValueDisplayFormat
        {
            get
            {
                if (DecimalPlaces != -1)
                {
                    return UseScientificFormat ? "E" + DecimalPlaces : "F" + DecimalPlaces;
                }
                return UseScientificFormat ? "E" : "G";
            }
        }

        public MimicValueIndicatorModel()
        {
            SetDefaultValues();
        }

        public void SetDefaultValues()
        {
            _caption = null;
            _captionBehavior = MimicValueIndicatorCaption.AutomaticVariable;
            _showCaption = true;
            _showValue = true;
            _showUnit = true;
            _showRectifier = true;
            _showBar = true;
            _showMinPeakValue = false;
            _showMaxPeakValue = false;
            _showSeverityLevels = true;
            _decimals = Decimals.Automatic;
            _useScientificFormat = false;
            _useFixedAlarmColor = false;
            _fixedAlarmColor = Color.LimeGreen;
            _displayedDimension = PhysicalDimension.Automatic;
            _prefAmplitudeUnit = null;
            _prefFrequencyUnit = null;
            _prefPhaseUnit = null;
            _lifeTime = 1;
            _lifeTimeUnit = MimicTimeUnit.Hour;
            _valueType = ValueType.Data;
            _value = float.NaN;
            _range = new NRange1DF(0, 100);
            _minMax = new NRange1DF();
            _minMaxId = Guid.Empty;
            _dataItem = null;
            _severityRanges = new List<MimicValueIndicatorSeverityRange>();
            _isChannel = false;
            _hasCurrentBaseline = false;
            _timeout = false;
            _currentUnit = null;
            _finalDimension = PhysicalDimension.Automatic;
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

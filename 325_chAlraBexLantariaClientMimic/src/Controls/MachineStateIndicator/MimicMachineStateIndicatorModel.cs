using System.ComponentModel;
using System.Runtime.CompilerServices;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base.Descriptors;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Properties;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.MachineStateIndicator
{
    public class MimicMachineStateIndicatorModel : INotifyPropertyChanged
    {
        private string _caption;
        private bool _showCaption = true;
        private MimicAutomaticManual _captionBehavior;

        public event PropertyChangedEventHandler PropertyChanged;

        [MimicUserProperty(nameof(Properties.Resources.MachineStateIndicatorCaption))]
        [Category("Appearance")]
        public string Caption
        {
            get => _caption;
            set => SetValue(ref _caption, value);
        }

        [MimicUserProperty(nameof(Properties.Resources.MachineStateIndicatorCaptionBehavior))]
        [Category("Appearance")]
        public MimicAutomaticManual CaptionBehavior
        {
            get => _captionBehavior;
            set => SetValue(ref _captionBehavior, value);
        }

        [MimicUserProperty(nameof(Properties.Resources.MachineStateIndicatorShowCaption))]
        [Category("Appearance")]
        public bool ShowCaption
        {
            get => _showCaption;
            set => SetValue(ref _showCaption, value);
        }

        private void SetValue<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (Equals(field, value))
            {
                return;
            }

            field = value;
            NotifyChange(propertyName);
        }

        public void NotifyChange(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}

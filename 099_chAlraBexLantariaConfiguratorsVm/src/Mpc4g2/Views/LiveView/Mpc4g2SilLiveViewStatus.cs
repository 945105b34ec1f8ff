using System;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2.Views.LiveView
{
    public class Mpc4g2SilLiveViewStatus : Bindable
    {
        public bool? IsProtectionConfigured
        {
            get => GetValue<bool?>();
            set => SetValue(value);
        }

        public bool? IsConfigurationSigned
        {
            get => GetValue<bool?>();
            set => SetValue(value);
        }

        public uint? ConfigurationSignatureCrc
        {
            get => GetValue<uint?>();
            set => SetValue(value);
        }

        public DateTime? ConfigurationSignatureTime
        {
            get => GetValue<DateTime?>();
            set => SetValue(value);
        }

        public string ConfigurationSignatureOperatorName
        {
            get => GetValue<string>();
            set => SetValue(value);
        }

        public string ConfigurationSignatureOperatorPcId
        {
            get => GetValue<string>();
            set => SetValue(value);
        }
    }
}

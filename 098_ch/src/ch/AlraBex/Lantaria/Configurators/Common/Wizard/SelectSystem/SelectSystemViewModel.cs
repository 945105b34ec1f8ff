using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Wpf.Wizard;

namespace ch.AlraBex.Lantaria.Configurators.Common.Wizard.SelectSystem
{
    public class SelectSystemViewModel<T> : LantariaWizardPageViewModel<T> where T : class, ISelectSystemInformation
    {
        public SelectSystemViewModel(LantariaWizardViewModel<T> parentViewModel, string systemLabel) : base(parentViewModel)
        {
            SystemLabel = systemLabel;
        }

        public string SystemLabel { get; }

        public IEnumerable<HardwareDevice> AllSystems
        {
            get => GetValue<IEnumerable<HardwareDevice>>(nameof(AllSystems));
            set => SetValue(value, nameof(AllSystems));
        }

        public HardwareDevice SelectedSystem
        {
            get => GetValue<HardwareDevice>(nameof(SelectedSystem));
            set
            {
                SetValue(value, nameof(SelectedSystem));
                ParentViewModel.ModelToFill.SelectedHardwareDevice = value;
                AllowNext = AllowFinish = value != null;
            }
        }
    }
}

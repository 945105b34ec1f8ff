using System.Collections.ObjectModel;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Common.Windows.Service;
using ch.AlraBex.Lantaria.Configurators.Controls.DeviceView;
using ch.AlraBex.Lantaria.Wpf.ViewModelRegister;

namespace ch.AlraBex.Lantaria.Configurators.Controls.SystemLayoutView
{
    public abstract class SystemLayoutViewModel : SlotViewModel, IDisposable
    {
        private readonly IViewModelRegisterService _viewModelRegisterService = PrismServiceProvider.Instance.GetService<IViewModelRegisterService>();

        protected SystemLayoutViewModel(IConfigurationNode node, SystemLayoutViewModelCreatorParameters systemLayoutViewModelCreatorParameters)
        {
            Node = node;
            DeviceViewModels = new ObservableCollection<DeviceViewModel>();
        }

        public abstract ViewContext ViewContext { get; }

        public IConfigurationNode Node { get; }

        public ObservableCollection<DeviceViewModel> DeviceViewModels
        {
            get => GetValue<ObservableCollection<DeviceViewModel>>();
            set => SetValue(value);
        }

        public SystemLayoutViewType ViewType
        {
            get => GetValue<SystemLayoutViewType>();
            set => SetValue(value);
        }

        protected void InsertDevice(ISlot slot)
        {
            DeviceViewModels.Add(CreateDeviceViewModel(slot));
        }

        protected void ReplaceDevice(ISlot slot)
        {
            for (int i = 0; i < DeviceViewModels.Count; i++)
            {
                if (DeviceViewModels[i] != null && Equals(DeviceViewModels[i].Slot, slot))
                {
                    DeviceViewModels[i].Dispose();
                    DeviceViewModels[i] = CreateDeviceViewModel(slot);
                    return;
                }
            }
            InsertDevice(slot);
        }

        protected void SetSelectedSlot(IConfigurationNode node)
        {
            SelectedSlot = node == null ? null : DeviceViewModels.Where(d => d != null).Select(d => d.Slot).FirstOrDefault(s => s.Equals(node) || (s.Object != null && (s.Object.Equals(node) || node.GetParents().Contains(s.Object))));
        }

        private DeviceViewModel CreateDeviceViewModel(ISlot slot)
        {
            return _viewModelRegisterService?.GetViewModel(ViewContext, slot, new DeviceViewModelCreatorParameters(ViewType)) as DeviceViewModel;
        }

        public virtual void Dispose()
        {
            foreach (DeviceViewModel deviceViewModel in DeviceViewModels)
            {
                deviceViewModel?.Dispose();
            }
        }
    }
}

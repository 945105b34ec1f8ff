using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configurators.Controls.SystemLayoutView;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Controls.DeviceView
{
    public abstract class DeviceViewModel : LantariaViewModel, IDisposable
    {
        protected DeviceViewModel(ISlot slot, DeviceViewModelCreatorParameters deviceViewModelCreatorParameters)
        {
            Slot = slot;
            ViewType = deviceViewModelCreatorParameters?.ViewType ?? SystemLayoutViewType.Normal;
        }

        public ISlot Slot { get; }

        public SystemLayoutViewType ViewType
        {
            get => GetValue<SystemLayoutViewType>();
            set => SetValue(value);
        }

        public virtual void Dispose()
        {
        }
    }
}

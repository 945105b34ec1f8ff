using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Wpf.Structure;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Views.DetailView
{
    /// <summary>
    /// The state of the mathematical function control: the function, the single channel slots it
    /// may take its two operands from, the chosen slots and the data entities chosen on them.
    /// </summary>
    public class MathematicalFunctionProcessingViewModel : LantariaViewModel
    {
        public MathematicalFunction Function
        {
            get => GetValue<MathematicalFunction>();
            set => SetValue(value);
        }

        public IEnumerable<Slot<Mpc4g2Channel>> SingleChannelSlots
        {
            get => GetValue<IEnumerable<Slot<Mpc4g2Channel>>>();
            set => SetValue(value);
        }

        public Slot<Mpc4g2Channel> SingleChannelSlotA
        {
            get => GetValue<Slot<Mpc4g2Channel>>();
            set => SetValue(value);
        }

        public Slot<Mpc4g2Channel> SingleChannelSlotB
        {
            get => GetValue<Slot<Mpc4g2Channel>>();
            set => SetValue(value);
        }

        public IEnumerable<IMpc4g2StaticDataEntity> AvailableDataEntitiesA
        {
            get => GetValue<IEnumerable<IMpc4g2StaticDataEntity>>();
            set => SetValue(value);
        }

        public IEnumerable<IMpc4g2StaticDataEntity> AvailableDataEntitiesB
        {
            get => GetValue<IEnumerable<IMpc4g2StaticDataEntity>>();
            set => SetValue(value);
        }

        public IMpc4g2StaticDataEntity DataEntityA
        {
            get => GetValue<IMpc4g2StaticDataEntity>();
            set => SetValue(value);
        }

        public IMpc4g2StaticDataEntity DataEntityB
        {
            get => GetValue<IMpc4g2StaticDataEntity>();
            set => SetValue(value);
        }
    }
}

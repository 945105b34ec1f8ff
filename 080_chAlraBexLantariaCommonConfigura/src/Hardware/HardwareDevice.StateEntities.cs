using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

namespace ch.AlraBex.Lantaria.Common.Configuration.Hardware
{
	public abstract partial class HardwareDevice
	{
		public LantariaObservableCollection<ILantariaStateEntity> StateEntities
		{
			get
			{
				if (!IsDefined(nameof(StateEntities)))
				{
					SetValue(new LantariaObservableCollection<ILantariaStateEntity>(), nameof(StateEntities));
				}
				return GetValue<LantariaObservableCollection<ILantariaStateEntity>>(nameof(StateEntities));
			}
			set
			{
				SetValue(value, nameof(StateEntities));
			}
		}
	}
}

using ch.AlraBex.Lantaria.Collections;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	public abstract partial class Mpc4g2StaticDataEntity
	{
		public LantariaObservableCollection<Mpc4g2MeasurementInputBooleanEntity> BooleanEntities
		{
			get => GetValue<LantariaObservableCollection<Mpc4g2MeasurementInputBooleanEntity>>(nameof(BooleanEntities));
			set => SetValue(value, nameof(BooleanEntities));
		}
	}
}

namespace ch.AlraBex.Lantaria.Demodulation.Configuration
{
	public interface IDemodulationConditionIndicatorDataEntity : IDemodulationScalarDataEntity
	{
	}
}

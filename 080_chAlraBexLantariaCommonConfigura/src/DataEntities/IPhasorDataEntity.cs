namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

public interface IPhasorDataEntity : IVectorDataEntity, IFrequencyLineDataEntity
{
}

namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

public interface IScalarDataEntity : IStaticDataEntity
{
}

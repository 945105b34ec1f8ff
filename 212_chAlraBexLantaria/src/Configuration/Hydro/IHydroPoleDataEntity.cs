using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Configuration.Hydro
{
    public interface IHydroPoleDataEntity : IScalarDataEntity
    {
    }
}

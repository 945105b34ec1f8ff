using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Configuration.Hydro
{
    public interface IPoleGapGroup : IHydroDataEntityParent
    {
        ItemCollection<HydroPoleGapGroupPoleDataEntity> HydroDataEntities { get; }
    }
}

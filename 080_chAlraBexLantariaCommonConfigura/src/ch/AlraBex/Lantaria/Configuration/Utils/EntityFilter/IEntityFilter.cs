/*
 * Lets callers ask whether a scalar data entity is supported and whether it counts as a speed.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization.Xml;

namespace ch.AlraBex.Lantaria.Configuration.Utils.EntityFilter
{
    public interface IEntityFilter
    {
        bool IsSupported(IScalarDataEntity scalarDataEntity);

        bool IsSpeedEntity(IScalarDataEntity dataEntity);
    }
}

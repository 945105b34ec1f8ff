/*
 * Tells whether a data entity is dynamic; a null entity gives false.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

public static class IDataEntityExtension
{
    public static bool IsDynamicDataEntity(this IDataEntity dataEntity) => dataEntity is IDynamicDataEntity;
}

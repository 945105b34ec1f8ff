/*
 * Data entity that exposes separate X and Y data entities.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

public interface IDualChannelDataEntity : IDataEntity
{
    IDataEntity XDataEntity { get; }
    IDataEntity YDataEntity { get; }
}

/*
 * Domain static data entity whose input channel owner can be read and replaced.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities
{
    public interface IDomainStaticDataEntityWithInputProvider : IDomainStaticDataEntity
    {
        IInputChannelOwner InputProvider { get; set; }
    }
}

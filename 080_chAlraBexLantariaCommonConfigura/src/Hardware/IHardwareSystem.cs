/*
 * A system that identifies itself by a SystemType value.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Hardware
{
   public interface IHardwareSystem: ISystem
   {
      SystemType SystemIdentifier { get; }
   }
}

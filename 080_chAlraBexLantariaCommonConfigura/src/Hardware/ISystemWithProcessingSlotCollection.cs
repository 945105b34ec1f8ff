/*
 * A system that exposes its processing blocks as one slot collection.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Slots;

namespace ch.AlraBex.Lantaria.Common.Configuration.Hardware
{
   public interface ISystemWithProcessingSlotCollection: ISystem
   {
      ISlotCollection ProcessingBlocks { get; }
   }
}

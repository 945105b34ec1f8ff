namespace ch.AlraBex.Lantaria.Common.Configuration.InputChannels
{
   public interface ITachoInputChannel : IInputChannel
   {
   }
}

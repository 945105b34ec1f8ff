namespace ch.AlraBex.Lantaria.Common.Configuration.Hardware
{
   public interface ISignableDevice : IConnectableDevice
   {
   }
}

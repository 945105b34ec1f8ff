/*
 * Reports every device as compatible by setting the out result to Compatible, whatever socket is
 * passed in.
 */
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Cpu.MainService.GetDeviceInfo
{
  public static class GetDeviceInfo
  {
    public static void Execute(IXnpSocket tcpSocket, out CompatibilityResult compatibilityResult)
    {
      compatibilityResult = CompatibilityResult.Compatible;
    }
  }
}

using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
    public static class FirmwareUpgrade
    {
        public static void Execute(XnpTcpSocket tcpSocket, byte[] firmware)
        {
            FirmwareUpgradeWithoutReboot.Execute(tcpSocket, firmware);
            Reboot.Execute(tcpSocket, 0);
        }
    }
}

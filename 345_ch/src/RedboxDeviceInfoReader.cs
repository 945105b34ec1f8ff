/*
 * Controller for a DMS module that gives its base class a main-service message factory and a
 * device-info step; that step runs RedboxGetDeviceInfo on the given XNP socket and passes its
 * compatibility result straight out.
 */
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Dms.Xnp.Redbox.MainService;
using ch.AlraBex.Lantaria.Discovery.Dms;
using ch.AlraBex.Lantaria.Xnp;

internal class RedboxDeviceInfoReader : ch.AlraBex.Lantaria.SystemManager.Dms.DmsControllerBase
{
    protected override IXnpMessageFactory MainServiceMessageFactory => ch.AlraBex.Lantaria.Dms.Xnp.Xmsi.MainService.XmsiMessageFactory.ResponseFactory;

    public RedboxDeviceInfoReader(DmsModuleNetworkNode networkNode)
        : base(networkNode) { }

    protected override void GetDeviceInfo(XnpTcpSocket tcpSocket, out CompatibilityResult compatibilityResult)
    {
        RedboxGetDeviceInfo.Execute(tcpSocket, out compatibilityResult);
    }
}

/*
 * Binds a module network node to the controller base by supplying the response message factory and
 * handing device-info queries to XmsiGetDeviceInfo.
 */
using ch.AlraBex.Lantaria.Dms.Xnp.Xmsi.MainService;
using ch.AlraBex.Lantaria.Discovery.Dms;
using ch.AlraBex.Lantaria.Xnp;

internal class XmsiModuleNetworkDevice(DmsModuleNetworkNode networkNode) : ch.AlraBex.Lantaria.SystemManager.Dms.DmsControllerBase(networkNode) {
    protected override IXnpMessageFactory MainServiceMessageFactory
        => XmsiMessageFactory.ResponseFactory;
    /// <summary>
    /// The compatibility result is set directly by XmsiGetDeviceInfo.Execute, with no extra
    /// checking here.
    /// </summary>
    protected override void GetDeviceInfo(XnpTcpSocket tcpSocket, out ch.AlraBex.Lantaria.CompatibilityResult compatibilityResult)
        => XmsiGetDeviceInfo.Execute(tcpSocket, out compatibilityResult);
}

/*
 * Adapts the shared DMS controller base to Xtran modules by supplying the Xtran response factory
 * and sending the device-info query through XtranGetDeviceInfo.
 */
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Discovery.Dms;
using ch.AlraBex.Lantaria.Dms.Xnp.Xtran.MainService;
using ch.AlraBex.Lantaria.Xnp;

namespace RalvaNex.Dms;

internal class XtranModuleDeviceInfoReader : ch.AlraBex.Lantaria.SystemManager.Dms.DmsControllerBase
{
    protected override IXnpMessageFactory MainServiceMessageFactory =>
        XtranMessageFactory.ResponseFactory;

    public XtranModuleDeviceInfoReader(DmsModuleNetworkNode networkNode) : base(networkNode)
    {
    }
    protected override void GetDeviceInfo(XnpTcpSocket tcpSocket, out CompatibilityResult compatibilityResult)
    {
        // The Xtran call sets the compatibility result, which goes back unchanged to the base
        // class.
        XtranGetDeviceInfo.Execute(tcpSocket, out compatibilityResult);
    }
}

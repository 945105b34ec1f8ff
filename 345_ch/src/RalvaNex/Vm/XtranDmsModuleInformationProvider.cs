/*
 * Binds the generic DMS information provider to the Xtran protocol. Sockets use
 * XtranMessageFactory.ResponseFactory, and compatibility comes from XtranGetDeviceInfo.Execute,
 * whose result drives the base class's retry waits and its CompatibilityResultReceived event.
 */
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Discovery.Dms;
using ch.AlraBex.Lantaria.Dms.Xnp.Xtran.MainService;
using ch.AlraBex.Lantaria.Xnp;

namespace RalvaNex.Vm
{
    class XtranDmsModuleInformationProvider : DmsModuleInformationProvider
    {
        protected override IXnpMessageFactory MainServiceMessageFactory
        {
            get
            {
                return XtranMessageFactory.ResponseFactory;
            }
        }

        public XtranDmsModuleInformationProvider(DmsModuleNetworkNode networkNode) : base(networkNode)
        {
        }

        /// <summary>
        /// The out result alone decides whether the base loop keeps polling or waits a minute.
        /// </summary>
        protected override void GetDeviceInfo(XnpTcpSocket tcpSocket, out CompatibilityResult compatibilityResult)
        {
            XtranGetDeviceInfo.Execute(tcpSocket, out compatibilityResult);
        }
    }
}

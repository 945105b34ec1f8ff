/*
 * Binds the generic DMS information provider to the Xmsi protocol. Sockets use
 * XmsiMessageFactory.ResponseFactory, and compatibility comes from XmsiGetDeviceInfo.Execute,
 * whose result drives the base class's retry waits and its CompatibilityResultReceived event.
 */
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Discovery.Dms;
using ch.AlraBex.Lantaria.Dms.Xnp.Xmsi.MainService;
using ch.AlraBex.Lantaria.Xnp;

namespace RalvaNex.Vm
{
    class XmsiDmsModuleInformationProvider : DmsModuleInformationProvider
    {
        public XmsiDmsModuleInformationProvider(DmsModuleNetworkNode networkNode) : base(networkNode)
        {
        }

        protected override IXnpMessageFactory MainServiceMessageFactory
        {
            get
            {
                return XmsiMessageFactory.ResponseFactory;
            }
        }

        /// <summary>
        /// The out result alone decides whether the base loop keeps polling or waits a minute.
        /// </summary>
        protected override void GetDeviceInfo(XnpTcpSocket tcpSocket, out CompatibilityResult compatibilityResult)
        {
            XmsiGetDeviceInfo.Execute(tcpSocket, out compatibilityResult);
        }
    }
}

/*
 * Points the shared NTP get and set logic at a XmsiModuleNode's main service over TCP, using the
 * Xmsi MainService response factory instead of the Xtran one.
 */
using System.Net;

using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Xnp;

using MainService = ch.AlraBex.Lantaria.Dms.Xnp.Xmsi.MainService;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.NtpConfiguration
{
   internal class MainUnitNtpConfigurationAction : XnpNtpConfigurationAction
   {
      public MainUnitNtpConfigurationAction(ISystemManagerNode[] devices) : base(devices)
      {
      }

      protected override IPEndPoint GetEndPoint(ISystemManagerNode node)
      {
         // Connects to the first end point that responds; a node of any other type makes the cast
         // throw InvalidCastException.
         return ((XmsiModuleNode)node).NetworkNode.MainService.EndPoints.GetFirstRespondingEndPoint(null);
      }

      protected override IXnpMessageFactory GetMessageFactory()
      {
         return MainService.XmsiMessageFactory.ResponseFactory;
      }
   }
}

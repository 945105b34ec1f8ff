/*
 * Points the shared NTP get and set logic at a RedboxModuleNode's main service, reusing the Xmsi
 * MainService response factory.
 */
using System.Net;

using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Xnp;

using MainService = ch.AlraBex.Lantaria.Dms.Xnp.Xmsi.MainService;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.NtpConfiguration
{
   internal class OmnitorNtpConfigurationAction : XnpNtpConfigurationAction
   {
      public OmnitorNtpConfigurationAction(ISystemManagerNode[] devices) : base(devices)
      {
      }

      protected override IPEndPoint GetEndPoint(ISystemManagerNode node)
      {
         // The first responding end point of the main service is used; every node given to this
         // action must be a RedboxModuleNode, or the cast throws.
         return ((RedboxModuleNode)node).NetworkNode.MainService.EndPoints.GetFirstRespondingEndPoint(null);
      }

      protected override IXnpMessageFactory GetMessageFactory()
      {
         return MainService.XmsiMessageFactory.ResponseFactory;
      }
   }
}

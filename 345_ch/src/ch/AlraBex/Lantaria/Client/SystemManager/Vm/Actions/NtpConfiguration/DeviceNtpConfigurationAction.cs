/*
 * Points the shared NTP get and set logic at a XtranModuleNode's main service over TCP, using the
 * Xtran MainService response factory.
 */
using System.Net;

using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Xnp;

using MainService = ch.AlraBex.Lantaria.Dms.Xnp.Xtran.MainService;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.NtpConfiguration
{
   internal class DeviceNtpConfigurationAction : XnpNtpConfigurationAction
   {
      public DeviceNtpConfigurationAction(ISystemManagerNode[] devices) : base(devices)
      {
      }

      protected override IPEndPoint GetEndPoint(ISystemManagerNode node)
      {
         // The first end point that responds is used; every node passed in must be a
         // XtranModuleNode, or the cast throws InvalidCastException.
         return ((XtranModuleNode)node).NetworkNode.MainService.EndPoints.GetFirstRespondingEndPoint(null);
      }

      protected override IXnpMessageFactory GetMessageFactory()
      {
         return MainService.XtranMessageFactory.ResponseFactory;
      }
   }
}

using System.Net;

using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Xnp;

using MainService = ch.AlraBex.Lantaria.Dms.Xnp.Xtran.MainService;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.NtpConfiguration
{
   /// <summary>
   /// Same Xtran factory as the Device action, with casts to XstatModuleNode.
   /// </summary>
   internal class DeviceNtpConfigurationAction2 : XnpNtpConfigurationAction
   {
      public DeviceNtpConfigurationAction2(ISystemManagerNode[] devices) : base(devices)
      {
      }

      protected override IPEndPoint GetEndPoint(ISystemManagerNode node)
      {
         // Every node must be a XstatModuleNode, or the cast throws.
         return ((XstatModuleNode)node).NetworkNode.MainService.EndPoints.GetFirstRespondingEndPoint(null);
      }

      protected override IXnpMessageFactory GetMessageFactory()
      {
         return MainService.XtranMessageFactory.ResponseFactory;
      }
   }
}

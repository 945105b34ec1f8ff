/*
 * Builds the outgoing request for command 0x3001, with status zero and no sections.
 */
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetConfiguration
{
   internal class GetConfigurationRequestMessage : DmsMessage
   {
      public GetConfigurationRequestMessage()
      {
         CommandResponseId = 0x3001;
         StatusId = 0x0000;
      }
   }
}

/*
 * Builds the request for command 0x6002 by serializing the given configuration to XML and sending
 * that text as one 8-bit-word section.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Dms.Xnp.Common.MainService.SetTimeSynchronizationConfiguration
{
   internal class SetTimeSynchronizationConfigurationRequestMessage : DmsMessage
   {
      public SetTimeSynchronizationConfigurationRequestMessage(TimeSynchronizationConfiguration configuration)
      {
         CommandResponseId = 0x6002;
         StatusId = 0x0000;

         Sections.Add(new XnpSection(XnpWordSize.Word8, GetBytesFromString(configuration.ToXmlString(), true)));
      }
   }
}

/*
 * Reads the device configuration as text by sending a GetConfigurationRequestMessage and
 * collecting every reply fragment, waiting up to 30 seconds. Only the last fragment's status
 * decides the outcome. On success the decoded text of all fragments is joined in arrival order.
 * Other known statuses become XnpException errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetConfiguration
{
   public static class GetConfiguration
   {
      private static readonly TimeSpan m_commandTimeout = TimeSpan.FromSeconds(30);

      public static string Execute(IXnpSocket tcpSocket)
      {
         // The socket executes the request and handles multiple messages due to a message-splitting framework limit
         List<GetConfigurationResponseMessage> responseMessagers = tcpSocket.ExecuteRequestWithMultipleResponses<GetConfigurationResponseMessage>(new GetConfigurationRequestMessage(), m_commandTimeout);

         // Get last message
         GetConfigurationResponseMessage lastMessage = responseMessagers.Last();
         // If the reply list is empty, Last() throws before this switch is reached; earlier
         // fragments' statuses are never checked.
         switch (lastMessage.StatusId)
         {
            case 0x0001: // Success
               // Both branches give the same text for one fragment. A fragment with a null
               // Configuration adds nothing to the joined result, but a single such fragment makes
               // the method return null.
               if (responseMessagers.Count > 1)
               { // More than 1 messages are returned due to splitting for large config
                  StringBuilder stringBuilder = new StringBuilder();
                  for (int i = 0; i < responseMessagers.Count; i++)
                  {
                     stringBuilder.Append(responseMessagers[i].Configuration);
                  }
                  return (stringBuilder.ToString());
               }
               else
               {
                  return (responseMessagers[0].Configuration);
               }

            case 0x1004:
               throw new XnpException(XnpErrorCode.Timeout, GlobalsCommon.CommandFailed);

            case 0x2001:
               throw new XnpException(XnpErrorCode.Timeout, GlobalsCommon.DeviceIsUnavailable);

            // Any other status, including 0x0000, is reported as an unexpected response code.
            default:
               throw new XnpException(XnpErrorCode.InvalidArgument, GlobalsCommon.UnexpectedManagedResponseCode);
         }
      }
   }
}

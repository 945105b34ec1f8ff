/*
 * Sends a protection configuration built from the split device configuration and reads a reply
 * that may span several messages, judging only the last message's status. Status 1 returns, 0x1002
 * throws ArgumentException with the device's reason text, 0x1003 throws an XnpException with
 * ModuleLocked, and anything else throws as an unexpected answer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Vm600.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
   public static class SetProtectionConfiguration
   {
      public static void Execute(IXnpSocket tcpSocket, DeviceSplitConfigurationInfo deviceConfiguration)
      {
         List<SetProtectionConfigurationResponseMessage> response =
                     tcpSocket.ExecuteRequestWithMultipleResponses<SetProtectionConfigurationResponseMessage>(
                                 new SetProtectionConfigurationRequestMessage(deviceConfiguration),
                                 TimeSpan.Zero);
         switch (response.Last().StatusId)
         {
            case 1:
               break;

            case 0x1002:
               throw new ArgumentException("The monitoring/protection configuration is invalid: " + response.Last().InvalidConfigurationMessage + "!");

            case 0x1003:
               throw new XnpException(XnpErrorCode.ModuleLocked, "Configuration protected by key or disabled by the master.");

            // Unlike the monitoring variant there is no 0x1009 case, so that status lands here.
            default:
               throw new XnpException(XnpErrorCode.UnexpectedAnswer, $"Error status ID {response[response.Count-1].StatusId} received for command response 'SetProtectionConfigurationResponseMessage'.");
         }
      }
   }
}

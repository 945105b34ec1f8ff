/*
 * Sends a monitoring configuration built from the split device configuration and collects a reply
 * that may arrive in several messages; only the last message's status decides the outcome. Status
 * 1 returns, 0x1002 throws ArgumentException with the device's explanation, 0x1003 and 0x1009
 * throw XnpExceptions with the ModuleLocked and NotPaired codes, and any other status throws as an
 * unexpected answer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Vm600.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService
{
   public static class SetMonitoringConfiguration
   {
      public static void Execute(IXnpSocket tcpSocket, DeviceSplitConfigurationInfo deviceConfigurationInfo)
      {
         List<SetMonitoringConfigurationResponseMessage> response =
                     tcpSocket.ExecuteRequestWithMultipleResponses<SetMonitoringConfigurationResponseMessage>(
                                 new SetMonitoringConfigurationRequestMessage(deviceConfigurationInfo),
                                 TimeSpan.Zero);
         // Last() throws InvalidOperationException if the list of responses is empty; earlier
         // messages' statuses are not examined.
         switch (response.Last().StatusId)
         {
            case 1:
               break;

            case 0x1002:
               throw new ArgumentException("The monitoring/protection configuration is invalid: " +                   response.Last().InvalidConfigurationMessage+"!");

            case 0x1003:
               throw new XnpException(XnpErrorCode.ModuleLocked, "Configuration protected by key or disabled by the master.");

            case 0x1009:
               throw new XnpException(XnpErrorCode.NotPaired, "The monitoring configuration cannot be modified when the module is not paired.");

            default:
               throw new XnpException(XnpErrorCode.UnexpectedAnswer, $"Error status ID {response[response.Count - 1].StatusId} received for command response 'SetMonitoringConfigurationResponseMessage'.");
         }
      }
   }
}

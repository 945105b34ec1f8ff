/*
 * Runs NTP configuration reads and writes over TCP for the concrete actions, which supply the end
 * point and the message factory. Each call opens a new XnpTcpSocket, connects it to the node's end
 * point, and disposes it when the using block ends. Writing also needs a successful pairing
 * request on the same connection before the new configuration is sent.
 */
using System;
using System.Collections.Generic;
using System.Net;

using ch.AlraBex.Lantaria.Xnp;

using RequestPairing = ch.AlraBex.Lantaria.Dms.Xnp.MainService.RequestPairing.RequestPairing;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.NtpConfiguration
{
   internal abstract class XnpNtpConfigurationAction : NtpConfigurationAction
   {
      protected XnpNtpConfigurationAction(ISystemManagerNode[] devices) : base(devices)
      {
      }

      protected abstract IPEndPoint GetEndPoint(ISystemManagerNode node);

      protected abstract IXnpMessageFactory GetMessageFactory();

      protected override Xnp.NtpConfiguration GetNtpConfiguration(ISystemManagerNode node)
      {
         using (var socket = new XnpTcpSocket(GetMessageFactory()))
         {
            socket.Connect(GetEndPoint(node));
            return ch.AlraBex.Lantaria.Dms.Xnp.MainService.GetNtpConfiguration.GetNtpConfiguration.Execute(socket);
         }
      }

      protected override void SetNtpConfiguration(ISystemManagerNode node, IEnumerable<IPAddress> ntpIpAddresses)
      {
         using (var socket = new XnpTcpSocket(GetMessageFactory()))
         {
            socket.Connect(GetEndPoint(node));

            string responseString;
            // Pairing must succeed on this socket before SetNtpConfiguration runs; on failure, the
            // returned response string goes into the InvalidOperationException and no
            // configuration is sent.
            if (!RequestPairing.Execute(socket, "VibrioSmart Management Tool" + " on " + Environment.MachineName + " ( " + Environment.UserName, out responseString))
            {
               throw new InvalidOperationException("Could not start communication: " + responseString);
            }
            ch.AlraBex.Lantaria.Dms.Xnp.MainService.SetNtpConfiguration.SetNtpConfiguration.Execute(socket, new Xnp.NtpConfiguration(ntpIpAddresses, false));
         }
      }
   }
}

/*
 * Sends a reboot request over one Xnp TCP connection and schedules a discovery sweep for later.
 * Subclasses supply the message factory and endpoint. Execute checks that the first stored node is
 * reachable, connects to it and sends Reboot. It then asks the discovery instance to create a
 * one-shot timer whose handler runs a DmsSweepList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Timers;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Discovery.Dms;
using ch.AlraBex.Lantaria.Dms.Xnp.MainService.Reboot;
using ch.AlraBex.Lantaria.Dms.Xnp.Xmsi.MainService;
using ch.AlraBex.Lantaria.Dms.Xnp.Xtran.MainService;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Dms.Actions.RebootDevice
{
    internal abstract class RebootDeviceAction
    {
        /// <summary>
        /// This value is passed to Reboot.Execute; as a byte it must stay within 0 to 255.
        /// </summary>
        private const byte NUMBER_OF_SECONDS_TO_WAIT_ON_REBOOT = 20;

        private readonly IEnumerable<DmsModuleNode> _deviceNodes;

        public RebootDeviceAction(IEnumerable<DmsModuleNode> deviceNodes)
        {
            _deviceNodes = deviceNodes;
        }

        protected abstract IXnpMessageFactory XnpMessageFactory { get; }

        protected abstract IPEndPoint GetEndPoint(ISystemManagerNode node);

        public void Execute()
        {
            var rebootDevices = _deviceNodes;
            // The socket is declared outside try so finally can dispose it. It stays null, and
            // disposal is skipped, when First() throws on an empty sequence or the reachability
            // check fails.
            XnpTcpSocket xnpSocket = null;
            try
            {
                // Use the first device for the xnp socket host
                var dNode = rebootDevices.First();
                if (!dNode.NetworkNode.MainService.IsReachable())
                {
                    throw new InvalidOperationException($"Module {dNode.Text} was not reachable over the network anymore. Is the cable still plugged in?");
                }

                xnpSocket = new XnpTcpSocket(XnpMessageFactory);
                var endPoint = GetEndPoint(dNode);
                xnpSocket.Connect(endPoint);
                Reboot.Execute(xnpSocket, NUMBER_OF_SECONDS_TO_WAIT_ON_REBOOT);

                /**
                 * The rebooted devices will not answer for a while.
                 * So directly start a thread in the system manager to automatically sweep.
                 */
                SystemManagerDiscovery.Instance.SafeInvoke(() =>
                {

                    // 90000 ms is 90 seconds. AutoReset false makes the timer fire once, and
                    // setting Enabled starts it before the handler below is attached.
                    var promptSweepTimer = new Timer(90000)
                    {
                        AutoReset = false,
                        Enabled = true
                    };

                    promptSweepTimer.Elapsed += SweepListOnTimerElapsed;
                });
            }
            finally
            {
                xnpSocket?.Dispose();
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread when the timer fires. The timer is stopped and disposed
        /// first; then a sweep is built from the executing assembly's name and title and run.
        /// </summary>
        private static void SweepListOnTimerElapsed(object sender, ElapsedEventArgs e)
        {
            if (sender is Timer timer)
            {
                timer.Enabled = false;
                timer.Dispose();
            }
                Assembly asm = Assembly.GetExecutingAssembly();
                DmsSweepList sweepListAction = new DmsSweepList(asm.GetName().Name, asm.GetTitle(), null, null);
                sweepListAction.Execute();
        }
    }
}

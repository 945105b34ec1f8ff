/*
 * Starts the host service through ServiceManager and reports any failure through a static event
 * instead of throwing to the caller.
 */
using System;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Properties;
using ch.AlraBex.Lantaria.Common.Windows.ServiceTools;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions
{
    using Resources = ch.AlraBex.Lantaria.Client.SystemManager.Standard.Properties.Resources;
    internal class StartHostServiceCommand
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger("<logger>");

        /// <summary>
        /// Being static, its handlers stay attached across calls until their owners remove them.
        /// </summary>
        public static event EventHandler<EventArgs<Exception>> ServiceException;

        public static void Execute()
        {
            try
            {
                ServiceManager.StartServer("<server>", Resources.HostServiceName);
            }
            catch (Exception ex)
            {
                // The sender is null, and with no subscriber the exception goes unreported.
                ServiceException?.Invoke(null, new EventArgs<Exception>(ex));
            }
        }
    }
}

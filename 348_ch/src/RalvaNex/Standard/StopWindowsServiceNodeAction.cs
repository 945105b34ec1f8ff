/*
 * Stops the host service through ServiceManager using only static members, so no instance is
 * needed; failures are reported through the static ServiceException event instead of being thrown.
 */
using System;
using ch.AlraBex.Lantaria.Common.Windows.ServiceTools;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Properties;


namespace RalvaNex.Standard
{
	internal class StopWindowsServiceNodeAction
	{
		private static readonly ch.AlraBex.Lantaria.Logger _logger = ch.AlraBex.Lantaria.LoggerProvider.GetLogger(EmbeddedStrings.Get(46161));

		public static event EventHandler<ch.AlraBex.Lantaria.EventArgs<Exception>> ServiceException;

		public static void Execute()
		{
			try
			{
				ServiceManager.StopServer(EmbeddedStrings.Get(46174), Resources.HostServiceName);
			}
			catch (Exception ex)
			{
				// With no subscribers, the exception is dropped.
				ServiceException?.Invoke(null, new ch.AlraBex.Lantaria.EventArgs<Exception>(ex));
			}
		}
	}
}

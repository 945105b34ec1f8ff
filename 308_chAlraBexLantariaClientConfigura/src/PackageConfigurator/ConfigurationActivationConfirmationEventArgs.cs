using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.PackageConfigurator
{
	/// <summary>
	/// Event data carrying the configuration results to activate; a handler can set DoAbort to stop
	/// the activation.
	/// </summary>
	public class ConfigurationActivationConfirmationEventArgs : EventArgs<IEnumerable<ConfigurationResult>>
	{
		/// <summary>
		/// Instances a new ConfigurationActivationConfirmationEventArgs.
		/// </summary>
		/// <param name="cardsToActivate">The list of cards</param>
		public ConfigurationActivationConfirmationEventArgs(IEnumerable<ConfigurationResult> cardsToActivate) : base(cardsToActivate) { }

		public bool DoAbort { get; set; }
	}
}

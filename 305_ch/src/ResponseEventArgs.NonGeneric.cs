/*
 * Event data whose Response field a handler fills with a yes/no/cancel answer.
 */
using System;

internal class YesNoCancelEventArgs : EventArgs
{
	public ch.AlraBex.Lantaria.Client.Configurator.YesNoCancel Response { get; set; }

	public YesNoCancelEventArgs()
	{
	}
}

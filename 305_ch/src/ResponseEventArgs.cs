/*
 * Event data with a yes/no/cancel Response, plus a payload of type A passed to the base.
 */
using System;
using ch.AlraBex.Lantaria;

internal class YesNoCancelEventArgs<A> : EventArgs<A>
{
	public ch.AlraBex.Lantaria.Client.Configurator.YesNoCancel Response { get; set; }

	public YesNoCancelEventArgs(A data)
		: base(data)
	{
	}
}

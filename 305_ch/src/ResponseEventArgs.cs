using System;
using ch.AlraBex.Lantaria;

/// <summary>
/// Event arguments that carry a data payload and a response slot that handlers may set for the
/// raiser to read back.
/// </summary>
internal class ResponseEventArgs<A> : EventArgs<A>
{
	public VVYBFDLXIB Response { get; set; }

	public ResponseEventArgs(A data)
		: base(data)
	{
	}
}

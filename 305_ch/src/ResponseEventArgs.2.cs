using System;

/// <summary>
/// Payload-free event arguments with a response slot that handlers may set for the raiser to read
/// back.
/// </summary>
internal class ResponseEventArgs : EventArgs
{
	public VVYBFDLXIB Response { get; set; }

	public ResponseEventArgs()
	{
	}
}

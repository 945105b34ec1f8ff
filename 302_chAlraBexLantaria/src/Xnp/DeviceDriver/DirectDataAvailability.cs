/*
 * Describes a span of available data on one channel, with its length computed once from the two
 * times.
 */
using System;


namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver
{

#region using

#endregion


public class DirectDataAvailability
{
#region Constructors
	public DirectDataAvailability(XnpDateTime from, XnpDateTime to, byte channelId)
	{
		From = from;
		To = to;
		ChannelId = channelId;
		Duration = to.Time - from.Time;
	}
#endregion Constructors
#region Properties
	public byte ChannelId { get; }
	public XnpDateTime From { get; }
	public XnpDateTime To { get; }
	/// <summary>
	/// A span whose end is not after its start, including equal times, is invalid.
	/// </summary>
	public bool IsValid => Duration > TimeSpan.Zero;
	public TimeSpan Duration { get; }
#endregion Properties
}	//	CLASS
}	//	NAMESPACE

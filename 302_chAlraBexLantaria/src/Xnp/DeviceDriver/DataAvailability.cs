/*
 * Pairs a channel id with the timestamps at which data is available on it.
 */
using System.Collections.Generic;


namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver
{

#region using

#endregion


public class DataAvailability
{
	///////////////////////////////////////////////////////////////////////////////
	//	CLASS
	///////////////////////////////////////////////////////////////////////////////
	#region Constructors
	public DataAvailability(IEnumerable<XnpDateTime> timestamps, byte channelId)
	{
		// The sequence reference is kept as given, without copying or enumerating it.
		Timestamps = timestamps;
		ChannelId = channelId;
	}
	#endregion Constructors
	#region Properties
	public byte ChannelId { get; }
	public IEnumerable<XnpDateTime> Timestamps { get; }
	#endregion Properties
}	//	CLASS
}	//	NAMESPACE

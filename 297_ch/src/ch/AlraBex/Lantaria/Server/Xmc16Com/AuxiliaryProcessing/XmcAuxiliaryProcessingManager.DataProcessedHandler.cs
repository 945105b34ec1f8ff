namespace ch.AlraBex.Lantaria.Server.Xmc16Com.AuxiliaryProcessing
{
	using System;

	using ch.AlraBex.Lantaria.Data.Xmc;

	/// <summary>
	/// Delegate type for handling that auxiliary processing has produced new results.
	/// </summary>
	/// <param name="timeStamp">
	/// Represents the time stamp of the auxiliary processing results.
	/// </param>
	/// <param name="items">
	/// The results of auxiliary processing.
	/// </param>
	public delegate void DataProcessedHandler(DateTime timeStamp, XmcDataItem[] items);
}

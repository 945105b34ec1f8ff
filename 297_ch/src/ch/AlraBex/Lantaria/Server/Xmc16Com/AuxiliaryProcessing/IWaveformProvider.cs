using System;

using ch.AlraBex.Lantaria.Configuration.Xmc;

namespace ch.AlraBex.Lantaria.Server.Xmc16Com.AuxiliaryProcessing
{
	/// <summary>
	/// Describes the interface for an object that can provide
	/// waveforms that can be used when calculating auxiliary
	/// processing results.
	/// </summary>
	public interface IWaveformProvider
	{
		/// <summary>
		/// Gets the waveform for which end time stamp, number of points and synchronization are provided.
		/// </summary>
		/// <param name="processingBlock">
		/// Returns waveform acquired for this processing block.
		/// </param>
		/// <param name="endTimeStamp">
		/// Specifies the timestamp of the ending point of the desired waveform in device clock.
		/// </param>
		/// <param name="pointCount">
		/// Specifies the length of the waveform.
		/// </param>
		/// <param name="synchronized">
		/// Specifies whether the data must be synchronized with the card internal clock.
		/// </param>
		/// <returns>
		/// A <see cref="WaveformDescriptor"/> containing the data points,
		/// with related timestamp information and whether the request data is available.
		/// </returns>
		/// <remarks>
		/// If the waveform is exactly starting at the beginning of the waveform's memory
		/// block (i.e. <c>sampledIndex + blockLength + pointCount - 1 = cyclicIndex</c>)
		/// and the waveform is to be synchronized, the synchronized waveform will need 
		/// another waveform block that has already been discarded. In that case it is
		/// assumed that the acquisition provider simply use the current block that can be
		/// accessed via the associated <see cref="WaveformDescriptor.Block"/> property
		/// and the <see cref="WaveformDescriptor.PointCount"/> property as offsets.
		/// </remarks>
		WaveformDescriptor GetWaveform( 
			XmcDynamicProcessingBlock processingBlock, 
			DateTime endTimeStamp, 
			int pointCount, 
			bool synchronized );

		/// <summary>
		/// Gets an indication on whether the waveform range is 
		/// currently available or not.
		/// </summary>
		/// <param name="from">
		/// If <c>true</c> is returned from the method this parameter contains
		/// the time stamp  of the start of the currently available waveform period.
		/// </param>
		/// <param name="to">
		/// If <c>true</c> is returned from the method this parameter contains
		/// the time stamp  of the end of the currently available waveform period.
		/// </param>
		/// <returns>
		/// <c>true</c> if the waveform is available; otherwise, <c>false</c>.
		/// </returns>
		bool TryGetAvailableWaveformPeriod(out DateTime from, out DateTime to);
	}
}

/*
 * Index-based buffered collection that can remove items and test whether each one is live or out
 * of date.
 */
using System;
namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Interfaces
{
	public interface IBufferedCollection
	{
		int ItemCount { get; }
		void RemoveItem(int index);
		bool IsOutOfDateItem(int index, DateTime currentTime, TimeSpan bufferDuration);
		bool IsLiveItem(int index);
	}
}

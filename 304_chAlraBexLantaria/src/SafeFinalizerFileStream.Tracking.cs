using System;
using System.Collections.ObjectModel;

namespace ch.AlraBex.Lantaria
{
	public partial class SafeFinalizerFileStream
	{
		private bool m_isTracked;

		public static ObservableCollection<SafeFinalizerFileStream> CurrentlyOpenedStreams { get; } = new ObservableCollection<SafeFinalizerFileStream>();

		public DateTime CreationDate { get; } = DateTime.UtcNow;

		private void TrackOpenedStream()
		{
			lock (CurrentlyOpenedStreams)
			{
				CurrentlyOpenedStreams.Add(this);
				m_isTracked = true;
			}
		}

		private void UntrackOpenedStream()
		{
			lock (CurrentlyOpenedStreams)
			{
				if (m_isTracked)
				{
					m_isTracked = false;
					CurrentlyOpenedStreams.Remove(this);
				}
			}
		}
	}
}

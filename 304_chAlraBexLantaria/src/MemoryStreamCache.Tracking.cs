using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace ch.AlraBex.Lantaria
{
	public partial class MemoryStreamCache
	{
		public static ObservableCollection<Tuple<string, DateTime, DateTime, long>> CurrentlyCachedMemoryStreams { get; } = new ObservableCollection<Tuple<string, DateTime, DateTime, long>>();

		private void TrackCachedMemoryStream(string fullFilePath, long length)
		{
			string path = "memory:" + fullFilePath;
			DateTime now = DateTime.UtcNow;
			lock (CurrentlyCachedMemoryStreams)
			{
				UntrackCachedMemoryStream(fullFilePath);
				CurrentlyCachedMemoryStreams.Add(Tuple.Create(path, now, now + _cacheTimeout, length));
			}
		}

		private void UntrackCachedMemoryStream(string fullFilePath)
		{
			string path = "memory:" + fullFilePath;
			lock (CurrentlyCachedMemoryStreams)
			{
				foreach (Tuple<string, DateTime, DateTime, long> item in CurrentlyCachedMemoryStreams.Where(i => i.Item1 == path).ToList())
				{
					CurrentlyCachedMemoryStreams.Remove(item);
				}
			}
		}
	}
}

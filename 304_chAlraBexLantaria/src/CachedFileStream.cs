using System;
using System.Collections.ObjectModel;

namespace ch.AlraBex.Lantaria
{
	public static class CachedFileStream
	{
		public static ObservableCollection<Tuple<string, DateTime, long>> CurrentlyCachedFileStreams { get; } = new ObservableCollection<Tuple<string, DateTime, long>>();
	}
}

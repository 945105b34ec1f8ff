using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace ch.AlraBex.Lantaria
{
	public partial class MemoryStreamCache : IDisposable
	{
		private sealed class CachedContent
		{
			public byte[] Content { get; }

			public DateTime LastAccess { get; set; }

			public CachedContent(byte[] content)
			{
				Content = content;
				LastAccess = DateTime.UtcNow;
			}
		}

		private readonly Dictionary<string, CachedContent> _cachedContents = new Dictionary<string, CachedContent>(StringComparer.OrdinalIgnoreCase);

		private readonly TimeSpan _cacheTimeout;

		private readonly Timer _cleanupTimer;

		private bool _isDisposed;

		public MemoryStreamCache(TimeSpan cacheTimeout)
		{
			_cacheTimeout = cacheTimeout;
			TimeSpan period = cacheTimeout > TimeSpan.Zero ? cacheTimeout : TimeSpan.FromMinutes(1.0);
			_cleanupTimer = new Timer(OnCleanup, null, period, period);
		}

		public bool TryGetMemoryStreamReaderFromCache(string fullFilePath, out Stream stream)
		{
			lock (_cachedContents)
			{
				if (!_isDisposed && _cachedContents.TryGetValue(fullFilePath, out CachedContent cachedContent))
				{
					cachedContent.LastAccess = DateTime.UtcNow;
					stream = new MemoryStream(cachedContent.Content, false);
					return true;
				}
			}
			stream = null;
			return false;
		}

		public bool TryGetCachedContent(string fullFilePath, out byte[] content)
		{
			lock (_cachedContents)
			{
				if (!_isDisposed && _cachedContents.TryGetValue(fullFilePath, out CachedContent cachedContent))
				{
					content = cachedContent.Content;
					return true;
				}
			}
			content = null;
			return false;
		}

		public void SetCachedMemoryStream(string fullFilePath, byte[] content)
		{
			lock (_cachedContents)
			{
				if (!_isDisposed)
				{
					_cachedContents[fullFilePath] = new CachedContent(content);
					TrackCachedMemoryStream(fullFilePath, content.LongLength);
				}
			}
		}

		public void RemoveCachedMemoryStream(string fullFilePath)
		{
			lock (_cachedContents)
			{
				_cachedContents.Remove(fullFilePath);
				UntrackCachedMemoryStream(fullFilePath);
			}
		}

		public void Dispose()
		{
			_cleanupTimer.Dispose();
			lock (_cachedContents)
			{
				_isDisposed = true;
				_cachedContents.Keys.ToList().ForEach(UntrackCachedMemoryStream);
				_cachedContents.Clear();
			}
		}

		private void OnCleanup(object state)
		{
			lock (_cachedContents)
			{
				DateTime limit = DateTime.UtcNow - _cacheTimeout;
				List<string> expiredPaths = new List<string>();
				foreach (KeyValuePair<string, CachedContent> cachedContent in _cachedContents)
				{
					if (cachedContent.Value.LastAccess < limit)
					{
						expiredPaths.Add(cachedContent.Key);
					}
				}
				foreach (string expiredPath in expiredPaths)
				{
					_cachedContents.Remove(expiredPath);
					UntrackCachedMemoryStream(expiredPath);
				}
			}
		}
	}
}

/*
 * Settings for the SQLite cache backends: database file path, cache size (default 2048), page size
 * (default 1024), maximum page count (default zero) and password (default empty).
 */
using System;
using System.Data.SQLite;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Cache.Backends
{
	internal class LantariaDataCacheSystemSqLiteBackendParameter
	{
		public string FilePath { get; set; } = string.Empty;

		public int CacheSize { get; set; } = 2048;

		public int PageSize { get; set; } = 1024;

		public int MaximumPageCount { get; set; }

		public string Password { get; set; } = string.Empty;

		public LantariaDataCacheSystemSqLiteBackendParameter()
		{
		}

		public LantariaDataCacheSystemSqLiteBackendParameter(string filePath)
		{
			if (string.IsNullOrEmpty(filePath))
			{
				throw new ArgumentNullException("filePath");
			}
			FilePath = filePath;
		}

		/// <summary>
		/// Both strings must be non-empty; an empty string is rejected with ArgumentNullException
		/// just like null.
		/// </summary>
		public LantariaDataCacheSystemSqLiteBackendParameter(string filePath, string password)
		{
			if (string.IsNullOrEmpty(filePath))
			{
				throw new ArgumentNullException("filePath");
			}
			if (string.IsNullOrEmpty(password))
			{
				throw new ArgumentNullException("password");
			}
			FilePath = filePath;
			Password = password;
		}
	}
}

using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.Hdf;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
	internal static class HdfBufferAccess
	{
		public static void CreateFolderIfNeeded(this IFilesArchive filesArchive)
		{
			HdfDataProvider.CreateFolderIfNeeded(filesArchive);
		}

		public static void CreateBufferFolderIfNeeded(this IFilesArchive filesArchive)
		{
			HdfDataProvider.CreateBufferFolderIfNeeded(filesArchive);
		}

		public static void CreateTemporaryFolderIfNeeded(this IFilesArchive filesArchive)
		{
			HdfDataProvider.CreateTemporaryFolderIfNeeded(filesArchive);
		}

		public static void CreateTemporaryDirectory(this IFilesArchive filesArchive)
		{
			filesArchive.CreateDirectory(HdfDataProvider.FOLDER_TEMP_PATH);
		}

		public static void RemoveTemporaryDirectory(this IFilesArchive filesArchive)
		{
			filesArchive.RemoveDirectory(HdfDataProvider.FOLDER_TEMP_PATH);
		}

		public static Dictionary<Guid, List<Tuple<string, string>>> GroupStandardAndVariableSizeFiles(this IFilesArchive filesArchive)
		{
			return HdfDataProvider.GroupStandardAndVariableSizeFiles(filesArchive);
		}

		public static Dictionary<Guid, List<Tuple<string, string>>> GroupTemporaryStandardAndVariableSizeFiles(this IFilesArchive filesArchive)
		{
			return HdfDataProvider.GroupTemporaryStandardAndVariableSizeFiles(filesArchive);
		}

		public static Dictionary<int, Dictionary<Guid, List<Tuple<string, string>>>> GroupBufferStandardAndVariableSizeFiles(this IFilesArchive filesArchive)
		{
			return HdfDataProvider.GroupBufferStandardAndVariableSizeFiles(filesArchive);
		}
	}
}

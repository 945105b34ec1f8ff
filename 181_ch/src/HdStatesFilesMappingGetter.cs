/*
 * Creates a fresh temporary states mapping after wiping and recreating the "HdLive" archive
 * directory, so nothing from earlier sessions carries over.
 */
using System;
using System.IO;
using ch.AlraBex.Lantaria.DataRepository.Hd;

internal static class HdStatesFilesMappingGetter
{
	public static HdStatesFilesMapping Create(IFilesArchive filesArchive)
	{
		if (filesArchive == null)
		{
			throw new ArgumentNullException("filesArchive");
		}
		filesArchive.RemoveDirectory("HdLive");
		filesArchive.CreateDirectory("HdLive");
		return new HdStatesFilesMapping(filesArchive, ch.AlraBex.Lantaria.LantariaEnvironment.Instance.Now, ch.AlraBex.Lantaria.DataRepository.Hdf.HdfStatesProvider.Instance);
	}
}

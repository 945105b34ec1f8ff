namespace ch.AlraBex.Lantaria.DataRepository.Hd.Dms
{
	internal static class LocalizedStrings
	{
		internal const string DataFileOptions = "dataFileOptions";

		internal const string WaveformDataEntityTypeRequired = "The data entity must be a DMS waveform data entity.";

		internal const string DmsWaveformDataFileUpdater = "DmsWaveformDataFileUpdater";

		internal const string FailureDataRepository = "Failure in data repository: the file ";

		internal const string CouldNotUpdate = " could not be updated.";

		internal const string CannotReadFileTypeIdentifier = "Cannot read the file type identifier.";

		internal const string CannotReadVersion = "Cannot read the file version.";

		internal const string ConfigurationNodeIdCouldNotBeRead = "The configuration node id could not be read.";

		internal const string InvalidRow = "Invalid row in data file.";
	}
}

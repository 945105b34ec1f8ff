/*
 * Writes states into archive files through the base states writer and changes only how the path of
 * a new states file is chosen. For that revision, the provider receives the paths of the files
 * already mapped to the same states group.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Cache;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.DataRepository.Hd;
using ch.AlraBex.Lantaria.DataRepository.Hd.Common;
using System.Linq;

namespace ch.AlraBex.Lantaria.DataRepository.Hda
{
	internal class HdaStatesWriter : HdStatesWriter, IHdaStatesWriter
	{
		private readonly IHdStatesFilesMapping _statesFilesMapping;

		public HdaStatesWriter(IFilesArchive filesArchive, IFilesLocker<StateLockIdentifier> filesLocker, IHdStatesFilesMapping statesFilesMapping, StateEntityCacheGroup stateEntityCacheGroup, IHdStatesFileOptions statesFileOptions)
			: base(filesArchive, filesLocker, statesFilesMapping, stateEntityCacheGroup, statesFileOptions)
		{
			_statesFilesMapping = statesFilesMapping;
		}

		protected override string GetNewStatesFilePath(LantariaConfigurationIdentifier configurationIdentifier, string statesGroupName, int revision)
		{
			var fileMapping = StatesFilesMapping.GetFilesMapping(revision);
			// Entries whose group name cannot be resolved are left out, and a path shared by
			// several entries is passed only once through Distinct.
			return HdStatesProvider.GetNewStatesFilePath(configurationIdentifier, statesGroupName, revision, fileMapping.Where(m => _statesFilesMapping.TryGetGroupName(m, out var groupNameForFile) && groupNameForFile == statesGroupName).Select(m => m.FilePath).Distinct());
		}
	}
}

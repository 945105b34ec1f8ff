using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public class HdFilesMapping : IDefinedObject, IDefinitionCapableObject
	{
		public static PersistedElementDefinition<HdFilesMapping> PersistanceDefinition;

		private List<HdFileMapping> _fileMappings = new List<HdFileMapping>();

		public IEnumerable<HdFileMapping> FileMappings => _fileMappings;

		public IElementDefinition ElementDefinition => PersistanceDefinition;

		static HdFilesMapping()
		{
			PersistanceDefinition = new PersistedElementDefinition<HdFilesMapping>(nameof(HdFilesMapping), new IPropertyDefinition<HdFilesMapping>[]
			{
				new CollectionDefinition<HdFilesMapping, HdFileMapping>(nameof(FileMappings), m => m._fileMappings, (m, v) => m._fileMappings.Add(v), (m, v) => m._fileMappings.Remove(v))
			}, () => new HdFilesMapping());
		}

		public void AddFileMapping(HdFileMapping fileMapping)
		{
			_fileMappings.Add(fileMapping);
		}

		public bool RemoveFileMapping(IHdFileMapping fileMapping)
		{
			return _fileMappings.RemoveAll(m => m.Equals(fileMapping)) > 0;
		}

		public void SortMappings()
		{
			_fileMappings = _fileMappings.OrderBy(m => m.TimeRangeFrom).ThenBy(m => m.FilePath).ToList();
		}
	}
}

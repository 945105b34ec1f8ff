using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	internal static class HdAccessUpdateDescriptors
	{
		public static IEnumerable<IHdDataRepositoryUpdaterDescriptor> Get(IHdDataRepository dataRepository, IEnumerable<IHdFileDefinition> fileDefinitions, Func<Guid, IEnumerable<IHdFileMapping>> fileMappingsByFileType, out bool archiveTooRecent)
		{
			archiveTooRecent = false;
			List<IHdDataRepositoryUpdaterDescriptor> descriptors = new List<IHdDataRepositoryUpdaterDescriptor>();
			foreach (IHdFileDefinition fileDefinition in fileDefinitions.Distinct())
			{
				IEnumerable<IHdFileMapping> fileMappings = fileMappingsByFileType(fileDefinition.FileContentIdentifier.Identifier);
				if (fileMappings == null)
				{
					continue;
				}
				foreach (Version fileVersion in fileMappings.Select(m => m.FileVersion).Where(v => v != null).Distinct())
				{
					if (fileDefinition.CurrentFileVersion < fileVersion)
					{
						archiveTooRecent = true;
					}
					else if (fileDefinition.CurrentFileVersion.Major > fileVersion.Major)
					{
						descriptors.Add(new HdDataRepositoryFileUpdaterDescriptor(dataRepository.Identifier, fileVersion, fileDefinition.CurrentFileVersion, fileDefinition));
					}
				}
			}
			return descriptors;
		}
	}
}

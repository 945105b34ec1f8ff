/*
 * Holds the purge source type descriptors given at construction, stored exactly as passed (null
 * included); the private setter stops outside code from replacing them.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.DataManagement.Common.Purge;


namespace ch.AlraBex.Lantaria.DataManagement.Winform
{
	public class PurgeWinformPlugin
	{
		public IEnumerable<IGuiDataRepositoryPurgeSourceTypeDescriptor> PurgeSourceTypeDescriptors
		{
			get;
			private set;
		}
		

		public PurgeWinformPlugin(IEnumerable<IGuiDataRepositoryPurgeSourceTypeDescriptor> purgeSourceTypeDescriptors)
		{
			PurgeSourceTypeDescriptors = purgeSourceTypeDescriptors;
		}
	}
}

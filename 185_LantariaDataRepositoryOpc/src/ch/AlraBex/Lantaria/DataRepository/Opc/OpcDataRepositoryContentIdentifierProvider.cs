using System;

namespace ch.AlraBex.Lantaria.DataRepository.Opc
{
	public static class OpcDataRepositoryContentIdentifierProvider
	{
		public static readonly DataRepositoryContentIdentifier OpcDataDataRepositoryContentIdentifier =
			new DataRepositoryContentIdentifier(
				new Guid("7b834e4f-bc21-4949-bd30-43a67c39a9c4"),
				Properties.Resources.DataRepositoryContent_OpcData,
				false);
	}
}

using System;

namespace ch.AlraBex.Lantaria.DataRepository.Modbus
{
	public static class ModbusDataRepositoryContentIdentifierProvider
	{
		public static readonly DataRepositoryContentIdentifier ModbusDataDataRepositoryContentIdentifier =
			new DataRepositoryContentIdentifier(
				new Guid("ef904edf-b69f-40af-ab9e-2408f5fa0ba2"),
				Properties.Resources.DataRepositoryContent_ModbusData,
				false);
	}
}

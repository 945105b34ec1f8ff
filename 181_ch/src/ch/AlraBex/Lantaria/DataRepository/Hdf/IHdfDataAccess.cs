using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
	public partial interface IHdfDataAccess : IHdDataAccess, IDisposable
	{
		IHdfDataReader GetReader(IEnumerable<ILantariaDataItemIdentifier> identifiers, bool callingThreadAlreadyHoldLock = false);

		IHdfDataWriter GetWriter(bool callingThreadAlreadyHoldLock = false);
	}
}

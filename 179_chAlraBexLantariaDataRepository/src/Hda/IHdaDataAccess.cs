using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataRepository.Hda
{
	public partial interface IHdaDataAccess : IHdDataAccess, IDisposable
	{
		IHdaDataReader GetReader(IEnumerable<ILantariaDataItemIdentifier> identifiers, bool callingThreadAlreadyHoldLock = false);

		IHdaDataWriter GetWriter(bool callingThreadAlreadyHoldLock = false);
	}
}

using System;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataRepository.Hdf
{
	public partial interface IHdfAnalysisParametersAccess : IHdAnalysisParametersAccess, IDisposable
	{
	}
}

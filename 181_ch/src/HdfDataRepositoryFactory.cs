/*
 * Serves as the singleton factory that opens or creates Hdf data repositories by passing the call
 * on to HdfDataRepository.
 */
using System;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hdf;
using System.IO;

internal sealed class HdfDataRepositoryFactory : IDataRepositoryFactory
{
	private static readonly HdfDataRepositoryFactory m_instance = new HdfDataRepositoryFactory();

	private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(HdfDataRepositoryFactory).FullName);

	public DataRepositoryType DataRepositoryType => HdfDataRepositoryIdentifier.DataRepositoryType;
	public static HdfDataRepositoryFactory Instance => m_instance;
	private HdfDataRepositoryFactory()
	{
	}
	/// <summary>
	/// The identifier is cast with "as", so an identifier of another type reaches HdfDataRepository
	/// as null.
	/// </summary>
	public void GetDataRepository(IDataRepositoryIdentifier identifier, DataRepositoryOptions dataRepositoryOptions, out IDataRepository dataRepository)
	{
		try
		{
			dataRepository = HdfDataRepository.GetDataRepository(identifier as HdfDataRepositoryIdentifier, dataRepositoryOptions);
		}
		catch (FileFormatException reason)
		{
			_logger.Error(reason);
			throw new ApplicationException(reason.Message);
		}
	}
	public IDataRepository CreateDataRepository(IDataRepositoryIdentifier identifier, DataRepositoryOptions dataRepositoryOptions)
	{
		return HdfDataRepository.CreateDataRepository(identifier as HdfDataRepositoryIdentifier, dataRepositoryOptions, false);
	}
}

using System;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hda;

/// <summary>
///     Factory for providing hda data repositories.
/// </summary>
internal sealed class HdaDataRepositoryFactory : IDataRepositoryFactory
{
    #region Static Fields

    private static readonly HdaDataRepositoryFactory m_instance = new HdaDataRepositoryFactory();
    private static readonly Logger _logger = LoggerProvider.GetLogger("HdaDataRepository");

    #endregion

    #region Public Properties

    public DataRepositoryType DataRepositoryType
    {
        get
        {
            return HdaDataRepositoryIdentifier.DataRepositoryType;
        }
    }

    public static HdaDataRepositoryFactory Instance
    {
        get
        {
            return m_instance;
        }
    }

    #endregion

    #region Constructors and Destructors

    private HdaDataRepositoryFactory()
    {
        ;
    }

    #endregion

    #region Public Methods and Operators

    /// <summary>
    ///     Method for getting a data repository.
    /// </summary>
    /// <param name="identifier">The identifier.</param>
    /// <param name="dataRepositoryOptions">
    ///     The data Repository Options. Parameters are provided by
    ///     <see cref="DataRepositoryOptions" />
    /// </param>
    /// <param name="dataRepository">The data repository.</param>
    public void GetDataRepository(IDataRepositoryIdentifier identifier, DataRepositoryOptions dataRepositoryOptions, out IDataRepository dataRepository)
    {
        // Always false because the parameter is already typed DataRepositoryOptions; null options
        // are passed on unchanged.
        if (dataRepositoryOptions != null && !(dataRepositoryOptions is DataRepositoryOptions))
        {
            throw new ArgumentException("Invalid parameter dataRepositoryFactoryParameters", "dataRepositoryOptions");
        }

        try
        {
            // An identifier of another type becomes null here, and the repository constructor then
            // throws ArgumentNullException.
            dataRepository = HdaDataRepository.GetHdaDataRepository(identifier as HdaDataRepositoryIdentifier, dataRepositoryOptions);
        }
        catch (System.IO.FileFormatException p)
        {
            _logger.Error(p);
            throw new ApplicationException(p.Message);
        }
    }

    /// <summary>
    ///     Method for creating a new  data repository.
    /// </summary>
    /// <param name="identifier">The identifier.</param>
    /// <param name="dataRepositoryOptions">
    ///     The data Repository Options. Parameters are provided by
    ///     <see cref="DataRepositoryOptions" />
    /// </param>
    public IDataRepository CreateDataRepository(IDataRepositoryIdentifier identifier, DataRepositoryOptions dataRepositoryOptions)
    {
        // An identifier of another type becomes null and makes the constructor throw
        // ArgumentNullException.
        return HdaDataRepository.CreateNewDataRepository(identifier as HdaDataRepositoryIdentifier, dataRepositoryOptions);
    }
    #endregion
}

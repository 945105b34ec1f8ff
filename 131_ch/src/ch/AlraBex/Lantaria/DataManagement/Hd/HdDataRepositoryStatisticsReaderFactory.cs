using System;

using ch.AlraBex.Lantaria.DataManagement.Common.Statistics;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hd;

namespace ch.AlraBex.Lantaria.DataManagement.Hd;

/// <summary>
/// The <see cref="HdDataRepositoryStatisticsReaderFactory"/> class
/// defines an implementation of the <see cref="IDataRepositoryStatisticsReaderFactory"/> interface
/// for a <see cref="IHdDataRepository"/> 
/// </summary>
public sealed class HdDataRepositoryStatisticsReaderFactory : IDataRepositoryStatisticsReaderFactory
{
    /// <summary>
    /// Private so that Instance is the only instance.
    /// </summary>
    private HdDataRepositoryStatisticsReaderFactory() { }

    /// <summary>
    /// Singleton instance of <see cref="HdDataRepositoryStatisticsReaderFactory"/>
    /// </summary>
    public static HdDataRepositoryStatisticsReaderFactory Instance { get; } = new HdDataRepositoryStatisticsReaderFactory();

    /// <summary>
    /// Creates an instance of an <see cref="IDataRepositoryStatisticsReader"/>
    /// </summary>
    /// <param name="dataRepository"><see cref="IDataRepository"/> that statistics will be read from</param>
    /// <param name="statisticsOptions"><see cref="StatisticsDataManagementJobOptions"/> for instantiating the <see cref="IDataRepositoryStatisticsReader"/></param>
    /// <returns></returns>
    public IDataRepositoryStatisticsReader CreateDataRepositoryStatisticsReader(IDataRepository dataRepository,
                                                                                StatisticsDataManagementJobOptions statisticsOptions)
    {
        if (dataRepository is null)
        {
            throw new ArgumentNullException(nameof(dataRepository));
        }
        if (statisticsOptions is null)
        {
            throw new ArgumentNullException(nameof(statisticsOptions));
        }

        // Only Hd repositories are accepted; any other IDataRepository is rejected with its type
        // named in the message rather than cast.
        if (dataRepository is not IHdDataRepository hdDataRepository)
        {
            throw new NotSupportedException($"DataRepository of type [{dataRepository.Identifier.Type}] is not supported. Expected type: {nameof(IHdDataRepository)}");
        }
        // Each call builds a new reader, because a reader consumes its definition stacks and
        // cannot be reused.
        return new HdDataRepositoryStatisticsReader(hdDataRepository, statisticsOptions);
    }
}

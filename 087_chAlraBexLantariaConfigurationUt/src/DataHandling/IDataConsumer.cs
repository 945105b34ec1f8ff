using JetBrains.Annotations;

namespace ch.AlraBex.Lantaria.Configuration.Utils.DataHandling
{
    /// <summary>
    /// Interface to handle data coming from <see cref="IDataProvider"/>
    /// </summary>
    [PublicAPI]
    public interface IDataConsumer : IDataConsumerController, IDataHandler
    {
        /// <summary>
        /// Hand to this provider some data to consume (maybe not on this thread!)
        /// </summary>
        /// <param name="sourceProvider">Data provider who is giving the data</param>
        /// <param name="consumedData">Data to be handled</param>
        void ConsumeData(IDataProvider sourceProvider, IConsumedData consumedData);
    }
}

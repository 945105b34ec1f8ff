using JetBrains.Annotations;

namespace ch.AlraBex.Lantaria.Configuration.Utils.DataHandling
{
    /// <summary>
    /// Generic Interface for elements that need to be identified for the data flow. Used on both consumer and provider sides of the data flow. 
    /// One data consumer can provide data as well and thus can have 2 handler identifier one for each way: either on consumer side it is used to identify where the data were pulled from.
    /// </summary>
    [PublicAPI]
    public interface IDataHandler
    {
        /// <summary>
        /// Identify this data handler within an LANTARIA system.
        /// </summary>
        DataHandlerIdentifier Identifier { get; }
    }
}

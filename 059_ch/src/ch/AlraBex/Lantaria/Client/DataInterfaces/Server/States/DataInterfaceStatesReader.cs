using System;

using ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Configuration;
using ch.AlraBex.Lantaria.Client.DataInterfaces.States;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Server.Communication.Common.Services.States;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Server.States
{
    /// <summary>
    /// Owns one server-side reader opened in the constructor; Dispose must run to close it on the
    /// server.
    /// </summary>
    internal class DataInterfaceStatesReader : IDataInterfaceStatesReader, IDisposable
    {
        /******** Fields ********/

        private static readonly Logger _logger = LoggerProvider.GetCurrentClassLogger();

        /// <summary>
        /// Every call here is remote and may throw on communication failure.
        /// </summary>
        private readonly IStatesService _statesService;

        private readonly ConfigurationProvider _configurationProvider;

        private readonly Guid _readerId;

        /******** Properties ********/

        /// <summary>   Gets the item of the current state. </summary>
        /// <value> The item of the current state. </value>
        public ILantariaStateItem CurrentItem { get; private set; }

        /// <summary>   Constructor. </summary>
        /// <exception cref="System.ArgumentNullException"> Thrown when one or more required arguments are null. </exception>
        /// <param name="statesService">        The states service. </param>
        /// <param name="filter">               The filter. </param>
        /// <param name="configurationProvider">    The configuration provider. </param>
        public DataInterfaceStatesReader(
            IStatesService statesService,
            StatesFilter filter,
            ConfigurationProvider configurationProvider)
        {
            if (statesService == null)
                throw new ArgumentNullException(nameof(statesService));

            if (configurationProvider == null)
                throw new ArgumentNullException(nameof(configurationProvider));

            // Fields are set before the remote call so a failure in OpenReader leaves no
            // half-built reader.
            _statesService = statesService;
            _configurationProvider = configurationProvider;

            // Open the state reader
            var reply = _statesService.OpenReader(new OpenReaderRequest(filter));
            // Each read and the final close are keyed by this identifier.
            _readerId = reply.ReaderId;
        }

        /// <summary>   Reads a <see cref="ILantariaStateItem">sample</see> from the data interface. </summary>
        /// <param name="stateItem">    [out] The sample read. If no sample was read, the content is not
        ///     reliable. </param>
        /// <returns>   True if a sample was read, false if not. </returns>
        public bool TryRead(out ILantariaStateItem stateItem)
        {
            try
            {
                // A reply without a state ends reading; there is no separate end-of-stream signal.
                var reply = _statesService.TryReadStateItem(new TryReadStateItemRequest(_readerId));
                // Assigned before the HasState check, so on false the out value may be non-null
                // but unreliable.
                stateItem = reply.Item;
                if (reply.HasState)
                {
                    // Items come without local configuration; it is attached by entity identifier.
                    stateItem.Configuration = _configurationProvider.GetStateEntity(stateItem.EntityIdentifier);
                    CurrentItem = stateItem;
                    return true;
                }
            }
            catch (Exception exception)
            {
                // Errors are swallowed and reported as "no sample", which callers cannot tell from
                // end of data.
                _logger.Error(exception);
                stateItem = null;
            }

            // CurrentItem is cleared on any failed or empty read.
            CurrentItem = null;
            return false;
        }

        /// <summary>
        ///     Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged
        ///     resources.
        /// </summary>
        public void Dispose()
        {
            // The server reader is closed even if the last read failed; this call may throw.
            _statesService.CloseItemReader(new CloseItemReaderRequest(_readerId));
        }
    }
}

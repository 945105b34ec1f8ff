using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.DataInterfaces.AnalysisParameters;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.DataRepository.Hda;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Hda
{
    /// <summary>
    /// Provides access to the analysis parameters managed by an instance of type <see cref="HdaDataInterface"/>.
    /// </summary>
    internal sealed class HdaAnalysisParametersProvider : HdaDataInterfaceProvider, IAnalysisParametersProvider
    {
        /// <summary>
        /// All of these fields are set to null on connection loss, so any member that uses them
        /// must run the connection check first.
        /// </summary>
        private IHdaAnalysisParametersAccess m_analysisParametersAccess;
        private IAnalysisParametersReader m_analysisParametersReader;
        private IHdaAnalysisParametersWriter m_analysisParametersWriter;
        /// <summary>
        /// This cache is never assigned or cleared in this class, so lookups by identifier depend
        /// on it being provided from outside.
        /// </summary>
        private AnalysisParameterEntityCache m_analysisParameterEntityCache;
        private IHdaConfigurationAccess m_configurationAccess;
        private IConfigurationReader m_configurationReader;

        /// <summary>
        /// Occurs when an analysis parameter item managed by the provider is changed.
        /// </summary>
        public event EventHandler<IAnalysisParametersProvider, EventArgs<AnalysisParameterItemChangedNotification>> AnalysisParameterItemChanged;

        #region IAnalysisParametersProvider Members

        /// <summary>
        /// Gets a value indicating whether the work with analysis parameters is supported.
        /// </summary>
        /// <value><c>True</c> if the work with analysis parameters is supported; otherwise, <c>false</c>.</value>
        public bool AnalysisParametersSupported
        {
            get
            {
                // The connection check comes before the dereference because the access object is
                // null after a connection loss.
                CheckIsConnected();

                // Support needs both read and write, so a repository that can only be read reports
                // no support at all.
                return m_analysisParametersAccess.SupportsRead && m_analysisParametersAccess.SupportsWrite;
            }
        }
        #endregion

        #region CTor
        /// <summary>
        /// Initializes a new instance of the <see cref="HdaAnalysisParametersProvider"/> type.
        /// </summary>
        /// <param name="hdaDataInterface">
        /// An instance of type <see cref="HdaDataInterface"/> containing
        /// the data for which to provide analysis parameter management.
        /// </param>
        public HdaAnalysisParametersProvider(HdaDataInterface hdaDataInterface)
            : base(hdaDataInterface)
        {
            // A provider built on a connection that is already live never sees a recovered event,
            // so it runs the recovery path itself to set up its state.
            if (hdaDataInterface.IsConnected)
            {
                this.OnDataInterfaceConnectionRecovered(hdaDataInterface, System.EventArgs.Empty);
            }
        }
        #endregion
        #region IAnalysisParametersProvider Members

        /// <summary>
        /// Gets the analysis parameter items identified by the input AnalysisParameterEntityIdentifier objects.
        /// </summary>
        /// <param name="identifiers">
        /// A <see cref="T:IEnumerable&lt;AnalysisParameterEntityIdentifier&gt;"/> containing AnalysisParameterEntityIdentifier objects
        /// identifying the analysis parameter items to read from the repository.
        /// </param>
        /// <returns>
        /// A <see cref="T:IEnumerable&lt;IAnalysisParameterItem&gt;"/> containing the retrieved analysis parameter items.
        /// </returns>
        public IEnumerable<IAnalysisParameterItem> GetAnalysisParameters(IEnumerable<AnalysisParameterEntityIdentifier> identifiers)
        {
            CheckIsConnected();

            // The reader stays null unless the connection-recovered path assigns it, so a missing
            // reader is reported as unsupported rather than failing with a null reference.
            if (m_analysisParametersReader == null)
            {
                throw new System.NotSupportedException(Properties.Resources.NoAnalysisParametersWithSensorInformationsOrEventsInHDA);
            }

            if (identifiers == null)
            {
                throw new System.ArgumentNullException(Properties.Resources.IdentifiersParameterName);
            }

            // The identifiers are enumerated twice, once here for the capacity and once in the
            // loop, so a lazy sequence runs twice.
            var result =
                new List<IAnalysisParameterItem>(identifiers.Count());

            foreach (var identifier in identifiers)
            {
                // An identifier with no cached entity is skipped without error, so the result can
                // have fewer items than the input.
                var analysisParameterEntity = GetAnalysisParameterEntity(identifier);

                IAnalysisParameterItem analysisParameterItem;
                // A failed read is also skipped, so the result holds only the items that were
                // found; an empty input gives an empty array.
                if (analysisParameterEntity != null && m_analysisParametersReader.TryRead(analysisParameterEntity.Type,
                                                                                          analysisParameterEntity.ConfigurationNode.Id,
                                                                                          analysisParameterEntity.Definition.Id,
                                                                                          out analysisParameterItem))
                {
                    result.Add(analysisParameterItem);
                }
            }

            // An array copy is returned so that callers cannot add to the internal list.
            return result.ToArray();
        }

        /// <summary>
        /// Saves an analysis parameter item into the repository.
        /// If an item with the same type, entity identifier and analysis parameter identifier already exists,
        /// it will be overriden, otherwise, the new item will be created.
        /// </summary>
        /// <param name="item">
        /// An object implementing <see cref="IAnalysisParameterItem"/> containing the item to save.
        /// </param>
        public void SaveAnalysisParameter(IAnalysisParameterItem item)
        {
            CheckIsConnected();

            if (m_analysisParametersWriter == null)
            {
                throw new System.NotSupportedException(Properties.Resources.NoAnalysisParametersWithSensorInformationsOrEventsInHDA);
            }

            ((IAnalysisParametersWriter)m_analysisParametersWriter).Write(item);
        }

        /// <summary>
        /// Removes an analysis parameter item from the repository, if it exists.
        /// </summary>
        /// <param name="item">
        /// An implementation of type <see cref="IAnalysisParameterItem"/> containing the item to remove.
        /// </param>
        public void DeleteAnalysisParameter(IAnalysisParameterItem item)
        {
            CheckIsConnected();

            if (m_analysisParametersWriter == null)
            {
                throw new System.NotSupportedException(Properties.Resources.NoAnalysisParametersWithSensorInformationsOrEventsInHDA);
            }

            ((IAnalysisParametersWriter)m_analysisParametersWriter).Delete(item);
        }
        #endregion
        #region HdaDataInterfaceProvider Members

        /// <summary>
        /// Executes the needed updates in reaction to a connection lost event in the underlying <see cref="HdaDataInterface"/>.
        /// </summary>
        /// <param name="sender">An <see cref="IDataInterface"/> instance containing the data interface that raised the event.</param>
        /// <param name="args">An <see cref="System.EventArgs"/> containing the event data.</param>
        protected override void OnDataInterfaceConnectionLost(IDataInterface sender, System.EventArgs args)
        {
            // The readers and writer are cleared before the base raises ConnectionLost, so
            // listeners that react to the event find no stale repository objects.
            m_analysisParametersWriter = null;
            m_analysisParametersReader = null;
            m_analysisParametersAccess = null;

            m_configurationReader = null;
            m_configurationAccess = null;

            base.OnDataInterfaceConnectionLost(sender, args);
        }

        private IAnalysisParameterEntity GetAnalysisParameterEntity(AnalysisParameterEntityIdentifier identifier)
        {
            return m_analysisParameterEntityCache[identifier];
        }

        /// <summary>
        /// The event is raised again with this provider as the sender, so subscribers see the
        /// provider and not the writer.
        /// </summary>
        private void OnAnalysisParametersWriterAnalysisParameterItemChanged(object sender, EventArgs<AnalysisParameterItemChangedNotification> eventArgs)
        {
            // The handler is copied to a local first, so an unsubscribe on another thread between
            // the null check and the call cannot cause a null reference.
            var analysisParameterItemChangedHandler = AnalysisParameterItemChanged;

            if (analysisParameterItemChangedHandler != null)
            {
                analysisParameterItemChangedHandler(this, new EventArgs<AnalysisParameterItemChangedNotification>(eventArgs.Data));
            }
        }
        #endregion
    }
}

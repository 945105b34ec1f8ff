/*
 * Reads configurations through an IDataInterface, forwarding Name and IsConnected to it. Open
 * connects lazily, runs the HandleSourceConnected hook after a fresh connection, and then asks the
 * interface's ConfigurationProvider for the active or the current configuration. Sources of this
 * kind are read-only here, because Save throws and CanSave returns false. Close disconnects the
 * interface if needed and then disposes it.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Configuration;

using Packages = ch.AlraBex.Lantaria.Localization.Packages;

namespace ch.AlraBex.Lantaria.Client.Core.Services.Project
{
    /// <summary>
    /// Base class for <see cref="IProjectConfigurationSource"/> built on data interfaces.
    /// </summary>
    public abstract class DataInterfaceProjectConfigurationSource
        : ProjectConfigurationSource
    {
        #region Properties
        /// <inheritdoc />
        public override string Name => this.DataInterface.Name;

        public bool IsConnected => this.DataInterface.IsConnected;

        public IDataInterface DataInterface { get; }
        #endregion


        /// <summary>
        /// Default constructor.
        /// </summary>
        protected DataInterfaceProjectConfigurationSource(IDataInterface dataInterface)
        {
            // Null is rejected here, so every forwarding member can dereference DataInterface
            // without a check.
            DataInterface = dataInterface ?? throw new ArgumentNullException(nameof(dataInterface));
        }


        /// <inheritdoc/>
        public IConfigurationRootNode Open(
            ConfigurationStatus status,
            out IEnumerable<ResultInfo> results)
        {
            if (!this.DataInterface.IsConnected)
            {
                this.DataInterface.Connect();
                // The hook runs only when this call made the connection, so subclasses can reset
                // per-connection state here.
                this.HandleSourceConnected();
            }

            if (this.DataInterface.ConfigurationProvider is null)
            {
                // A missing provider is reported through a single error entry carrying Name, and
                // the method returns null, so callers must check the results before using the
                // return value.
                results = new[]
                {
                    new ResultInfo(string.Format(
                        Packages.Vm600.Base.ModuleCommunicationError,
                        Name), Result.Error)
                };
                return null;
            }

            switch (status)
            {
                case ConfigurationStatus.Active:
                    // The second out value from the provider is discarded.
                    return this.DataInterface.ConfigurationProvider.GetActiveConfiguration(out results, out _);

                case ConfigurationStatus.Current:
                    return DataInterface.ConfigurationProvider.GetCurrentConfiguration(out results);

                case ConfigurationStatus.All:
                    // Unlike an unknown value, All is a recognised status that this source does
                    // not serve.
                    throw new NotSupportedException($"{nameof(status)} {status}");

                default:
                    throw new ArgumentOutOfRangeException(nameof(status), status, null);
            }
        }

        /// <inheritdoc />
        /// <exception cref="NotSupportedException">Always.</exception>
        public override void Save(IConfigurationRootNode configuration)
        {
            throw new NotSupportedException();
        }

        /// <inheritdoc/>
        public override bool CanSave()
        {
            return false;
        }

        /// <inheritdoc/>
        public override void Close()
        {
            if (this.DataInterface.IsConnected)
            {
                this.DataInterface.Disconnect();
            }

            // The interface is disposed whether or not it was connected, so this source owns the
            // interface's lifetime.
            this.DataInterface.Dispose();
        }

        /// <summary>
        /// Empty by default; subclasses override it to react to a new connection.
        /// </summary>
        protected virtual void HandleSourceConnected()
        {
        }
    }
}

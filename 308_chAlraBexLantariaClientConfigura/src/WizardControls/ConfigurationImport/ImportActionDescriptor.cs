/*
 * Base class for a CSV import action on one file, which owns an optional ConfigurationCsvImporter
 * that subclasses create.
 */
using System;
using System.Text;
using ch.AlraBex.Lantaria.Common.Configuration.ImportExport;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Client.DataInterfaces;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.WizardControls.ConfigurationImport
{
    public abstract class ImportActionDescriptor : IDisposable
    {
        public string Filename { get; private set; }

        public ConfigurationCsvImporter ConfigurationCsvImporter { get; protected set; }

        protected ImportActionDescriptor(string filename)
        {
            Filename = filename;
        }

        /// <summary>
        /// Does nothing by default. Subclasses are expected to set ConfigurationCsvImporter here
        /// using the encoding, delimiter and duplicate option.
        /// </summary>
        public virtual void InitializeImport(Encoding fileEncoding, char delimiter, bool duplicatesExistingNodes)
        {
        }

        public virtual void ResetImport()
        {
            // Disposes the importer and clears the reference, so a later Dispose or reset does not
            // touch the released importer again.
            if (ConfigurationCsvImporter != null)
            {
                ConfigurationCsvImporter.Dispose();
                ConfigurationCsvImporter = null;
            }
        }

        public void Dispose()
        {
            // Unlike ResetImport, this leaves the reference in place after disposing it.
            ConfigurationCsvImporter?.Dispose();
        }

        public abstract void PulseCurrentNodeChange();
    }
}

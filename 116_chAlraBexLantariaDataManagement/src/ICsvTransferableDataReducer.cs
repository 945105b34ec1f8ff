/*
 * Defines a reducer that rewrites CSV text line by line and reports the counts, time range and
 * revisions of its result, plus a base class that drives the reading. Process feeds each input
 * line to ProcessLine and calls Flush only when the package is the last of its type. A subclass
 * can therefore hold state across packages and emit what remains at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ch.AlraBex.Lantaria.DataManagement.Common.DataReduction;
using ch.AlraBex.Lantaria.DataRepository;

namespace ch.AlraBex.Lantaria.DataManagement
{
    public interface ICsvTransferablePackageReducer : ITransferableDataReducer
    {
        /// <summary>
        /// CsvTransferablePackageDataSource runs reducers in ascending Priority order.
        /// </summary>
        int Priority { get; }

        /// <summary>
        /// The data source reads these reduced figures from the last reducer after every Fill and
        /// stores them as its own.
        /// </summary>
        int ReducedItemsCount { get; }

        DateTime? ReducedFirstEntry { get; }

        DateTime? ReducedLastEntry { get; }

        IEnumerable<int> ReducedConfigurationRevisions { get; }
    }

    public abstract class BaseCsvTransferablePackageReducer : ICsvTransferablePackageReducer
    {
        public abstract int Priority { get; }
        public abstract int ReducedItemsCount { get; }
        public abstract DateTime? ReducedFirstEntry { get; }
        public abstract DateTime? ReducedLastEntry { get; }
        public abstract IEnumerable<int> ReducedConfigurationRevisions { get; }
        public DataRepositoryContentIdentifier DataRepositoryContentIdentifier { get; }

        protected abstract void ProcessLine(string line, Stream output);
        protected abstract void Flush(Stream output, bool isFinalPackage = false);

        protected BaseCsvTransferablePackageReducer(DataRepositoryContentIdentifier contentIdentifier)
        {
            if (contentIdentifier == null)
            {
                throw new ArgumentNullException(nameof(contentIdentifier));
            }

            DataRepositoryContentIdentifier = contentIdentifier;
        }

        public void Process(Stream input, Stream output, bool isFinalPackage = false)
        {
            if (input == null)
            {
                throw new ArgumentNullException(nameof(input));
            }

            if (output == null)
            {
                throw new ArgumentNullException(nameof(output));
            }

            // The reader is not disposed, so the input stream stays open for the caller.
            TextReader reader = new StreamReader(input);

            string line;

            while ((line = reader.ReadLine()) != null)
            {
                ProcessLine(line, output);
            }

            // For a package that is not final, nothing is flushed, and any lines the subclass
            // holds back wait for a later call.
            if (isFinalPackage)
            {
                Flush(output, true);
            }
        }
    }
}

/*
 * Streams CSV packages of one content type into an output stream, either copying them unchanged or
 * passing them through a chain of reducers ordered by priority. The constructor checks that every
 * reducer belongs to the source's content type, and Fill rejects packages of any other type. On
 * the copy path the source accumulates item counts, time range and revisions across calls. On the
 * reduction path it replaces them after each call with what the last reducer reports.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataRepository;

namespace ch.AlraBex.Lantaria.DataManagement
{
    public sealed class CsvTransferablePackageDataSource : TransferablePackageDataSource<CsvTransferablePackage>
    {
        /// <summary>
        /// Sorted by ascending Priority; OrderBy is deferred, so the sort runs again each time the
        /// sequence is enumerated.
        /// </summary>
        private readonly IEnumerable<ICsvTransferablePackageReducer> _reducers;

        public override DataRepositoryContentIdentifier ContentIdentifier { get; protected set; }
        public override int ItemsCount { get; protected set; }
        public override DateTime? FirstEntry { get; protected set; }
        public override DateTime? LastEntry { get; protected set; }
        public override IEnumerable<(LantariaConfigurationIdentifier identifier, int revision)> ConfigurationRevisions { get; protected set; }

        public CsvTransferablePackageDataSource(IEnumerable<ICsvTransferablePackageReducer> reducers, DataRepositoryContentIdentifier contentIdentifier)
        {
            if (reducers == null)
            {
                throw new ArgumentNullException(nameof(reducers));
            }

            if (contentIdentifier == null)
            {
                throw new ArgumentNullException(nameof(contentIdentifier));
            }

            if (reducers.Any(r => !r.DataRepositoryContentIdentifier.Equals(contentIdentifier)))
            {
                throw new ArgumentException("All the reducers must be valid for the provided DataRepositoryContentIdentifier", nameof(reducers));
            }

            _reducers = reducers.OrderBy(r => r.Priority);
            ContentIdentifier = contentIdentifier;
        }

        public override void Fill(CsvTransferablePackage package, Stream output)
        {
            if (package == null)
            {
                throw new ArgumentNullException(nameof(package));
            }

            if (output == null)
            {
                throw new ArgumentNullException(nameof(output));
            }

            if (!package.Identifier.Equals(ContentIdentifier))
            {
                throw new ArgumentException("The data to fill does not match the identifier of the source.\nPackage : " + package.Identifier.Name +
                                            "\nSource : " + ContentIdentifier.Name,
                    nameof(package));

            }

            using var input = new SafeFinalizerFileStream(package.CsvFile, FileMode.Open, FileAccess.Read);
            // Skips three bytes, the UTF-8 preamble length, without reading them, so the package
            // file is expected to begin with a BOM; the first three bytes are dropped either way.
            input.Position = Encoding.UTF8.GetPreamble().Length; //never copy the bom from the input stream

            // An empty reducer list selects a plain byte copy; the importer passes one when no
            // reducer applies.
            if (!_reducers.Any())
            {
                HandleNoReduction(package, input ,output);
            }
            else
            {
                HandleReduction(input, output, package.IsLastPackageForDataType);
            }
        }

        private void HandleReduction(Stream input, Stream output, bool isFinalPackage)
        {
            Stream inputStream;
            bool dispose = false;

            // A single reducer can read the file stream directly. With several, the stages need a
            // stream that can be emptied and refilled, which the read-only file stream cannot be,
            // so the input is first copied into memory.
            if (_reducers.Count() == 1)
            {
                inputStream = input;
            }
            else
            {
                inputStream = new MemoryStream();
                input.CopyTo(inputStream);
                inputStream.Position = 0;
                dispose = true;
            }

            try
            {
                using var outputStream = new MemoryStream();

                foreach (var reducer in _reducers)
                {
                    // Between stages the previous output becomes the next input. For example, with
                    // reducers of priority 1 and 2, the priority-1 reducer reads the file contents
                    // into outputStream. Those bytes are then moved into inputStream and
                    // outputStream is cleared, and the priority-2 reducer reads them.
                    if (reducer != _reducers.First())
                    {
                        inputStream.SetLength(0);
                        outputStream.Position = 0;
                        outputStream.CopyTo(inputStream);
                        outputStream.SetLength(0);
                        inputStream.Position = 0;
                    }

                    reducer.Process(inputStream, outputStream, isFinalPackage);
                }
                // Only the last stage's result reaches the caller's output.
                outputStream.Position = 0;
                output.Write(outputStream, 2048);
            }
            finally
            {
                // The in-memory copy is owned and disposed here, while the file stream is disposed
                // by the using in Fill.
                if (dispose)
                {
                    inputStream.Dispose();
                }
            }

            // Counters are overwritten, not added, with the last reducer's figures after every
            // call.
            ItemsCount = _reducers.Last().ReducedItemsCount;
            FirstEntry = _reducers.Last().ReducedFirstEntry;
            LastEntry = _reducers.Last().ReducedLastEntry;
            // Reducers report bare revision numbers, so each pair gets a null configuration
            // identifier.
            ConfigurationRevisions = _reducers.Last().ReducedConfigurationRevisions.Select(r => ((LantariaConfigurationIdentifier)null, r));
        }

        private void HandleNoReduction(CsvTransferablePackage package, Stream input, Stream output)
        {
            input.CopyTo(output);

            // Lifted comparisons on nullable dates are false when either side is null. The null
            // check therefore seeds the first value, and a package without a date keeps the
            // current one. For example, with 10:00 stored and a package starting at 09:00,
            // FirstEntry becomes 09:00.
            FirstEntry = FirstEntry > package.FirstEntry || FirstEntry == null
                ? package.FirstEntry 
                : FirstEntry;

            LastEntry = LastEntry < package.LastEntry || LastEntry == null
                ? package.LastEntry
                : LastEntry;

            // Revisions from successive packages are merged without duplicates; the first package
            // supplies its own list.
            ConfigurationRevisions = ConfigurationRevisions?.Concat(package.ConfigurationRevisions)
                                                            .Distinct()
                                     ?? package.ConfigurationRevisions;

            // Unlike the reduction path, counts add up over every package filled.
            ItemsCount += package.PackageContentsCount;
        }
    }
}

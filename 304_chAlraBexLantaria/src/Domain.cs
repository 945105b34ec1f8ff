/*
 * Loads and caches one domain's computer names. TryUpdateComputerList searches the directory for
 * computer objects, turns each returned Name value into a Computer and stores them sorted by name;
 * it logs any exception and returns false. GetComputers runs that load only until one succeeds,
 * then serves the cached list.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Threading;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria
{
    public class Domain
    {
        /// <summary>
        /// The logger
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(Domain));

        internal Domain(string name)
        {
            this.Name = name;
        }

        /// <summary>
        /// Set only after a load succeeds, so a failed load is retried on the next GetComputers
        /// call.
        /// </summary>
        private bool _isComputerListInitialized;

        public bool IsPopulated => _isComputerListInitialized;

        /// <summary>
        /// Asynchronously attempts to update the computers list
        /// </summary>
        /// <param name="cancellationToken">Request to cancel the asynchronous operation</param>
        /// <returns>Whether the computer list was updated successfully</returns>
        public async Task<bool> TryUpdateComputerList(CancellationToken cancellationToken)
        {
            // The list is cleared before searching, so after a failure it stays empty rather than
            // keeping old entries.
            ComputersList.Clear();
            var searcher = new DirectorySearcher("(objectClass=computer)")
            {
                Asynchronous = true
            };
            try
            {
                // Results go into a local list first, so ComputersList only receives entries once
                // the whole search has returned.
                var tmpList = new List<Computer>();
                await MonitoredTask.ExecuteTask(() =>
                {
                    foreach (SearchResult result in searcher.FindAll())
                    {
                        // A result's Name property can hold several values, and each one becomes
                        // its own Computer.
                        foreach (var item in result.Properties["Name"])
                        {
                            tmpList.Add(new Computer(item.ToString()));
                        }
                    }
                }, cancellationToken, "TryUpdateComputerList");

                this.ComputersList.AddRange(tmpList);
                this.ComputersList.Sort();
                return true;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, $"Error in {nameof(TryUpdateComputerList)}");
                return false;
            }
        }

        /// <summary>
        /// Asynchronously gets all the <see cref="Computer"/> of the domain
        /// </summary>
        /// <param name="cancellationToken">Request to cancel the asynchronous operation</param>
        /// <returns>List of <see cref="Computer"/></returns>
        public async Task<IEnumerable<Computer>> GetComputers(CancellationToken cancellationToken)
        {
            if (!_isComputerListInitialized)
            {
                if (await TryUpdateComputerList(cancellationToken))
                {
                    _isComputerListInitialized = true;
                }
            }

            // AsReadOnly wraps the same list, so a later update changes what earlier callers see.
            return ComputersList.AsReadOnly();
        }

        internal List<Computer> ComputersList = new();
        public string Name { get; private set; }
    }
}

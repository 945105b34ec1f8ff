/*
 * Lists the domains visible through the WinNT directory provider. Each child of its root entry
 * becomes a Domain named after the entry, enumerated inside MonitoredTask.ExecuteTask with the
 * caller's cancellation token.
 */
using System.Collections.Generic;
using System.DirectoryServices;
using System.Threading;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria
{
    public class NetworkBrowser
    {
        /// <summary>
        /// Asynchronously gets all domains on the network.
        /// </summary>
        /// <param name="cancellationToken">Cancels the asynchronous operation</param>
        /// <returns>List of domains</returns>
        public async Task<List<Domain>> GetDomains(CancellationToken cancellationToken)
        {
            var domains = new List<Domain>();
            var directoryEntry = new DirectoryEntry("WinNT:");
            await MonitoredTask.ExecuteTask(() =>
            {
                foreach (DirectoryEntry entry in directoryEntry.Children)
                {
                    // Computer lists are not loaded here; each Domain fetches its own on the first
                    // GetComputers call.
                    domains.Add(new Domain(entry.Name));
                }
            }, cancellationToken, "GetDomains");

            return domains;
        }
    }
}

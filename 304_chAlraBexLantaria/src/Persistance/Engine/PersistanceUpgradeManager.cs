/*
 * Collects upgrade steps per package, picks the steps that a stored document still needs, and
 * orders them so each runs only after its prerequisites. RegisterPackageUpgrade fills the
 * per-package sets. GetUpgradeToExecute filters those sets against the versions the document
 * already carries and passes the rest to SortPackagesUpgrades. GetPackageVersionInfos reports the
 * highest ToVersion registered for each package. BuildPackagesNode turns that report into a
 * Packages XML element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NLog;

namespace ch.AlraBex.Lantaria.Persistance.Engine
{
    public partial class PersistanceUpgradeManager
    {
        private static Logger _logger = LoggerProvider.GetLogger("Engine");

        /// <summary>
        /// One set of upgrades per package. RegisterPackageUpgrade keeps any two entries in a set
        /// from sharing a FromVersion.
        /// </summary>
        private readonly Dictionary<PackageIdentifier, HashSet<IPackageUpgrade>> _persistedPackageInfos = new Dictionary<PackageIdentifier, HashSet<IPackageUpgrade>>();

        /// <summary>
        /// Retrieve all the needed package convertor to execute in order to persist messages in the same
        /// structure as the <paramref name="currentPackageVersion"/>.
        /// </summary>
        /// <param name="currentPackageVersion">version information of the element define in the packages</param>
        /// <returns>list of <see cref="IPackageUpgrade"/> to execute</returns>
        public IEnumerable<IPackageUpgrade> GetUpgradeToExecute(IDictionary<PackageIdentifier,Version> currentPackageVersion)
        {
            if (currentPackageVersion == null)
            {
                throw new ArgumentNullException(nameof(currentPackageVersion));
            }

            // A package missing from currentPackageVersion keeps every registered step. Otherwise
            // only steps whose ToVersion is above the current version are kept. Example: current
            // 1.2 with steps 1.0→1.1, 1.1→1.2 and 1.2→1.3 keeps only 1.2→1.3.
            var unsortedPackages = _persistedPackageInfos.SelectMany(p => p.Value)
                                                         .Where(u => !currentPackageVersion.ContainsKey(u.PackageIdentifier) || u.ToVersion > currentPackageVersion[u.PackageIdentifier])
                                                         .ToList();

            return SortPackagesUpgrades(unsortedPackages,currentPackageVersion);
        }

        public IEnumerable<Tuple<PackageIdentifier, Version>> GetPackageVersionInfos()
        {
            // Reports each package at the highest ToVersion among its steps. A package registered
            // with no steps reports 1.0. Example: steps 1.0→1.1 and 1.1→1.3 report 1.3.
            return _persistedPackageInfos.Select(p => new Tuple<PackageIdentifier, Version>(p.Key, p.Value.Any() ? p.Value.OrderByDescending(v => v.ToVersion).First().ToVersion : new Version(1, 0)));
        }

        public void RegisterPackageUpgrade(PackageIdentifier package, IEnumerable<IPackageUpgrade> upgrades)
        {
            // The package is added even when upgrades is null or empty, so it still shows up in
            // GetPackageVersionInfos at version 1.0.
            if (!_persistedPackageInfos.ContainsKey(package))
            {
                _persistedPackageInfos[package] = new HashSet<IPackageUpgrade>();
            }

            if (upgrades != null)
            {
                foreach (var packageUpgrade in upgrades)
                {
                    // A step whose own PackageIdentifier differs from the package it is registered
                    // under is logged and skipped.
                    if (!packageUpgrade.PackageIdentifier.Equals(package))
                    {
                        _logger.Warning($"The package upgrade ({packageUpgrade.PackageIdentifier}) didn't registered with the same package identifier ({package.Identifier}) and has not been added");
                    }
                    else if (_persistedPackageInfos[package].Any(u => u.FromVersion == packageUpgrade.FromVersion))
                    {
                        // The first step registered with a given FromVersion wins; later ones with
                        // the same FromVersion are logged and dropped.
                        _logger.Warning($"The package ({packageUpgrade.PackageIdentifier}) or ({packageUpgrade.FromVersion}) already exist there is two packages upgrade to the same version");
                    }
                    else
                    {
                        _persistedPackageInfos[package].Add(packageUpgrade);
                    }
                }
            }
        }

        public XElement BuildPackagesNode()
        {
            // Produces one Package child per registered package, carrying its Name, Identifier and
            // reported Version attributes.
            return new XElement("Packages", GetPackageVersionInfos().Select(p =>
                                                                                new XElement("Package",
                                                                                             new XAttribute("Name", p.Item1.Name),
                                                                                             new XAttribute("Identifier", p.Item1.Identifier),
                                                                                             new XAttribute("Version", p.Item2))));
        }

        /// <summary>
        /// Sort a list of package uprade in order to keep the package upgrade dependancies
        /// </summary>
        /// <param name="updaters">Lists of <see cref="IPackageUpgrade"/>> to sort</param>
        /// <param name="currentPackageVersion">Package version the current version in the database</param>
        /// <returns>Sorted list of <see cref="IPackageUpgrade"/></returns>
        private IList<IPackageUpgrade> SortPackagesUpgrades(List<IPackageUpgrade> updaters,
                                                            IDictionary<PackageIdentifier, Version> currentPackageVersion)
        {
            // The keys come from indexSort, which only increases, so Values returns the steps in
            // the order they were accepted.
            var sortedPackageList = new SortedList<int, IPackageUpgrade>();

            var indexSort = 0;
            // Each pass accepts every step whose prerequisites are already met, either by the
            // current versions or by steps accepted earlier. Passes repeat until all steps are
            // placed or a pass accepts nothing.
            while (updaters.Count > 0)
            {
                var count = updaters.Count;
                // Walking backwards means removing the item at i leaves the indices still to be
                // visited unchanged.
                for (var i = updaters.Count - 1; i >= 0; i--)
                {
                    var updater = updaters[i];
                    if (updater != null)
                    {
                        var dependence = new Tuple<PackageIdentifier, Version>(updater.PackageIdentifier, updater.FromVersion);
                        // A step that starts above the package's current version (or above 1.0
                        // when the package is unknown) needs an earlier step to reach its
                        // FromVersion. That need is added to the step's own Prerequisites list and
                        // stays there, and the Contains check stops it being added again on later
                        // calls. Example: with current 1.1, step 1.2→1.3 gains (package, 1.2),
                        // which 1.1→1.2 satisfies once it is accepted.
                        if (updater.FromVersion > (currentPackageVersion.ContainsKey(updater.PackageIdentifier) ? currentPackageVersion[updater.PackageIdentifier] : new Version(1, 0)) && !updater.Prerequisites.Contains(dependence))
                        {
                            updater.Prerequisites.Add(dependence);
                        }

                        // A prerequisite counts as met when an accepted step of that package
                        // reaches at least its version, or when the current version is already at
                        // least that high. Null entries are ignored.
                        if (updater.Prerequisites.Where(p => p != null)
                                   .All(pr => sortedPackageList.Values.Any(upd => Equals(upd.PackageIdentifier, pr.Item1) && upd.ToVersion >= pr.Item2) 
                                              || currentPackageVersion.ContainsKey(pr.Item1) && currentPackageVersion[pr.Item1] >= pr.Item2))
                        {
                            sortedPackageList.Add(indexSort++, updaters[i]);
                            updaters.Remove(updaters[i]);
                        }
                    }
                }

                // Verify if no element have been added durring this round. If no infinity loop.
                if (updaters.Count == count) break;
            }

            // Steps whose prerequisites never become met, and null entries, are left out of the
            // returned list.
            return sortedPackageList.Values;
        }
    }
}

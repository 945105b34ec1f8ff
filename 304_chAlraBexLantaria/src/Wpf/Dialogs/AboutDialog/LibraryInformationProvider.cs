using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Wpf.Dialogs.AboutDialog
{
    /// <summary>
    /// Provider for information on the libraries for this application. 
    /// </summary>
    public  class LibraryInformationProvider
    {
        /// <summary>
        /// The singleton instance of the library information retrieval.
        /// </summary>
        private static LibraryInformationProvider? _instance;

        /// <summary>
        /// The singleton instance of the library information retrieval.
        /// </summary>
        public static LibraryInformationProvider Instance
        {
            get
            {
                // Created on first access; every later read returns this same instance.
                _instance ??= new LibraryInformationProvider();

                return _instance;
            }
        }

        /// <summary>
        /// Retrieves JSonLibraryInformation for each library.
        /// </summary>
        /// <returns>An array of JSonLibraryInformation for each library.</returns>
        public JSonLibraryInformation[] GetAllLibrariesInformation()
        {
            // An empty or "null" resource deserializes to null, so both lists fall back to empty
            // and the Union below never receives null.
            var nugetLibraryInformationList = JsonConvert.DeserializeObject<List<JSonLibraryInformation>>(Properties.Resources.nugetLicensesfile);

            if (nugetLibraryInformationList == null)
            {
                nugetLibraryInformationList = new List<JSonLibraryInformation>();
            }

            // Union lists package entries before component entries and judges duplicates by
            // JSonLibraryInformation's Equals and GetHashCode; entries with blank package names
            // are removed only after merging.
            var dllInformationList = JsonConvert.DeserializeObject<List<JSonLibraryInformation>>(Properties.Resources.dllLicensesfile) ?? new List<JSonLibraryInformation>();

            // Basically JSonLibraryInformation present in both files is duplicated so we only keep the different ones
            return nugetLibraryInformationList.Union(dllInformationList).Where(libraryInformation => !string.IsNullOrWhiteSpace(libraryInformation.PackageName)).ToArray();
        }
    }
}
